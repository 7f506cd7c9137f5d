/*
 * Builds item and currency buttons and positions them. ButtonRes and ButtonItem each choose a
 * frame from SCommon.EQUIPMENT_BOTTOM and an icon id, then create an FUIButton that shows a count.
 * Place then sets the position and a uniform scale. OnClickItem matches the event-handler
 * signature and shows an item's name as a brief message.
 */
using UnityEngine;

namespace IFUI
{
    public static class IFUIEx
    {
        /// <summary>
        /// Font id used for the count text; ButtonItem passes -1 in its place when the count is
        /// hidden.
        /// </summary>
        private const long NumFont = 10102315;

        public static FUIButton ButtonRes(SCommon.Money type, GameObject parent, Vector2 pos, float scale, int num)
        {
            // Currency buttons always use the first frame, and their icon id is 3021 plus the
            // Money value, so a value of 2 gives icon 3023.
            return Place(new FUIButton(parent, SCommon.EQUIPMENT_BOTTOM[0], 3021 + (int)type, num.ToString(), NumFont), pos, scale);
        }

        public static FUIButton ButtonItem(uint id, GameObject parent, Vector2 pos, float scale, int num, bool showNum)
        {
            ECsvItem item = LSingleton<MCsv>.Instance.Get<ECsvItem>(id);
            // The frame is indexed by color - 1, so an item color must be at least 1.
            return Place(new FUIButton(parent, SCommon.EQUIPMENT_BOTTOM[item.color - 1], item.icon, num.ToString(), showNum ? NumFont : -1), pos, scale);
        }

        public static void OnClickItem(object obj, object arg, object backArg)
        {
            // arg must be an ItemPressCallArg, because the cast throws for any other type.
            ECsvItem item = LSingleton<MCsv>.Instance.Get<ECsvItem>(((ItemPressCallArg)arg).itemId);
            LSingleton<UIErrorTips>.Instance.CreateMessageWindow(item.name, false, 1.5f);
        }

        private static FUIButton Place(FUIButton button, Vector2 pos, float scale)
        {
            button.SetVector2Pos(pos.x, pos.y);
            button.transform.localScale = new Vector3(scale, scale, 1f);
            return button;
        }
    }
}
