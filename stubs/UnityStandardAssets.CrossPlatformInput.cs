// Stand-in for the standard assets' joystick input (UnityStandardAssets.CrossPlatformInput): axes that
// the host, in the joystick's place, sets; an axis never set reads 0.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static void SetAxis(string name, float value) => axes[name] = value;

        public static float GetAxisRaw(string name) => axes.GetValueOrDefault(name);
    }
}
