// A plain stand-in for the cross-platform joystick input of Unity's standard assets. Not the
// package: the on-screen joystick drives the same axes that the host sets for Input.
namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static float GetAxis(string name) => UnityEngine.Input.GetAxis(name);
    }
}
