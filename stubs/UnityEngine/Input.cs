// Stand-in for Unity's Input: buttons, axes and one touch, set by the player (Press, Release, SetTouch, Untouch).
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Only three phases exist here, while Unity also has Ended and Canceled, so a lifted finger
    /// just drops touchCount to zero.
    /// </summary>
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly Dictionary<string, float> held = new Dictionary<string, float>();
        static readonly HashSet<string> pressed = new HashSet<string>(), down = new HashSet<string>();
        static bool touching, touchBegan, touchMoved;
        static Touch touch;

        public static bool GetButton(string buttonName) => held.ContainsKey(buttonName);

        // only in the first frame after the press
        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);

        public static float GetAxis(string axisName) => held.TryGetValue(axisName, out float value) ? value : 0;

        public static int touchCount => touching ? 1 : 0;

        /// <summary>
        /// The index is ignored and the one touch is returned, whereas Unity returns the touch at
        /// that index.
        /// </summary>
        public static Touch GetTouch(int index) => touch;

        public static void Press(string name, float value = 1)
        {
            if (!held.ContainsKey(name)) pressed.Add(name);
            held[name] = value;
        }

        public static void Release(string name) => held.Remove(name);

        // puts a finger on the screen at x, y, or moves it there
        public static void SetTouch(float x, float y)
        {
            if (!touching) touchBegan = true;
            else if (touch.position.x != x || touch.position.y != y) touchMoved = true;
            touching = true;
            touch.position = new Vector2(x, y);
        }

        public static void Untouch() => touching = false;

        internal static void NextFrame()
        {
            down.Clear();
            down.UnionWith(pressed);
            pressed.Clear();
            touch.phase = touchBegan ? TouchPhase.Began : touchMoved ? TouchPhase.Moved : TouchPhase.Stationary;
            touchBegan = touchMoved = false;
        }

        internal static void Reset()
        {
            held.Clear();
            pressed.Clear();
            down.Clear();
            touching = touchBegan = touchMoved = false;
        }
    }
}
