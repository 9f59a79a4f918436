// Stand-in for Standard Assets' CrossPlatformInputManager: named axes that the host's joystick
// sets with SetAxis and the scripts read with GetAxis.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string name) => axes.TryGetValue(name, out var value) ? value : 0;
        public static void SetAxis(string name, float value) => axes[name] = value;
    }
}
