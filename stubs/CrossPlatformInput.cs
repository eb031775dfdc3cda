// Stand-in for the engine's Standard Assets mobile input (UnityStandardAssets.CrossPlatformInput):
// virtual buttons pressed by the host or by the on-screen button, read by the scripts.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static HashSet<string> pressed = new HashSet<string>(), down = new HashSet<string>();

        /// <summary>True in the one frame after SetButtonDown.</summary>
        public static bool GetButtonDown(string name) { return down.Contains(name); }

        public static void SetButtonDown(string name) { pressed.Add(name); }

        internal static void NextFrame()
        {
            down = pressed;
            pressed = new HashSet<string>();
        }

        internal static void Reset()
        {
            pressed.Clear();
            down.Clear();
        }
    }

    /// <summary>The on-screen button: pressing it sends the virtual button that Name names.</summary>
    public class ButtonHandler : MonoBehaviour
    {
        public string Name;
        public float fillSpeed;

        public void SetDownState() { CrossPlatformInputManager.SetButtonDown(Name); }
    }
}
