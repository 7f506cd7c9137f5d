// Stand-in for the Partytrack analytics SDK: takes the start and each event and sends nothing.
public static class Partytrack
{
    public static void start(int appId, string appKey)
    {
    }

    public static void sendEvent(int eventId)
    {
    }
}
