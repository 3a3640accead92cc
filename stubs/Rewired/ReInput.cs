// Stand-in for the Rewired input asset: one Player a Rewired player id, whose axes and buttons the host
// (the controller's part) sets between frames.
using System.Collections.Generic;
using UnityEngine;

namespace Rewired
{
    public static class ReInput
    {
        public static PlayerHelper players { get; } = new PlayerHelper();

        public class PlayerHelper
        {
            readonly Dictionary<int, Player> players = new Dictionary<int, Player>();

            public Player GetPlayer(int playerId)
            {
                if (!players.TryGetValue(playerId, out var player))
                    players[playerId] = player = new Player();
                return player;
            }
        }
    }

    public class Player
    {
        readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        /// <summary>Whether each button is held, and the frame in which that began.</summary>
        readonly Dictionary<string, (bool held, int frame)> buttons = new Dictionary<string, (bool, int)>();

        public float GetAxis(string actionName) => axes.TryGetValue(actionName, out float value) ? value : 0;

        public bool GetButton(string actionName) => Button(actionName).held;

        public bool GetButtonDown(string actionName) => Button(actionName) == (true, Time.frameCount);

        public bool GetButtonUp(string actionName) => Button(actionName) == (false, Time.frameCount);

        /// <summary>The value stays until set again.</summary>
        public void SetAxis(string actionName, float value) => axes[actionName] = value;

        /// <summary>Holds or lets go of a button from the next frame on.</summary>
        public void SetButton(string actionName, bool held)
        {
            if (Button(actionName).held != held)
                buttons[actionName] = (held, Time.frameCount + 1);
        }

        (bool held, int frame) Button(string actionName) => buttons.TryGetValue(actionName, out var state) ? state : (false, 0);
    }
}
