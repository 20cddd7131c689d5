// Stand-in for the Unity engine: input, which the start program sets for the next frame.
// Own code written from the game's calls; it is not Unity.
namespace UnityEngine
{
    public enum KeyCode
    {
        None,
        Escape
    }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseDown;
        public static bool mouseUp;
        public static KeyCode keyDown;
        public static Touch[] touches = new Touch[0];

        public static int touchCount { get { return touches.Length; } }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseDown;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && mouseUp;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return key != KeyCode.None && key == keyDown;
        }

        // Presses, releases, keys and touches last one frame.
        internal static void EndFrame()
        {
            mouseDown = false;
            mouseUp = false;
            keyDown = KeyCode.None;
            touches = new Touch[0];
        }
    }
}
