/*
 * Main-window singleton. It looks up an actor's icon in the actor table and can show or hide the
 * window root, doing nothing if the root does not exist yet.
 */
using IFUI;

public class UIMain : MainSingleton<UIMain>
{
    public int GetActorCsvIcon(int actorId)
    {
        return LSingleton<MCsv>.Instance.Get<ECsvActor>((uint)actorId).icon;
    }

    public bool RealActive
    {
        set
        {
            if (WindowParent != null)
            {
                WindowParent.SetActive(value);
            }
        }
    }
}
