// Stand-in for Unity's renderers and text (UnityEngine, UnityEngine.UI): they hold what the game's
// scripts set; nothing is drawn here.
namespace UnityEngine
{
    public class Material : Object
    {
    }

    public class Font : Object
    {
        public Material material;
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public bool flipX;
    }

    /// <summary>No animation clips here, so a trigger changes nothing that is shown.</summary>
    public class Animator : Component
    {
        public void SetTrigger(string name)
        {
        }
    }

    public enum TextAnchor
    {
        MiddleCenter
    }

    [RequireComponent(typeof(MeshRenderer))]
    public class TextMesh : Component
    {
        public string text;
        public Font font;
        public TextAnchor anchor;
        public int fontSize;
        public Color color;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
