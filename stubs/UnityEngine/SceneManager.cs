// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): the host says how each scene is
// built, as Unity's scene files would.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>Set by the host: how each scene in the build list is built.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static Scene active;
        static string pending;

        public static Scene GetActiveScene() => active;

        /// <summary>During a frame the scene replaces every object at the frame's end; outside one, at once.</summary>
        public static void LoadScene(string sceneName)
        {
            if (!scenes.ContainsKey(sceneName))
            {
                Debug.Log("Scene '" + sceneName + "' couldn't be loaded because it is not in the build list");
                return;
            }
            pending = sceneName;
            if (!PlayerLoop.inFrame)
                LoadPending();
        }

        internal static void LoadPending()
        {
            if (pending == null)
                return;
            active = new Scene { name = pending };
            pending = null;
            PlayerLoop.Clear();
            scenes[active.name]();
        }
    }
}
