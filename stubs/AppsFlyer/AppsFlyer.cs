// Stand-in for the AppsFlyer analytics SDK (an outside service): a plain stand-in that records
// nothing beyond a log line.
using System.Collections.Generic;

public static class AppsFlyer
{
    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        UnityEngine.Debug.Log("AppsFlyer " + eventName + " " + string.Join(",", eventValues));
    }
}
