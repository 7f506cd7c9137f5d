/*
 * Builds and runs an in-game shop window on the shared UI singleton. It shows a tab per shop type,
 * a scrolling list of rows you can buy, and, for the Fashion shop, a 3D preview of the player's
 * role that you can rotate. Row data comes from MShop, keyed by item id. RefreshItemList sends
 * each entry to a Create*Info builder by item type, and each builder stores the row's title,
 * description, buy button and highlight in dictionaries keyed by the item's index, so RefreshItem
 * and the click handlers can find them later. Fashion selections are kept per avatar tag, put on
 * the preview actor, restored from the eAvatar snapshot when removed, and summed into a combat
 * estimate that decides whether auto-buy shows. Priced items go through UIShopConfirm; cash items
 * go through throttled CShop order requests, and a second set of builders fills UIActivity's
 * scroll with cash rows.
 */
#region Using Directives

using UnityEngine;
using System.Collections.Generic;
using IFUI;
using SENDMSG;

#endregion

public class UIShop : UISingleton<UIShop>
{
	private FUIPanel Panel_Items = null;
	private FUIScrollGroup ScrollGroup_Items = null;

	/// <summary>
	/// Tab buttons, one per shop type added when the window was built; RefreshShop swaps their
	/// icons (3021 for the current type, 6027 for the rest).
	/// </summary>
	private Dictionary<MShop.Type, FUIButton> Tags = new Dictionary<MShop.Type, FUIButton>();
	private FUISprite Sprite_Girl;
	private FUISprite Sprite_AvatarBG;
	/// <summary>
	/// One button per avatar tag; button i filters the Fashion list to items whose item id ends in
	/// the digit i plus one.
	/// </summary>
	private FUIButton[] Button_AvatarTags;
	/// <summary>
	/// The chosen Fashion item for each avatar tag, or null; indexed like Button_AvatarTags, so
	/// each tag holds at most one selection.
	/// </summary>
	private EShopItem[] selectItems;
	/// <summary>
	/// Bottom buttons, one per avatar tag, shown while that tag has a selection; clicking one
	/// removes that selection.
	/// </summary>
	private FUIButton[] selectAvatars;

	/// <summary>
	/// Row widgets keyed by EShopItem.index, filled by the row builders and overwritten whenever a
	/// row with the same index is rebuilt.
	/// </summary>
	private Dictionary<uint, FUILabel> Label_ItemDescs = new Dictionary<uint, FUILabel>();
	private Dictionary<uint, FUILabel> Label_ItemTitles = new Dictionary<uint, FUILabel>();
	private Dictionary<uint, FUIButton> Button_Buys = new Dictionary<uint, FUIButton>();
	private Dictionary<uint, FUISprite> Sprite_Selects = new Dictionary<uint, FUISprite>();

	private FUIButton Button_AutoBuy;
	private FUISprite Sprite_Combat;
	private FUISprite Sprite_CombatUp;
	private UIFontSprite Font_Combat;

	/// <summary>
	/// The type shown now; OnCharge also uses it to pick which MShop item set to look up.
	/// </summary>
	private MShop.Type curShopType = MShop.Type.Recharge;
	/// <summary>
	/// Avatar tag whose items are listed; CreateAvatarInfo skips items of other tags.
	/// </summary>
	private int curAvatarTag = 0;
	/// <summary>
	/// Set to true by CreateAvatarInfo for each tag that has an item; RefreshItemList hides tag
	/// buttons whose flag is false.
	/// </summary>
	private bool[] avatarTagExist;

	/// <summary>
	/// Created only in the JP configuration; otherwise it stays null and OnTag skips it.
	/// </summary>
	private FUIButton getSpecialItemsBtn = null;

	/// <summary>
	/// Preview actor, spawned only while the Fashion shop is shown and null otherwise.
	/// </summary>
	EActor eActor;
	/// <summary>
	/// Appearance taken from the preview right after it spawns; UpdateAvatar reads it to restore
	/// parts when a selection is removed.
	/// </summary>
	EAvatar eAvatar = new EAvatar();

	public bool IsShop(MShop.Type type)
	{
		// curShopType is Recharge until Open or RefreshShop changes it.
		return type == curShopType;
	}

	public void Open(MShop.Type shopId, FUIManage backUi = null, object backArg = null)
	{
		// Set before CreateUI because OnCreateUI reads curShopType for the first tab highlight and
		// the first list.
		curShopType = shopId;
		CreateUI(backUi,backArg);
	}

	private static void _OnClickString(object ReceiveObj, object Arguments, object backArg){
		CActivity.Instance.ReqActivity(EActivityPanelType.RechargeBack);
	}

	private static void OnRule(object ReceiveObj, object Arguments, object backArg){
		UIShopRule.Instance.CreateUI();
	}

	protected override void OnCreateUI()
	{
		FUI.SpriteWithId(Center, 5009, FUISprite.Pivot.None, new FVector4(1280,720,0,0)).Name = "Panel_Main";

		// In the JP configuration a text button opening UIShopRule is added; OnTag later shows it
		// only on the Recharge tab.
		if(SConfig.IsJP()){
			getSpecialItemsBtn = FUI.LabelButton (Center, "特定商取引法に基づく表記", 12102315, new FVector2(400, -315));
			getSpecialItemsBtn.AddEvent (FEventType.OnClick, new FEventHandle (OnRule), null);
			getSpecialItemsBtn.BoxCollider.size = new Vector3 (380, 40,1);
			FUI.SpriteWithId (getSpecialItemsBtn.GameObj, 3085, FUISprite.Pivot.None, new FVector4 (380, 3, 0, -15));
		}

		// The item area is 800 by 520; the scroll group built below uses the same size minus 10 on
		// each axis.
		float width = 800;
		float height = 520;
		Panel_Items = new FUIPanel(Center, "Panel_Items", 5004);
		Panel_Items.LocalScal = new Vector3(width, height, 0);
		Panel_Items.LocalPosition = new Vector3(130, -20, Panel_Items.LocalPosition.z);

		int beginX = -310;
		int offsetX = 135;

		// Tabs are laid out left to right in the order added: Recharge unless the SDK shop is in
		// use, Fashion only in the official configuration, and Vip always.
		List<MShop.Type> tags = new List<MShop.Type>();
		
		if (SdkFunc.Instance.IsSDKShop())
		{
		}
		else
		{
			tags.Add(MShop.Type.Recharge);
		}
			
		if (SConfig.IsOfficial)
			tags.Add(MShop.Type.Fashion);
		tags.Add(MShop.Type.Vip);

		// Each tab is 135 wide and starts where the last one ended, so three tabs sit at x -310,
		// -175 and -40. The tab's type is the event argument, which OnTag casts back.
		for (int i = 0; i < tags.Count; i++)
		{
			MShop.Type type = tags[i];
			int iconId = (type == curShopType ? 3021 : 6027);
			Tags[type] = new FUIButton(Panel_Items.GameObj, iconId, MCsv.Instance.Str("Shop_Type" + (int)type), 11102315);
			Tags[type].LocalScal = new Vector3(offsetX, 53, 0);
			Tags[type].LocalPosition = new Vector3(beginX, 282, Tags[type].LocalPosition.z);
			Tags[type].AddEvent(FEventType.OnClick, OnTag, type);
			
			beginX += offsetX;
		}
		
		FUILabel Label_Title = new FUILabel(Top, MCsv.Instance.Str("shop"), 12102315, new FVector2(0f, -15f), FUISprite.Pivot.Top);
		LUtil.UseVariable(Label_Title);

		FUIButton Button_Close = FUI.OneSpriteButtonWidthId(Top, 3222, null);
		Button_Close.LocalPosition = new Vector3(608, -41, Button_Close.LocalPosition.z);
		Button_Close.BoxCollider.size = new Vector3(80, 80, 0); 
		Button_Close.AddEvent(FEventType.OnPress, OnClose);

		new UIRes(Top, new UIRes.EN_RES_TYPE[]{UIRes.EN_RES_TYPE.GOLD,UIRes.EN_RES_TYPE.DIA},new Vector2(270,-100));

		// The side image is built only when the Cost_ShopGril setting is 1; otherwise Sprite_Girl
		// stays null and RefreshShop checks for that.
		if (MCsv.Instance.Cost(MCsv.Cost_ShopGril) == 1)
		{
			if(SConfig.IsJP()){
				Texture2D tex = Resources.Load<Texture2D> ("JP_pic/Shop_girl_unalts");
				Sprite_Girl = FUISprite.Create (Panel_Items.GameObj, tex, FUISprite.Pivot.None, null);
				Sprite_Girl.LocalPosition = new Vector3 (-593, 24, Sprite_Girl.LocalPosition.z);
				Sprite_Girl.LocalScal = new Vector2 (400, 700);
			}else{
				Sprite_Girl = FUISprite.Create(Panel_Items.GameObj, 3225, null, FUISprite.Pivot.None);
				Sprite_Girl.LocalPosition = new Vector3(-593, 24, Sprite_Girl.LocalPosition.z);
				Sprite_Girl.LocalScal = new Vector2(400, 700);
			}
		}
		
		// Area behind the preview actor that takes drags; OnDarg turns the actor by the drag.
		Sprite_AvatarBG = FUISprite.Create(Panel_Items.GameObj, 9053, null, FUISprite.Pivot.None);
		Sprite_AvatarBG.LocalPosition = new Vector3(-565, 62, Sprite_AvatarBG.LocalPosition.z);
		Sprite_AvatarBG.LocalScal = new Vector2(445, 475);
		Sprite_AvatarBG.AddCollider();
		Sprite_AvatarBG.AddEvent(FEventType.OnDrag, OnDarg);

		int roffsetY = 210;
		int roffsetStepY = 70;

		// English uses wider bottom buttons: beginX -240 with a step of 300 plus 15 puts them at x
		// -240, 75 and 390; otherwise a step of 195 puts them at -275, -80 and 115.
		if( SConfig.IsEN() ){
			beginX = -240;
			offsetX = 300;
		}else{
			beginX = -275;
			offsetX = 180;
		}

		// Three avatar tags; the four arrays below are all indexed by tag. Tag buttons stack down
		// from y 210 in steps of 70: 210, 140, 70.
		int n = 3;
		Button_AvatarTags = new FUIButton[n];
		selectItems = new EShopItem[n];
		selectAvatars = new FUIButton[n];
		avatarTagExist = new bool[n];
		for (int i = 0; i < n; i++)
		{
			avatarTagExist[i] = false;
			selectItems[i] = null;
			
			int iconId = (i == curAvatarTag ? 3217 : 3218);
			Button_AvatarTags[i] = new FUIButton(Panel_Items.GameObj, iconId, MCsv.Instance.Str("Shop_Avatar" + i), 11102315);
			Button_AvatarTags[i].LocalScal = new Vector3(94, 60, 0);
			Button_AvatarTags[i].LocalPosition = new Vector3(444, roffsetY, Button_AvatarTags[i].LocalPosition.z);
			Button_AvatarTags[i].AddEvent(FEventType.OnClick, OnAvatarTag, i);
			
			roffsetY -= roffsetStepY;
			
			// OnSelect replaces this label with the selected item's name before showing the
			// button; RefreshShop hides all of these buttons at first.
			selectAvatars[i] = new FUIButton(Panel_Items.GameObj, 7045,"123", 11102315);
			selectAvatars[i].LocalScal = new Vector3(offsetX, 53, 0);
			selectAvatars[i].LocalPosition = new Vector3(beginX, -290, selectAvatars[i].LocalPosition.z);
			selectAvatars[i].AddEvent(FEventType.OnClick, OnSelectAvatar, i);
			
			beginX += offsetX + 15;
		}

		Button_AutoBuy = new FUIButton(Panel_Items.GameObj, 3073, MCsv.Instance.Str("Shop_AutoBuy"), 11111511);
		Button_AutoBuy.LocalPosition = new Vector3(314, -293, Button_AutoBuy.LocalPosition.z);
		Button_AutoBuy.AddEvent(FEventType.OnClick, OnAutoBuy);
		
		// Combat-estimate widgets for the Fashion preview; SelectCombat fills Font_Combat and
		// places Sprite_CombatUp to the right of the number.
		Sprite_Combat = FUISprite.Create(Center, 1052, null, FUISprite.Pivot.None);
		Sprite_Combat.LocalScal = new Vector3(85, 40);
		Sprite_Combat.LocalPosition = new Vector3(-540, -242, Sprite_Combat.LocalPosition.z);
		Font_Combat = new UIFontSprite(Center, "0", EFontSpriteStyle.Hurt, EFrontSprite.None, 0);
		Font_Combat.LocalPosition = new Vector3(-468, -242, Font_Combat.LocalPosition.z);
		Font_Combat.LocalScal = new Vector3(1.5f, 1.5f, 1);
		Sprite_CombatUp = FUISprite.Create(Center, 10069, null, FUISprite.Pivot.None);
		Sprite_CombatUp.LocalScal = new Vector3(60, 75);

		// The scroll group must exist before RefreshShop runs, because RefreshItemList returns at
		// once while ScrollGroup_Items is null. The widgets above must also exist by then, since
		// RefreshShop toggles them directly.
		ScrollGroup_Items = new FUIScrollGroup(Panel_Items.GameObj, Vector2.zero, new Vector4(0, 0, width - 10, height - 10), Vector2.one * 3, FUIScrollGroup.STYLE.VERTICLE, true);

		RefreshShop(curShopType);
		RefreshUnReachOrderList();

		CShop.Instance.StartReadShopId();
	}

	protected override void BeforeDestoryUI()
	{
		// The preview actor goes back to ActorManager before the UI is torn down.
		if (eActor != null)
		{
			ActorManager.Instance.ReqDespawn(eActor);
		}
	}
	

	protected override void OnDestoryUI()
	{
		// With the panel and scroll group nulled, a later RefreshItemList returns early.
		// Button_Buys and MShop's data are cleared as well.
		Panel_Items = null;
		ScrollGroup_Items = null;
		Button_Buys.Clear();

		MShop.Instance.Clear();
	}

	private void RefreshUnReachOrderList()
	{
	}

	private void RefreshItemList()
	{
		// RefreshItemList rebuilds the list from MShop's items for curShopType, in ascending id
		// order. A row moves the next position down 140 from y 185 only when its builder returns
		// true, so the third placed row sits at y -95. A type without a case keeps step true and
		// still moves the position.
		if (ScrollGroup_Items == null) return;

		ScrollGroup_Items.Clear();

		float disposeY = -140;
		Vector3 itemInfoPos = new Vector3(0, 185);
		Dictionary<uint, EShopItem> items = MShop.Instance.Get(curShopType);
		List<uint> ids = new List<uint>(items.Keys);
		ids.Sort();
		foreach (uint id in ids)
		{
			bool step = true;

			switch (items[id].itemType)
			{
				case MShop.ItemType.AVATAR:
					step = CreateAvatarInfo(ScrollGroup_Items.GameObj, itemInfoPos, items[id]);
					break;
				case MShop.ItemType.FUNC:
					step =  CreateFuncInfo(ScrollGroup_Items.GameObj, itemInfoPos, items[id]);
					break;
				case MShop.ItemType.ITEM:
					step = CreateItemInfo(ScrollGroup_Items.GameObj, itemInfoPos, items[id]);
					break;
				case MShop.ItemType.PRICE:
					step =  CreateChargeInfo(ScrollGroup_Items.GameObj, itemInfoPos, items[id]);
					break;
			}

			if (step)
			{
				itemInfoPos += new Vector3(0, disposeY);
			}
		}

		// In Fashion, buttons for tags that had no items are hidden; CreateAvatarInfo fills
		// avatarTagExist during the loop above.
		if (curShopType == MShop.Type.Fashion)
		{
			for (int i = 0; i < avatarTagExist.Length; i++)
			{
				Button_AvatarTags[i].Active = avatarTagExist[i];
			}
		}
	}

	private bool CreateItemInfo(GameObject parent, Vector3 pos, EShopItem eItem)
	{
		// Builds a row for an ordinary item priced in an in-game currency; returns false and
		// places nothing when the id has no ECsvItem entry.
		ECsvItem csvItem = MCsv.Instance.Get<ECsvItem>(eItem.itemId, true);
		if (csvItem == null)
		{
			return false;
		}

		FUIPanel Panel_Item = new FUIPanel(parent, "Item_" + eItem.index, 5004);
		Panel_Item.LocalScal = new Vector3(780, 135);
		Panel_Item.LocalPosition = pos;

		// A count badge appears only when one purchase gives other than one unit.
		if (eItem.onceNum != 1)
		{
			FUISprite Sprite_OnceNum = FUISprite.Create(Panel_Item.GameObj, 3100, new FVector2(-275, -35));
			LUtil.UseVariable(Sprite_OnceNum);
			FUILabel Label_OnceNum = new FUILabel(Panel_Item.GameObj, eItem.onceNum.ToString(), 10102315, new FVector2(-275, -35));
			LUtil.UseVariable(Label_OnceNum);
		}

		// EQUIPMENT_BOTTOM is indexed by the item's color minus one, so color 1 uses entry 0.
		FUIButton Button_Icon = FUI.TwoSpriteButtonWidthId(Panel_Item.GameObj, 
		                    SCommon.EQUIPMENT_BOTTOM[csvItem.color - 1], csvItem.icon, new FVector4(110, 110, -310, 0));
		Button_Icon.AddEvent(FEventType.OnClick, IFUIEx.OnClickItem, new ItemPressCallArg(csvItem.id, null, null));

		if (eItem.tag != 0)
		{
			// The tag sprite id is 1100 plus the tag value; tag 0 means no tag.
			FUISprite.Create(Panel_Item.GameObj, 1100 + (int)eItem.tag, new FVector2(-354, 25), FUISprite.Pivot.None);
		}

		Label_ItemTitles[eItem.index] = new FUILabel(Panel_Item.GameObj, csvItem.name, 10101315, new FVector2(-245, 20), FUISprite.Pivot.Left);
		Label_ItemTitles[eItem.index].color = CPackage.GetItemColor(csvItem.color);

		// IcoByPriceType picks the currency icon; price type 2 gives 3023.
		FUISprite Sprite_PriceIcon = FUISprite.Create(Panel_Item.GameObj, IcoByPriceType(eItem.priceType), new FVector2(154, 0), FUISprite.Pivot.None);
		Sprite_PriceIcon.LocalScal = new Vector3(32, 32);

		// A discount of 0 or 1 shows the plain price. Otherwise a 2-high line spans the original
		// price and the sale price appears 30 below it. For example, priceNum 100 with discount
		// 0.8 shows 80 and a badge reading 8 plus the Shop_Discount text. The uint cast truncates
		// the sale price, which is raised to 1 if it reaches 0, so priceNum 1 at 0.5 shows 1.
		if (eItem.discount.Equals(0) || eItem.discount.Equals(1))
		{
			FUILabel Label_PriceNum1 = new FUILabel(Panel_Item.GameObj, eItem.priceNum.ToString(), 11101015, new FVector2(175, 0), FUISprite.Pivot.Left);
			LUtil.UseVariable(Label_PriceNum1);
		}
		else
		{
			FUILabel Label_PriceNum1 = new FUILabel(Panel_Item.GameObj, eItem.priceNum.ToString(), 10102015, new FVector2(175, 0), FUISprite.Pivot.Left);

			FUISprite.Create(Panel_Item.GameObj, 1110, new FVector2(Label_PriceNum1.LocalPosition.x + Label_PriceNum1.LocalScal.x * 0.5f, 0), FUISprite.Pivot.None).LocalScal = new Vector3(Label_PriceNum1.LocalScal.x + 10, 2);
			FUISprite.Create(Panel_Item.GameObj, IcoByPriceType(eItem.priceType), new FVector2(Sprite_PriceIcon.LocalPosition.x, Label_PriceNum1.LocalPosition.y - 30), FUISprite.Pivot.None).LocalScal = new Vector3(32, 32);

			uint saleNum = (uint)(eItem.priceNum * eItem.discount);
			saleNum = saleNum > 0 ? saleNum : 1;
			FUILabel Label_PriceNum2 = new FUILabel(Panel_Item.GameObj, saleNum.ToString(), 11101015, new FVector2(Label_PriceNum1.LocalPosition.x, Label_PriceNum1.LocalPosition.y - 30), FUISprite.Pivot.Left);
			LUtil.UseVariable(Label_PriceNum2);
			FUISprite Sprite_Discount = FUISprite.Create(Panel_Item.GameObj, 1100, new FVector2(200, 34.7f), FUISprite.Pivot.None);
			Sprite_Discount.LocalScal = new Vector3(65, 60, 1);
			LUtil.UseVariable(Sprite_Discount);

			string discountStr = System.Math.Round(eItem.discount * 10, 1) + MCsv.Instance.Str("Shop_Discount");
			FUILabel Label_DiscountStr = new FUILabel(Panel_Item.GameObj, discountStr, 10102315, new FVector2(200, 44), FUISprite.Pivot.None);
			LUtil.UseVariable(Label_DiscountStr);
		}
		
		
		string vipExplain = "";
		// A limit of -1 means no purchase limit: no VIP lock, reset or limit text is added, and
		// the explain label stays empty.
		if (eItem.limit != -1)
		{
			// Locked rows show a VIP badge made of digit sprites with id 1000 plus the digit; VIP
			// 12 gives 1001 at x 0 and 1002 at x 16. Clicking the badge opens the VIP info view.
			// This check uses mLv, while OnBuy's VipNeed compares against mRealLv.
			if (eItem.vip > MVip.Instance.mLv)
			{
				FUIButton vipLock = FUI.TwoSpriteButtonWidthId(Panel_Item.GameObj, 1017, 1015,
				                                               new FVector4(0, 0, Label_ItemTitles[eItem.index].LocalScal.x - 190, 20));
				
				if (eItem.vip >= 10)
				{
					vipLock.MiddleSprite.LocalPosition = new Vector3(-15, 0);
					int tens = eItem.vip / 10;
					int ones = eItem.vip % 10;
					FUI.SpriteWithId(vipLock.GameObj, 1000 + tens, FUISprite.Pivot.None, new FVector4(0, 0, 0, 0));
					FUI.SpriteWithId(vipLock.GameObj, 1000 + ones, FUISprite.Pivot.None, new FVector4(0, 0, 16, 0));
				}
				else
				{
					vipLock.MiddleSprite.LocalPosition = new Vector3(-10, 0);
					FUI.SpriteWithId(vipLock.GameObj, 1000 + eItem.vip, FUISprite.Pivot.None, new FVector4(0, 0, 10, 0));
				}
				
				vipLock.AddEvent(FEventType.OnClick, OnClickVip, null);
			}

			if (eItem.resetDay != -1)
			{
				vipExplain += MCsv.Instance.Str("Shop_ResetDay", eItem.resetDay.ToString());
			}
			
			string[] vipLimitArgs = { eItem.nextVip.ToString(), eItem.nextLimit.ToString() };
			vipExplain += MCsv.Instance.Str("Shop_VipLimit", vipLimitArgs);
		}
		FUILabel Label_Explain = new FUILabel(Panel_Item.GameObj, vipExplain, 10101015, new FVector2(-245, -20), FUISprite.Pivot.Left);
		Label_Explain.MaxWidth = 400;

		FUIButton Button_Buy = new FUIButton(Panel_Item.GameObj, 3073, MCsv.Instance.Str("Shop_Buy"), 11111511);
		Button_Buy.LocalPosition = new Vector3(312, 0, Button_Buy.LocalPosition.z);
		Button_Buy.AddEvent(FEventType.OnClick, OnBuy, eItem);
		Button_Buy.Enable = true;
		
		// A limit of 0 means purchases are used up, so the button is disabled; RefreshItem applies
		// the same rule after a purchase.
		if (eItem.limit == 0)
		{
			Button_Buy.Enable = false;
		}

		// Stored by index so RefreshItem can disable this button later.
		Button_Buys[eItem.index] = Button_Buy;

		ScrollGroup_Items.AddObject(Panel_Item.GameObj);

		return true;
	}

	private void OnClickVip(object obj, object arg,object backargs)
	{
		CVip.Instance.VipInfo(false);
	}


	#region 钻石商店创建方法

	/// <summary>
	/// 重置活动面板信息
	/// </summary>
	/// <param name="shopId">Shop identifier.</param>
	public void RefreshDiamendPanel(MShop.Type shopId)
	{
		// Fills UIActivity's scroll instead of the shop's own list and builds only FUNC and PRICE
		// items. Other types build nothing, but step stays true, so they still move the next row
		// down 140.
		if (UIActivity.Instance.baseScroll == null) return;

		UIActivity.Instance.baseScroll.Clear();
		float disposeY = -140;
		Vector3 itemInfoPos = new Vector3(0, 185);
		Dictionary<uint, EShopItem> items = MShop.Instance.Get(curShopType);
		List<uint> ids = new List<uint>(items.Keys);
		ids.Sort();

		foreach (uint id in ids)
		{
			bool step = true;
			switch (items[id].itemType)
			{
				case MShop.ItemType.FUNC:
					step =  CreateDiamandItem(UIActivity.Instance.baseScroll.GameObj, itemInfoPos, items[id]);
					break;

				case MShop.ItemType.PRICE:
					step =  CreateDiamandChargeItem(UIActivity.Instance.baseScroll.GameObj, itemInfoPos, items[id]);
					break;
			}

			if (step)
			{
				itemInfoPos += new Vector3(0, disposeY);
			}
		}
    }


	/// <summary>
	/// 创建无限制类项
	/// </summary>
	/// <returns><c>true</c>, if diamand item was created, <c>false</c> otherwise.</returns>
	/// <param name="parent">Parent.</param>
	/// <param name="pos">Position.</param>
	/// <param name="eItem">E item.</param>
	private bool CreateDiamandItem(GameObject parent, Vector3 pos, EShopItem eItem)
	{
		//读取类型CSV表
		ECsvFunction csvItem = MCsv.Instance.Get<ECsvFunction>(eItem.itemId, true);
		// Returns false and leaves the position unchanged when the id has no ECsvFunction entry.
		if (csvItem == null)
		{
			return false;
		}


		//主基底框
		FUIPanel Panel_DiamandItem = new FUIPanel(parent, "Item_" + eItem.index, 5004);
		Panel_DiamandItem.LocalScal = new Vector3(800, 135);
		Panel_DiamandItem.LocalPosition = pos;

		//左侧icon
		FUISprite.Create(Panel_DiamandItem.GameObj, csvItem.icon,
		                 new FVector2(-310, 0)).LocalScal = new Vector3(110, 110);

		//图表
		if (eItem.tag != 0)
		{
			FUISprite Sprite_Tag = FUISprite.Create(Panel_DiamandItem.GameObj, 1100 + (int)eItem.tag, new FVector2(-364, 30), FUISprite.Pivot.None);
			LUtil.UseVariable(Sprite_Tag);
		}

		//按钮
		FUIButton Button_Buy = new FUIButton(Panel_DiamandItem.GameObj, 3073, MCsv.Instance.Str("Shop_Buy"), 11111511);
		Button_Buy.LocalPosition = new Vector3(312, 0, Button_Buy.LocalPosition.z);
		// With OnPress, OnCharge receives both press and release and starts the order on release;
		// the argument is the item's index, which OnCharge uses as the key into MShop's items.
		Button_Buy.AddEvent(FEventType.OnPress, OnCharge, eItem.index);
		Button_Buy.Enable = true;

		//购买描述
		string diamond;
		// A negative limit keeps the button enabled and shows the card description. Zero or more
		// disables the button and shows the remaining count; for example, limit 12 passes "12" to
		// MonthCard_Remain.
		if (eItem.limit < 0)
		{
			diamond = MCsv.Instance.Str("MonthCard_Desc","30");
		} else {
			Button_Buy.Enable = false;
			diamond = MCsv.Instance.Str("MonthCard_Remain", eItem.limit.ToString());
		}

		//名称
		string title = csvItem.title;

		Label_ItemTitles[eItem.index] = new FUILabel(Panel_DiamandItem.GameObj, title, 10102315, new FVector2(-245, 30), FUISprite.Pivot.Left);
		Label_ItemTitles[eItem.index].color = CPackage.GetItemColor(1);

		//购买描述
		Label_ItemDescs[eItem.index] = new FUILabel(Panel_DiamandItem.GameObj, diamond, 10101015, new FVector2(-245, -17), FUISprite.Pivot.Left);
		LUtil.UseVariable(Label_ItemDescs[eItem.index]);

		//价钱显示
		string priceNum = LUtil.ToShopPriceString(eItem.priceNum) + MCsv.Instance.Str("Shop_Cash");

		FUILabel saleValue = new FUILabel(Panel_DiamandItem.GameObj, priceNum, 10102315, new FVector2(155, 6), FUISprite.Pivot.Left);
		LUtil.UseVariable(saleValue);

		UIActivity.Instance.baseScroll.AddObject(Panel_DiamandItem.GameObj);

		return true;
	}

	/// <summary>
	/// 创建充值类项
	/// </summary>
	/// <returns><c>true</c>, if diamand charge item was created, <c>false</c> otherwise.</returns>
	/// <param name="parent">Parent.</param>
	/// <param name="pos">Position.</param>
	/// <param name="eItem">E item.</param>
	private bool CreateDiamandChargeItem(GameObject parent, Vector3 pos, EShopItem eItem)
	{
		//读取CSV项
		ECsvItem csvItem = MCsv.Instance.Get<ECsvItem>(eItem.itemId, true);
		if (csvItem == null)
		{
			return false;
		}

		//总体框
		FUIPanel Panel_DiamandItem = new FUIPanel(parent, "Item_" + eItem.index, 5004);
		Panel_DiamandItem.LocalScal = new Vector3(800, 135);
		Panel_DiamandItem.LocalPosition = pos;

		//左侧icon
		FUISprite.Create(Panel_DiamandItem.GameObj, csvItem.icon,
		                 new FVector2(-310, 0)).LocalScal = new Vector3(110, 110);


		//图表
		if (eItem.tag != 0)
		{
			FUISprite Sprite_Tag = FUISprite.Create(Panel_DiamandItem.GameObj, 1100 + (int)eItem.tag, new FVector2(-364, 30), FUISprite.Pivot.None);
			LUtil.UseVariable(Sprite_Tag);
		}

		//购买按钮
		FUIButton Button_Buy = new FUIButton(Panel_DiamandItem.GameObj, 3073, MCsv.Instance.Str("Shop_Buy"), 11111511);
		Button_Buy.LocalPosition = new Vector3(312, 0, Button_Buy.LocalPosition.z);
		Button_Buy.AddEvent(FEventType.OnPress, OnCharge, eItem.index);
		Button_Buy.Enable = true;

		//附加描述
		string diamond = eItem.onceNum + MCsv.Instance.Str("Shop_Diamond");

		//名称
		Label_ItemTitles[eItem.index] = new FUILabel(Panel_DiamandItem.GameObj, diamond, 10102315, new FVector2(-245, 30), FUISprite.Pivot.Left);
		Label_ItemTitles[eItem.index].color = CPackage.GetItemColor(1);


		//图表描述
		string explainString;
		// The first-purchase bonus text appears only when limit is 0 and onceEx is non-zero;
		// onceEx 60 passes "60" to Shop_FirstExtra. Every other case gets the plain Shop_Extra
		// text.
		if (eItem.limit == 0 && eItem.onceEx != 0)
		{
			string[] extraArgs = { eItem.onceEx.ToString() };
			explainString = MCsv.Instance.Str("Shop_FirstExtra", extraArgs);
		}
		else
		{
			explainString = MCsv.Instance.Str("Shop_Extra");
		}

		Label_ItemDescs[eItem.index] = new FUILabel(Panel_DiamandItem.GameObj, explainString, 10101015, new FVector2(-245, -17), FUISprite.Pivot.Left);
		LUtil.UseVariable(Label_ItemDescs[eItem.index]);

		//价钱显示
		string priceNum = LUtil.ToShopPriceString(eItem.priceNum) + MCsv.Instance.Str("Shop_Cash");
		FUILabel saleValue = new FUILabel(Panel_DiamandItem.GameObj, priceNum, 10102315, new FVector2(155, 0), FUISprite.Pivot.Left);
		LUtil.UseVariable(saleValue);

		UIActivity.Instance.baseScroll.AddObject(Panel_DiamandItem.GameObj);

		return true;
	}
	#endregion

	public void RefreshListForActivity()
	{
		// Switches to Recharge and rebuilds the shop's own list, but does not update the tab icons
		// as RefreshShop does.
		curShopType = MShop.Type.Recharge;
		RefreshItemList();
	}

	private bool CreateChargeInfo(GameObject parent, Vector3 pos, EShopItem eItem)
	{
		// Builds a cash-purchase row in the shop's own list, titled with the amount received:
		// onceNum 60 gives "60" followed by the Shop_Diamond text. Returns false when the id has
		// no ECsvItem entry.
		ECsvItem csvItem = MCsv.Instance.Get<ECsvItem>(eItem.itemId, true);
		if (csvItem == null)
		{
			return false;
		}

		FUIPanel Panel_Item = new FUIPanel(parent, "Item_" + eItem.index, 5004);
		Panel_Item.LocalScal = new Vector3(780, 135);
		Panel_Item.LocalPosition = pos;

		FUISprite.Create(Panel_Item.GameObj, csvItem.icon, 
		                 new FVector2(-310, 0)).LocalScal = new Vector3(110, 110);

		if (eItem.tag != 0)
		{
			FUISprite Sprite_Tag = FUISprite.Create(Panel_Item.GameObj, 1100 + (int)eItem.tag, new FVector2(-354, 25), FUISprite.Pivot.None);
			LUtil.UseVariable(Sprite_Tag);
		}

		FUIButton Button_Buy = new FUIButton(Panel_Item.GameObj, 3073, MCsv.Instance.Str("Shop_Buy"), 11111511);
		Button_Buy.LocalPosition = new Vector3(312, 0, Button_Buy.LocalPosition.z);
		Button_Buy.AddEvent(FEventType.OnPress, OnCharge, eItem.index);
		Button_Buy.Enable = true;

		string diamond = eItem.onceNum + MCsv.Instance.Str("Shop_Diamond");

		Label_ItemTitles[eItem.index] = new FUILabel(Panel_Item.GameObj, diamond, 10102315, new FVector2(-245, 30), FUISprite.Pivot.Left);
		Label_ItemTitles[eItem.index].color = CPackage.GetItemColor(1);

		string explainString;
		// Same first-purchase rule as CreateDiamandChargeItem: the bonus text appears only when
		// limit is 0 and onceEx is non-zero.
		if (eItem.limit == 0 && eItem.onceEx != 0)
		{
			string[] extraArgs = { eItem.onceEx.ToString() };
			explainString = MCsv.Instance.Str("Shop_FirstExtra", extraArgs);
		}
		else
		{
			explainString = MCsv.Instance.Str("Shop_Extra");
		}

		Label_ItemDescs[eItem.index] = new FUILabel(Panel_Item.GameObj, explainString, 10101015, new FVector2(-245, -17), FUISprite.Pivot.Left);
		LUtil.UseVariable(Label_ItemDescs[eItem.index]);

		string priceNum = LUtil.ToShopPriceString(eItem.priceNum) + MCsv.Instance.Str("Shop_Cash");
		FUILabel saleValue = new FUILabel(Panel_Item.GameObj, priceNum, 10102315, new FVector2(155, 0), FUISprite.Pivot.Left);
		LUtil.UseVariable(saleValue);

		ScrollGroup_Items.AddObject(Panel_Item.GameObj);
		return true;
	}

	private bool CreateFuncInfo(GameObject parent, Vector3 pos, EShopItem eItem)
	{
		// Builds the same row as CreateDiamandItem, but in ScrollGroup_Items, and stores its buy
		// button in Button_Buys, where RefreshItem looks for FUNC items with a non-negative limit.
		ECsvFunction csvItem = MCsv.Instance.Get<ECsvFunction>(eItem.itemId, true);
		if (csvItem == null)
		{
			return false;
		}

		FUIPanel Panel_Item = new FUIPanel(parent, "Item_" + eItem.index, 5004);
		Panel_Item.LocalScal = new Vector3(780, 135);
		Panel_Item.LocalPosition = pos;

		FUISprite.Create(Panel_Item.GameObj, csvItem.icon, 
		                 new FVector2(-310, 0)).LocalScal = new Vector3(110, 110);

		if (eItem.tag != 0)
		{
			FUISprite Sprite_Tag = FUISprite.Create(Panel_Item.GameObj, 1100 + (int)eItem.tag, new FVector2(-354, 25), FUISprite.Pivot.None);
			LUtil.UseVariable(Sprite_Tag);
		}

		FUIButton Button_Buy = new FUIButton(Panel_Item.GameObj, 3073, MCsv.Instance.Str("Shop_Buy"), 11111511);
		Button_Buy.LocalPosition = new Vector3(312, 0, Button_Buy.LocalPosition.z);
		Button_Buy.AddEvent(FEventType.OnPress, OnCharge, eItem.index);
		Button_Buy.Enable = true;

		string diamond;
		// A negative limit leaves the button enabled; zero or more disables it and shows the
		// remaining count.
		if (eItem.limit < 0)
		{
			diamond = MCsv.Instance.Str("MonthCard_Desc","30");
		}
		else
		{
			Button_Buy.Enable = false;
			diamond = MCsv.Instance.Str("MonthCard_Remain", eItem.limit.ToString());
		}
		Button_Buys[eItem.index] = Button_Buy;
			
		string title = csvItem.title;

		Label_ItemTitles[eItem.index] = new FUILabel(Panel_Item.GameObj, title, 10102315, new FVector2(-245, 30), FUISprite.Pivot.Left);
		Label_ItemTitles[eItem.index].color = CPackage.GetItemColor(1);

		Label_ItemDescs[eItem.index] = new FUILabel(Panel_Item.GameObj, diamond, 10101015, new FVector2(-245, -17), FUISprite.Pivot.Left);
		LUtil.UseVariable(Label_ItemDescs[eItem.index]);

		string priceNum = LUtil.ToShopPriceString(eItem.priceNum) + MCsv.Instance.Str("Shop_Cash");
		FUILabel saleValue = new FUILabel(Panel_Item.GameObj, priceNum, 10102315, new FVector2(155, 6), FUISprite.Pivot.Left);
		LUtil.UseVariable(saleValue);

		ScrollGroup_Items.AddObject(Panel_Item.GameObj);

		return true;
	}

	private bool CreateAvatarInfo(GameObject parent, Vector3 pos, EShopItem eItem)
	{
		// The avatar tag is the item id's last decimal digit minus one, so item id 20013 gives tag
		// 2. The tag is recorded in avatarTagExist even when it is not the current tag. Rows of
		// other tags return false, so they take no vertical space.
		int tag = (int)(eItem.itemId % 10) - 1;
		if (tag < avatarTagExist.Length)
		{
			avatarTagExist[tag] = true;
		}
		
		if (curAvatarTag != tag)
		{
			return false;
		}

		ECsvItem csvItem = MCsv.Instance.Get<ECsvItem>(eItem.itemId, true);
		ECsvAvatar csvAvatar = MCsv.Instance.Get<ECsvAvatar>(eItem.itemId, true);
		if (csvItem == null || csvAvatar == null)
		{
			return false;
		}

		FUIPanel Panel_Item = new FUIPanel(parent, "Item_" + eItem.index, 5004);
		Panel_Item.LocalScal = new Vector3(780, 135);
		Panel_Item.LocalPosition = pos;
		// The whole row is clickable and selects or deselects the item through OnSelect.
		Panel_Item.AddCollider();
		Panel_Item.AddEvent(FEventType.OnClick, OnSelect, eItem);

		FUISprite.Create(Panel_Item.GameObj, csvItem.icon, 
		                 new FVector2(-310, 0)).LocalScal = new Vector3(110, 110);

		if (eItem.tag != 0)
		{
			FUISprite Sprite_Tag = FUISprite.Create(Panel_Item.GameObj, 1100 + (int)eItem.tag, new FVector2(-354, 25), FUISprite.Pivot.None);
			LUtil.UseVariable(Sprite_Tag);
		}

		// Highlight shown while this row is its tag's selection. Each rebuild creates it hidden,
		// so OnAvatarTag turns it back on afterwards.
		Sprite_Selects[eItem.index] = FUISprite.Create(Panel_Item.GameObj, 14506, null, FUISprite.Pivot.None);
		Sprite_Selects[eItem.index].LocalScal = new Vector3(780, 135);
		Sprite_Selects[eItem.index].Active = false;

		Label_ItemTitles[eItem.index] = new FUILabel(Panel_Item.GameObj, csvItem.name, 10101315, new FVector2(-245, 30), FUISprite.Pivot.Left);
		Label_ItemTitles[eItem.index].color = CPackage.GetItemColor(csvItem.color);

		string explainString = "[10101815]";
		// Up to four attribute/value pairs are listed, stopping at the first value of 0. A line
		// break and tab go before the third pair, so two pairs share a line. The {0,8} format
		// right-aligns each value in 8 characters.
		for (int i = 0; i < 4; i++)
		{
			int value = csvAvatar["value" + i].ToInt();
			if (value == 0)
			{
				break;
			}

			if (i == 2) explainString += "\n\t";

			SCommon.Attr attr = (SCommon.Attr)(csvAvatar["attr" + i].ToInt());
			explainString += MCsv.Instance.Str(attr.ToString()) + ":" + string.Format("{0,8}", value) + "  ";
		}
		FUILabel Label_Explain = new FUILabel(Panel_Item.GameObj, explainString, 10102315, new FVector2(-245, -17), FUISprite.Pivot.Left);
		LUtil.UseVariable(Label_Explain);

		
		FUISprite Sprite_PriceIcon = FUISprite.Create(Panel_Item.GameObj, IcoByPriceType(eItem.priceType), new FVector2(154, 0), FUISprite.Pivot.None);
		Sprite_PriceIcon.LocalScal = new Vector3(32, 32);
		
		// Same discount display and rounding as in CreateItemInfo.
		if (eItem.discount.Equals(0) || eItem.discount.Equals(1))
		{
			FUILabel Label_PriceNum1 = new FUILabel(Panel_Item.GameObj, eItem.priceNum.ToString(), 11101015, new FVector2(175, 0), FUISprite.Pivot.Left);
			LUtil.UseVariable(Label_PriceNum1);
		}
		else
		{
			FUILabel Label_PriceNum1 = new FUILabel(Panel_Item.GameObj, eItem.priceNum.ToString(), 10102015, new FVector2(175, 0), FUISprite.Pivot.Left);
			
			FUISprite.Create(Panel_Item.GameObj, 1110, new FVector2(Label_PriceNum1.LocalPosition.x + Label_PriceNum1.LocalScal.x * 0.5f, 0), FUISprite.Pivot.None).LocalScal = new Vector3(Label_PriceNum1.LocalScal.x + 10, 2);
			FUISprite.Create(Panel_Item.GameObj, IcoByPriceType(eItem.priceType), new FVector2(Sprite_PriceIcon.LocalPosition.x, Label_PriceNum1.LocalPosition.y - 30), FUISprite.Pivot.None).LocalScal = new Vector3(32, 32);
			
			uint saleNum = (uint)(eItem.priceNum * eItem.discount);
			saleNum = saleNum > 0 ? saleNum : 1;
			FUILabel Label_PriceNum2 = new FUILabel(Panel_Item.GameObj, saleNum.ToString(), 11101015, new FVector2(Label_PriceNum1.LocalPosition.x, Label_PriceNum1.LocalPosition.y - 30), FUISprite.Pivot.Left);
			LUtil.UseVariable(Label_PriceNum2);
			FUISprite Sprite_Discount = FUISprite.Create(Panel_Item.GameObj, 1100, new FVector2(200, 34.7f), FUISprite.Pivot.None);
			Sprite_Discount.LocalScal = new Vector3(65, 60, 1);
			LUtil.UseVariable(Sprite_Discount);
			
			string discountStr = System.Math.Round(eItem.discount * 10, 1) + MCsv.Instance.Str("Shop_Discount");
			FUILabel Label_DiscountStr = new FUILabel(Panel_Item.GameObj, discountStr, 10102315, new FVector2(200, 44), FUISprite.Pivot.None);
			LUtil.UseVariable(Label_DiscountStr);
		}
			
		FUIButton Button_Buy = new FUIButton(Panel_Item.GameObj, 3073, MCsv.Instance.Str("Shop_Buy"), 11111511);
		Button_Buy.LocalPosition = new Vector3(312, 0, Button_Buy.LocalPosition.z);
		Button_Buy.AddEvent(FEventType.OnClick, OnBuy, eItem);
		Button_Buy.Enable = true;

		// Disabled when purchases are used up or the player already owns this fashion item.
		if (eItem.limit == 0 || MFashion.Instance.Have(eItem.itemId))
		{
			Button_Buy.Enable = false;
		}
		Button_Buys[eItem.index] = Button_Buy;

		ScrollGroup_Items.AddObject(Panel_Item.GameObj);

		return true;
	}

	public static int IcoByPriceType(uint priceType)
	{
		// Offsets the price type from 3021: type 0 gives 3021 and type 1 gives 3022.
		return (int)(3021 + priceType);
	}

	public void RefreshShop(MShop.Type shopId)
	{
		// RefreshShop switches to the given type and resets the view: tab icons, Fashion-only
		// widgets and every avatar selection are reset before the list is rebuilt. For Fashion it
		// spawns a new preview from the player's role at 1.4 times its avatar scale; for other
		// types it despawns any preview.
		curShopType = shopId;

		foreach (KeyValuePair<MShop.Type, FUIButton> iter in Tags)
		{
			if (iter.Key == curShopType)
			{
				iter.Value.BackSprite.IconId = 3021;
			}
			else
			{
				iter.Value.BackSprite.IconId = 6027;
			}
		}
			
		bool isFashion = curShopType == MShop.Type.Fashion;
		
		if (Sprite_Girl != null)
		{
			Sprite_Girl.Active = isFashion == false;
		}

		Sprite_AvatarBG.Active = isFashion;

		// Each switch clears all selections and hides the bottom buttons. Auto-buy stays hidden in
		// both branches below, until OnSelect leaves a non-zero combat gain.
		for (int i = 0; i < Button_AvatarTags.Length; i++)
		{
			selectItems[i] = null;

			Button_AvatarTags[i].Active = isFashion;
			selectAvatars[i].Active = false;
		}

		if (isFashion)
		{
			Button_AutoBuy.Active = false;
			Sprite_Combat.Active = true;
			Font_Combat.Active = true;

			// Any earlier preview is despawned first, so at most one exists.
			if (eActor != null)
			{
				ActorManager.Instance.ReqDespawn(eActor);
				eActor = null;
			}
			
			eActor = new EActor(MRole.Instance.eRole);
			eActor.avatar.scale *= 1.4f;
			ActorManager.Instance.UISpawn(eActor, Panel_Items.transform, new Vector2(-555, -160));
			
			// eAvatar is updated from the new actor before any selection changes its parts;
			// UpdateAvatar reads it to restore the role's own parts.
			eAvatar.Update(eActor.avatar);
		}
		else
		{
            Button_AutoBuy.Active = false;
            Sprite_Combat.Active = false;
			Sprite_CombatUp.Active = false;
			Font_Combat.Active = false;

			if (eActor != null)
			{
				ActorManager.Instance.ReqDespawn(eActor);
				eActor = null;
			}
			
			for (int i = 0; i < selectItems.Length; i++)
			{
				selectItems[i] = null;
			}
		}
		
		RefreshItemList();
	}


	public void RefreshItem(EShopItem shopItem)
	{
		// RefreshItem updates a built row after its EShopItem changes, looking up the label and
		// button by index, so the row must already be in those dictionaries. FUNC items show the
		// card text with onceEx when the limit is negative; otherwise buying is disabled and the
		// remaining count shown. Other types only disable buying once limit reaches 0.
		switch (shopItem.itemType)
		{
		case MShop.ItemType.FUNC:
			if (shopItem.limit < 0)
			{
				Label_ItemDescs[shopItem.index].text = MCsv.Instance.Str("Shop_MonthCard", shopItem.onceEx.ToString());
				LUtil.UseVariable(Label_ItemDescs[shopItem.index]);
			}
			else
			{
				Button_Buys[shopItem.index].Enable = false;
				Label_ItemDescs[shopItem.index].text = MCsv.Instance.Str("Shop_MonthCarding", shopItem.limit.ToString());
			}
			return;
		}

		//道具
		if (shopItem.limit != -1)
		{
			if (shopItem.limit == 0)
			{
				Button_Buys[shopItem.index].Enable = false;
			}
		}
	}

	private void OnDarg(object obj, object arg, object d)
	{
		// The drag delta arrives as the third argument. The actor turns about its up axis by minus
		// the x part, in degrees, so a drag of 10 to the right turns it -10.
		Vector2 offset = (Vector2)d;
		if (eActor != null && eActor.xform != null)
		{
			eActor.xform.Rotate(Vector3.up, -offset.x);
		}
	}

	private void OnTag(object obj, object args, object backargs)
	{
		// OnTag shows the JP notice button only on Recharge. If MShop already holds data for the
		// chosen type, the view switches at once; otherwise a request goes to CShop and this
		// handler leaves the view unchanged.
		MShop.Type type = (MShop.Type)args;
		//左边商城按钮
		if (getSpecialItemsBtn != null)
		{
			if (type != MShop.Type.Recharge)
				getSpecialItemsBtn.Active = false;
			else
				getSpecialItemsBtn.Active = true;
		}
		
		if (MShop.Instance.ContainsKey(type))
		{
			RefreshShop(type);
		}
		else
		{
			CShop.Instance.ReqGet(type);
		}
	}

	private void OnAvatarTag(object obj, object args, object backargs)
	{
		// OnAvatarTag does nothing for the current tag. Otherwise it hides the current tag's
		// highlight, swaps the icons and rebuilds the list. The new tag's highlight must be turned
		// on after the rebuild, because CreateAvatarInfo replaces the Sprite_Selects entries with
		// hidden sprites.
		int tag = (int)args;
		if (curAvatarTag == tag)
		{
			return;
		}

		if (selectItems[curAvatarTag] != null)
		{
			EShopItem item = selectItems[curAvatarTag];
			Sprite_Selects[item.index].Active = false;
		}

		curAvatarTag = tag;
		for (int i = 0; i < Button_AvatarTags.Length; i++)
		{
			int iconId = (i == curAvatarTag ? 3217 : 3218);
			Button_AvatarTags[i].BottomSprite.IconId = iconId;
		}
		
		RefreshItemList();

		if (selectItems[curAvatarTag] != null)
		{
			EShopItem item = selectItems[curAvatarTag];
			Sprite_Selects[item.index].Active = true;
		}
	}

	private void OnSelectAvatar(object obj, object args, object backargs)
	{
		// OnSelectAvatar removes the given tag's selection: its parts are restored from eAvatar,
		// its bottom button is hidden, and if that tag is the one listed, its row highlight is
		// cleared. The combat total is then recomputed to decide auto-buy, and ActorManager
		// reloads the actor's avatar.
		int tag = (int)args;
		if (selectItems[tag] != null)
		{
			ECsvAvatar csvAvatar = MCsv.Instance.Get<ECsvAvatar>(selectItems[tag].itemId, true);
			UpdateAvatar(csvAvatar, false);

			selectAvatars[tag].Active = false;

			if (tag == curAvatarTag)
			{
				if (selectItems[curAvatarTag] != null)
				{
					Sprite_Selects[selectItems[curAvatarTag].index].Active = false;
				}
			}
			
			selectItems[tag] = null;
		}

		int combat = SelectCombat();
		Button_AutoBuy.Active = combat != 0;

        AssetManager<ActorManager>.Instance.UpdateAvatar(eActor);
	}

	private int SelectCombat()
	{
		// SelectCombat sums a combat estimate over selected items the player does not own. Each
		// item's up to four attribute/value pairs go into a 17-slot array indexed by attribute id,
		// stopping at the first zero value, and SCommon.CalcCombat scores the array for the role's
		// career.
		int combat = 0;

		for (int j = 0; j < selectItems.Length; j++)
		{
			if (selectItems[j] != null && !MFashion.Instance.Have(selectItems[j].itemId))
			{
				ECsvAvatar tmpCsvAvatar = MCsv.Instance.Get<ECsvAvatar>(selectItems[j].itemId, true);
				if (tmpCsvAvatar != null)
				{
					float[] baseAttr = new float[17];
					for (int i = 0; i < 4; i++)
					{
						int value = tmpCsvAvatar["value" + i].ToInt();
						if (value == 0)
						{
							break;
						}

						baseAttr[tmpCsvAvatar["attr" + i].ToInt()] = value;
					}

					combat += SCommon.CalcCombat((SCommon.Career)MRole.Instance.eRole.career, baseAttr);
				}
			}
		}

		string combatText = combat.ToString();
		Font_Combat.Content = combatText;

		// A positive total places the up sprite 22.5 per character plus 20 right of the number:
		// "1520" at x -468 puts it at x -358.
		if (combat > 0)
		{
			Vector3 pos = Font_Combat.LocalPosition;
			Sprite_CombatUp.SetVector2Pos(pos.x + combatText.Length * 22.5f + 20, pos.y);
			Sprite_CombatUp.Active = true;
		}
		else
		{
			Sprite_CombatUp.Active = false;
		}
		
		return combat;
	}

	private void UpdateAvatar(ECsvAvatar csvAvatar, bool isPutOn)
	{
		// Putting on copies each non-zero part id (head, body, right and left weapon) from the
		// avatar entry to the preview. Taking off resets the same parts to the ids in eAvatar.
		// Parts whose id is 0 in the entry are untouched either way. eActor is used directly, so
		// the Fashion preview must exist.
		if (isPutOn)
		{
			if (csvAvatar.head != 0)
			{
				eActor.avatar.Head.id = csvAvatar.head;
			}
			if (csvAvatar.body != 0)
			{
				eActor.avatar.Body.id = csvAvatar.body;
			}
			if (csvAvatar.righthand != 0)
			{
				eActor.avatar.RWeapon.id = csvAvatar.righthand;
			}
			if (csvAvatar.lefthand != 0)
			{
				eActor.avatar.LWeapon.id = csvAvatar.lefthand;
			}
		}
		else
		{
			if (csvAvatar.head != 0)
			{
				eActor.avatar.Head.id = eAvatar.Head.id;
			}
			if (csvAvatar.body != 0)
			{
				eActor.avatar.Body.id = eAvatar.Body.id;
			}
			if (csvAvatar.righthand != 0)
			{
				eActor.avatar.RWeapon.id = eAvatar.RWeapon.id;
			}
			if (csvAvatar.lefthand != 0)
			{
				eActor.avatar.LWeapon.id = eAvatar.LWeapon.id;
			}
		}
	}

	private void OnSelect(object obj, object args, object backargs)
	{
		// OnSelect toggles the clicked row for the current tag. Clicking the selected row again
		// clears it and takes its parts off. Clicking another row moves the highlight, puts the
		// new parts on and shows the tag's bottom button with the item's name. Either way, the
		// combat total decides auto-buy and the actor is reloaded.
		EShopItem eItem = (EShopItem)args;
		ECsvAvatar csvAvatar = MCsv.Instance.Get<ECsvAvatar>(eItem.itemId, true);

		if (selectItems[curAvatarTag] == eItem)
		{
			Sprite_Selects[eItem.index].Active = false;
			selectItems[curAvatarTag] = null;

			selectAvatars[curAvatarTag].Active = false;
			
			UpdateAvatar(csvAvatar, false);
		}
		else
		{
			if (selectItems[curAvatarTag] != null)
			{
				Sprite_Selects[selectItems[curAvatarTag].index].Active = false;
			}
			
			Sprite_Selects[eItem.index].Active = true;
			selectItems[curAvatarTag] = eItem;

			selectAvatars[curAvatarTag].Active = true;
			
			UpdateAvatar(csvAvatar, true);

			ECsvItem csvItem = MCsv.Instance.Get<ECsvItem>(eItem.itemId, true);
			selectAvatars[curAvatarTag].Label.text = csvItem.name;
		}

		Button_AutoBuy.Active = SelectCombat() != 0;

        AssetManager<ActorManager>.Instance.UpdateAvatar(eActor);
	}

	private void OnBuy(object obj, object args, object backargs)
	{
		EShopItem eItem = (EShopItem)args;

		// Items above the player's real VIP level stop at VipNeed's message box; other items open
		// UIShopConfirm for this one item.
		if (VipNeed(eItem))
		{
			return;
		}

		UIShopConfirm.Instance.Open(eItem);
	}

	private bool VipNeed(EShopItem item)
	{
		// Returns false when item.vip is at most mRealLv, for example VIP 3 against level 5;
		// otherwise it shows the VIP-required box and returns true.
		if (item.vip <= MVip.Instance.mRealLv)
		{
			return false;
		}

		string content = MCsv.Instance.Str("cost_judge_vipA");
		string title = MCsv.Instance.Str("cost_judge_vip");
		string ok = MCsv.Instance.Str("cost_judge_diamondB");

		UIMessageBox.Instance.CreateMessageBox(title, OnVipNeedPress, null, content, ok, 0);

		return true;
	}

	private static void OnVipNeedPress(object obj, object arg, object isPress)
	{
		// Acts only when isPress is false: the box is closed and a recharge request goes to CShop.
		if ((bool)isPress == false)
		{
			UIMessageBox.Instance.DestoryUI();
			CShop.Instance.ReqGetRecharge();
		}
	}

	private void OnAutoBuy(object obj, object args, object backargs)
	{
		// Collects selected items the player does not own yet, in tag order, and opens one
		// confirmation for all of them; with none, nothing opens.
		List<EShopItem> items = new List<EShopItem>();
		foreach (EShopItem item in selectItems)
		{
			if (item != null && !MFashion.Instance.Have(item.itemId))
			{
				items.Add(item);
			}
		}
		if (items.Count > 0)
		{
			UIShopConfirm.Instance.Open(items.ToArray());
		}
	}

	/// <summary>
	/// Time.time of the last order request for each item index, used by OnCharge to limit repeats.
	/// </summary>
	private Dictionary<uint,float> chargeTime = new Dictionary<uint,float>();
	private void OnCharge(object obj, object args, object backargs)
	{
		// Bound to OnPress, so backargs is the press state. Pressing plays the button animation
		// and shows the loading overlay for 3.5. Releasing asks CShop for an order id, at most
		// once per 3 seconds per index: a release at 10 sends, one at 12 is ignored, and one at
		// 13.5 sends again. A stored time of 0 counts as never sent.
		if ((bool)backargs)
		{
			FUITool.UIAnimation(((FUIButton)obj).transform, (uint)AnimationClip.UITypeSmall);
			UIMomentLoad.Instance.Create(3.5f);
		}
		else
		{
			LUtil.UseVariable(chargeTime);
			uint eItemIndex = (uint)args;
			float time;
			if (!chargeTime.TryGetValue(eItemIndex,out time))
			{
				time = 0;
			}
			
			if (time == 0 || Time.time - time > 3)
			{
				Dictionary<uint, EShopItem> items = MShop.Instance.Get(curShopType);
				CShop.Instance.ReqGetOrderId(items[eItemIndex], Label_ItemTitles[items[eItemIndex].index].text);
				Debug.Log("####UIShop####BuySomething####" + items[eItemIndex] + ":" + Label_ItemTitles[items[eItemIndex].index].text);
				time = Time.time;
				chargeTime[eItemIndex] = time;
			}
		}
	}

	private void OnClose(object obj, object arg,object isPress)
	{
		// Closes on release, setting mIsPlayerClose before DestoryUI; a press only plays the
		// button animation.
		if((bool)isPress == false)
		{
			mIsPlayerClose = true;
			DestoryUI();
		}else{
			FUITool.UIAnimation(((FUIButton)obj).transform, (uint)AnimationClip.UITypeSmall);
		}
	}
}
