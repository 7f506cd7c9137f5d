using IFUI;

public class UIMain : MainSingleton<UIMain>
{
    public int GetActorCsvIcon(int actorId)
    {
        return LSingleton<MCsv>.Instance.Get<ECsvActor>((uint)actorId).icon;
    }
}
