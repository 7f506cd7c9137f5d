/*
 * Shows a message box containing the item's name from the item table. The press handler fires it
 * on release, when isPress is false, using the track id carried in its TrackArg.
 */
using IFUI;

public class CTrackItem : LSingleton<CTrackItem>
{
    public class TrackArg
    {
        public uint trackId { get; set; }

        public TrackArg(uint trackId, FUIManage ui, BaseSystemTabType tab)
        {
            this.trackId = trackId;
        }
    }

    public void Track(uint itemId)
    {
        ECsvItem item = LSingleton<MCsv>.Instance.Get<ECsvItem>(itemId);
        ErrorSingleton<UIMessageBox>.Instance.CreateMessageBox(LSingleton<MCsv>.Instance.Str("Track_Item", item.name));
    }

    public void OnTrackIitemPress(object obj, object arg, object isPress)
    {
        if (!(bool)isPress)
        {
            Track(((TrackArg)arg).trackId);
        }
    }
}
