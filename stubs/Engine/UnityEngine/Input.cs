// Stands in for UnityEngine.Input and KeyCode: keys and mouse buttons pressed by the player's commands, seen from the next frame on.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Tab = 9,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        Mouse0 = 323, Mouse1
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>(),
            press = new HashSet<KeyCode>(), release = new HashSet<KeyCode>();
        internal static Vector3 mouse;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetMouseButtonDown(int button) => down.Contains(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => up.Contains(KeyCode.Mouse0 + button);
        /// <summary>
        /// Changes only when a pointer event is sent, unlike Unity, which follows the real cursor.
        /// </summary>
        public static Vector3 mousePosition => mouse;

        internal static void Press(KeyCode k) { press.Add(k); release.Remove(k); }
        internal static void Release(KeyCode k) => release.Add(k);

        internal static void NextFrame()
        {
            down.Clear(); up.Clear();
            foreach (var k in press) if (held.Add(k)) down.Add(k);
            foreach (var k in release) if (held.Remove(k)) up.Add(k);
            press.Clear(); release.Clear();
        }

        internal static void Clear() { held.Clear(); down.Clear(); up.Clear(); press.Clear(); release.Clear(); mouse = Vector3.zero; }
    }
}
