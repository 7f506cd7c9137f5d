// Stand-in for the Partytrack analytics SDK: records the start and each event sent.
using System.Collections.Generic;

public static class Partytrack
{
    public static readonly List<string> events = new List<string>();

    public static void start(int appId, string appKey)
    {
        events.Add("start " + appId);
    }

    public static void sendEvent(int eventId)
    {
        events.Add("event " + eventId);
    }
}
