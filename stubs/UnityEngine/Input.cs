// Stand-in for Unity's Input, Time, Debug and HeaderAttribute. The host feeds the clicks.
using System;

namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
        internal static bool clickFed;
        internal static bool clickThisFrame;

        /// True for the one frame after a click is fed.
        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && clickThisFrame;
        }
    }

    public static class Time
    {
        public const float deltaTime = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
