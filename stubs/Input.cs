// Stand-in for the Unity engine: Input, KeyCode and Time. The host presses a key or a mouse button for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        F5 = 286, Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; set; }
        public static bool anyKey => pressed.Count > 0;
        public static bool anyKeyDown => pressed.Count > 0;
        public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return pressed.Contains(KeyCode.Mouse0 + button); }

        /// <summary>The host's part: the key is down during the next frame.</summary>
        public static void Press(KeyCode key) { pressed.Add(key); }
        internal static void EndFrame() { pressed.Clear(); }
    }

    public static class Time
    {
        public static float deltaTime => 1f / 60f;
        public static float time { get; internal set; }
    }
}
