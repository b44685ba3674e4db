// Stand-in for the Unity Analytics service: an event is printed with its values instead of sent.
using System;
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            List<string> values = new List<string>();
            foreach (KeyValuePair<string, object> pair in eventData)
            {
                values.Add(pair.Key + "=" + pair.Value);
            }
            Console.WriteLine("analytics: " + customEventName + " " + string.Join(" ", values));
        }
    }
}
