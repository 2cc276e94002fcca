// Stand-in for Unity Analytics: keeps and prints each custom event.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static readonly List<string> events = new List<string>();

        public static void CustomEvent(string customEventName)
        {
            events.Add(customEventName);
            Debug.Log("Analytics: " + customEventName);
        }
    }
}
