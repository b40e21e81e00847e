// Stand-in for Standard Assets' CrossPlatformInput: virtual buttons that the host presses.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static HashSet<string> pressed = new HashSet<string>(), down = new HashSet<string>();

        /// <summary>The host's tap on a virtual button; GetButtonDown sees it in the next frame.</summary>
        public static void SetButtonDown(string name) => pressed.Add(name);

        public static bool GetButtonDown(string name) => down.Contains(name);

        internal static void NextFrame()
        {
            down = pressed;
            pressed = new HashSet<string>();
        }
    }
}
