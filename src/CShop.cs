/*
 * Client side of the shop and recharge flow over the gate server: Register binds the reply
 * handlers, each Req method sends a request, and the matching On handler deserializes the protobuf
 * reply. ReqGet and ReqGetBuyGold store a back-UI and its argument, which the reply handler passes
 * to UIShop.Open and then clears. Recharge takes two steps: ReqGetOrderId keeps the chosen item
 * and its name, and OnGetOrderId turns the server's order id into a payment call chosen by
 * SConfig.sdktype. StartReadShopId must have built its lookup tables before the sdktype branches
 * that read them run.
 */
using UnityEngine;
using System;
using System.Collections;
using LitJson;
using System.Collections.Generic;
using Soul;

public class CShop : LSingleton<CShop>
{

    IFUI.FUIManage closeBackUi = null;
    object closeBackUiArg = null;
    #region ShopList
    /// <summary>
    /// Must run before any shop request so that the handlers below receive their replies.
    /// </summary>
    public void Register()
    {
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine.MSG_Shop_Get, OnGet);
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine.MSG_Shop_Buy, OnBuy);
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine.MSG_Shop_GetOrderId, OnGetOrderId);  
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine.MSG_Get_BuyGold, OnGetBuyGold);
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine.MSG_BuyGold, OnBuyGold);
    }
    /// <summary>
    /// 进入商店0451
    /// </summary>
    public void EnterShop()
    {
        //ios 充值
        if (SdkFunc.Instance.IsSDKShop())
        {
            // SDK shops open the VIP list. Otherwise SConfig.IsOtb() opens Fashion, since ReqGet
            // refuses Recharge there, and all other configurations open Recharge.
            ReqGet(MShop.Type.Vip);
        }
        else
        {
            if(SConfig.IsOtb())
                ReqGet(MShop.Type.Fashion);
            else
                ReqGet(MShop.Type.Recharge);
        }
    }

    /// <summary>
    ///请求充值商店 0401
    /// </summary>
    public void ReqGetRecharge(IFUI.FUIManage backUi = null, object backArg =null)
    {
        // With no month card in an SDK shop, SdkFunc.ReCharge is called at once with empty
        // strings, ones, limit 1 and an empty isFirst, and no shop list is fetched.
        if (SdkFunc.Instance.IsNoMonthCard() && SdkFunc.Instance.IsSDKShop())
        {
            int limit = 1;
            string isFirst = "";

            SdkFunc.Instance.ReCharge("", "", "", "", 1, 1, "", 1, "",limit,isFirst);
        }
        else
            ReqGet(MShop.Type.Recharge, backUi, backArg);
    }

    /// <summary>
    ///获取商店类型 0401
    /// </summary>
    public void ReqGet(MShop.Type shopType, IFUI.FUIManage backUi = null, object backArg = null)
    {
        // These are stored before the IsOtb check, so they stay set even when no request is sent;
        // OnGet consumes them.
        closeBackUi = backUi;
        closeBackUiArg = backArg;

        // Recharge is blocked under SConfig.IsOtb(): instead of sending a request, the last UI is
        // destroyed and a 1.5 second function-not-open tip is shown.
        if (SConfig.IsOtb() && shopType == MShop.Type.Recharge)
        {
            if (IFUI.FUIManage.mLastUI != null)
                IFUI.FUIManage.mLastUI.DestoryUI();
            LSingleton<UIErrorTips>.Instance.CreateMessageWindow(LSingleton<MCsv>.Instance.Str("FuncNotOpen"), true, 1.5f);
            return;
        }

        SoulProtocol.ShopGetReq req = new SoulProtocol.ShopGetReq();
        // The enum value is sent as shop_id, and OnGet casts msg.shop_id back to MShop.Type.
        req.shop_id = (uint)shopType;
        LSingleton<CGateServer>.Instance.RequestT(req, SMsgDefine.REQ_Shop_Get);
    }
    public void OnGet(byte[] msgByte)
    {
        SoulProtocol.ShopGetMsg msg = ProtobufNet.Deserialize<SoulProtocol.ShopGetMsg>(msgByte);

        // In an SDK shop, shop id 1 is not listed; the reply only supplies the month-card limit to
        // SdkFunc.ReCharge.
        if (SdkFunc.Instance.IsSDKShop() && msg.shop_id == 1)
        {
            int limit = 0;
            string isFirst = "0";

            // Month-card data is read only when month cards exist; otherwise limit stays 0 and
            // isFirst stays "0". If several items have itemType -1, the last one's limit wins.
            if (!(SdkFunc.Instance.IsNoMonthCard()))
            {
                foreach (SoulProtocol.ShopGetMsg.PShopItem pItem in msg.items)
                {
                    SoulProtocol.ShopGetMsg.PShopItem pItem1 = pItem;
                    EShopItem item = Msg2Entity(pItem1);
                    if (item.itemType == -1) //月卡
                    {
                        limit = item.limit;
                        isFirst = "1";
                    }
                }
            }
            SdkFunc.Instance.ReCharge("","","","",1,1,"",1,"",limit,isFirst);
        
            // Cleared here because this path opens no shop window.
            closeBackUi = null;
            closeBackUiArg = null;
            return;
        }
        foreach (SoulProtocol.ShopGetMsg.PShopItem pItem in msg.items)
        {
            EShopItem item = Msg2Entity(pItem);
            // Without month cards, function-type items are left out of MShop.
            if (SdkFunc.Instance.IsNoMonthCard() && item.itemType == MShop.ItemType.FUNC)
                continue;
            LSingleton<MShop>.Instance.Add((MShop.Type)msg.shop_id, Msg2Entity(pItem));
        }

        // Activity case: when ChooseId is -100, shop_id is 1 and canNotToShop is set, the shop's
        // activity list and diamond panel are refreshed instead of opening the shop, and the
        // method returns with the back-UI fields still set.
        if (IFUI.UISingleton<UIActivity>.Instance.ChooseId == -100)
        {
            if (1 == msg.shop_id)
            {
                if (IFUI.UISingleton<UIActivity>.Instance.canNotToShop)
                {
                    IFUI.UISingleton<UIShop>.Instance.RefreshListForActivity();
                    IFUI.UISingleton<UIShop>.Instance.RefreshDiamendPanel(MShop.Type.Recharge);
                    return;
                }
            }
        }


        // An open shop is refreshed in place; otherwise the shop opens with the back-UI captured
        // by ReqGet.
        if (IFUI.UISingleton<UIShop>.Instance.IsActive)
        {
            IFUI.UISingleton<UIShop>.Instance.RefreshShop((MShop.Type)msg.shop_id);
        }
        else
        {
            IFUI.UISingleton<UIShop>.Instance.Open((MShop.Type)msg.shop_id, closeBackUi, closeBackUiArg);
        }

        closeBackUi = null;
        closeBackUiArg = null;
    }
    /// <summary>
    /// Copies the protobuf item field by field into the client's EShopItem.
    /// </summary>
    EShopItem Msg2Entity(SoulProtocol.ShopGetMsg.PShopItem pItem)
    {
        return new EShopItem()
        {
            id = pItem.id,
            index = pItem.index,
            discount = pItem.discount,
            itemId = pItem.itemId,
            itemType = pItem.itemType,
            onceEx = pItem.onceEx,
            onceNum = pItem.onceNum,
            limit = pItem.limit,
            priceNum = pItem.priceNum,
            priceType = pItem.priceType,
            tag = pItem.tag,
            vip = pItem.vip,
            nextVip = pItem.nextVip,
            nextLimit = pItem.nextLimit,
            resetDay = pItem.resetDay
        };
    }

    /// <summary>
    ///购买 0453
    /// </summary>
    public void ReqBuy(uint id, uint num)
    {
        SoulProtocol.ShopBuyReq req = new SoulProtocol.ShopBuyReq();
        req.id = id;
        req.num = num;

        LSingleton<CGateServer>.Instance.RequestT(req, SMsgDefine.REQ_Shop_Buy);
    }
    public void OnBuy(byte[] msgByte)
    {
        SoulProtocol.ShopBuyMsg msg = ProtobufNet.Deserialize<SoulProtocol.ShopBuyMsg>(msgByte);
        // Only ret 0 counts as success here; any other code shows nothing.
        if (msg.ret == 0)
        {
            LSingleton<UIErrorTips>.Instance.CreateMessageWindow(LSingleton<MCsv>.Instance.Str("Shop_Suss"), false, 1.5f);
        }
    }

    public void ReqGetBuyGold(IFUI.FUIManage backUi = null, object backArg = null)
    {
        closeBackUi = backUi;
        closeBackUiArg = backArg;
        // Sends a request with an empty body; the reply arrives in OnGetBuyGold.
        LSingleton<CGateServer>.Instance.Request(null, SMsgDefine.REQ_Get_BuyGold, 0);
    }
    public void OnGetBuyGold(byte[] msgByte)
    {
        SoulProtocol.BuyGoldMsg msg = ProtobufNet.Deserialize<SoulProtocol.BuyGoldMsg>(msgByte);
        // Gold replies use ret 1 for success, unlike the shop-buy reply, which uses 0.
        if (msg.ret == 1)
        {
            IFUI.UISingleton<UIBuyGold>.Instance.RefreshItem(msg.cost, msg.times, msg.gold);
        }
        else
            LUtil.LogError("OnGetBuyGold:"+msg.ret);

        // On this path the back-UI fields are cleared without being used.
        closeBackUi = null;
        closeBackUiArg = null;
    }

    public void ReqBuyGold()
    {
        LSingleton<CGateServer>.Instance.Request(null, SMsgDefine.REQ_BuyGold, 0);
    }
    public void OnBuyGold(byte[] msgByte)
    {
        SoulProtocol.BuyGoldMsg msg = ProtobufNet.Deserialize<SoulProtocol.BuyGoldMsg>(msgByte);
        if (msg.ret == 1)
        {
            // UIBuyGold.Gold is read for the tip before RefreshItem receives the new cost, times
            // and gold.
            string tips = LSingleton<MCsv>.Instance.Str("BuyGold_Result", IFUI.UISingleton<UIBuyGold>.Instance.Gold.ToString());
            LSingleton<UIErrorTips>.Instance.CreateMessageWindow(tips, false,0.5f);
            IFUI.UISingleton<UIBuyGold>.Instance.RefreshItem(msg.cost, msg.times, msg.gold);
        }
        else
           LUtil.LogError("OnBuyGold:"+msg.ret);
    }
    #endregion

    #region Recharge
    /// <summary>
    /// Set to false only after ReadShopId loads the file without an error.
    /// </summary>
    bool isFirst = true;
    EShopItem shopItemIns;
    /// <summary>
    /// Parsed contents of lenoveShop.txt, or an empty JSON array when the file text is null.
    /// </summary>
    JsonData shopIdDic;
    /// <summary>
    /// Maps item id to goods id for sdktype 219; filled by StartReadShopId.
    /// </summary>
    Dictionary<uint, int> goodsIdDec;
    /// <summary>
    /// Maps item id to wares id for sdktype 112; filled by StartReadShopId.
    /// </summary>
    Dictionary<uint, int> goodsWaresidDic;
    /// <summary>
    /// Asks the server for an order id for one unit of the item. The item and goodsDec are kept in
    /// shopItemIns and productName for OnGetOrderId, so when a reply arrives only the latest
    /// request's values are used.
    /// </summary>
    public void ReqGetOrderId(EShopItem item, string goodsDec)
    {
        SoulProtocol.ShopOrderIdReq req = new SoulProtocol.ShopOrderIdReq();
        req.roleId = LSingleton<MRole>.Instance.eRole.id;
        // The merged server id is sent, not the server's own id.
        req.serverId = LSingleton<MCenterServer>.Instance.GetCurServerInfo().merge_id;
        req.goodsId = item.id;
        req.goodsNum = 1;
        // sdktypes 230 and 233 use the device id cached in MOtherCache instead of Unity's device
        // identifier.
        if(SConfig.sdktype == 230 || SConfig.sdktype == 233)
            req.deviceId = MOtherCache.deviceId;
        else
            req.deviceId = SystemInfo.deviceUniqueIdentifier;

        // sdktypes 213 and 216 send the uid "0".
        if(SConfig.sdktype == 213 ||SConfig.sdktype == 216)
            req.uid = "0";
        else
            req.uid = LSingleton<MCacheInfo>.Instance.uid;

        shopItemIns = item;

        productName = goodsDec;
		
        LSingleton<CGateServer>.Instance.RequestT(req, SMsgDefine.REQ_Shop_GetOrderId);

    }

    /// <summary>
    /// Each table is built only once. productDict is built for the JP and EN builds, whose
    /// ReChargeFunc path reads it.
    /// </summary>
    public void StartReadShopId()
    {
        #region jinli
        // This table and goodsWaresidDic list the same eleven item ids but map them to different
        // numbers; for example, 1300600004 gives 3 here and 4 in goodsWaresidDic.
        if (goodsIdDec == null)
        {
            goodsIdDec = new Dictionary<uint, int>();
            goodsIdDec[1300600002] = 1;
            goodsIdDec[1300600003] = 2;
            goodsIdDec[1300600004] = 3;
            goodsIdDec[1300600005] = 4;
            goodsIdDec[1300600006] = 5;
            goodsIdDec[1300600007] = 6;
            goodsIdDec[1300600008] = 8;
            goodsIdDec[603] = 7;

            goodsIdDec[1300600009] = 9;
            goodsIdDec[1300600010] = 10;
            goodsIdDec[1300600011] = 11;
        }
        #endregion

        #region 91
        if (goodsWaresidDic == null)
        {
            goodsWaresidDic = new Dictionary<uint, int>();
            goodsWaresidDic[1300600002] = 1;
            goodsWaresidDic[1300600003] = 2;
            goodsWaresidDic[1300600004] = 4;
            goodsWaresidDic[1300600005] = 5;
            goodsWaresidDic[1300600006] = 6;
            goodsWaresidDic[1300600007] = 7;
            goodsWaresidDic[1300600008] = 3;
            goodsWaresidDic[603] = 11;

            goodsWaresidDic[1300600009] = 8;
            goodsWaresidDic[1300600010] = 9;
            goodsWaresidDic[1300600011] = 10;
        }
        #endregion

        #region en
        if (SConfig.IsJP() || SConfig.IsEN())
        {
            if (productDict == null)
            {
                productDict = new Dictionary<string, string>();

                // sdktype 751 uses a different set of product strings from the other IsJP or IsEN
                // builds.
                if (SConfig.sdktype == 751)
                {
                    productDict["1300600002"] = "4062_0_1_150";
                    productDict["1300600003"] = "4062_0_2_300";
                    productDict["1300600004"] = "4062_0_3_750";
                    productDict["1300600005"] = "4062_0_4_1500";
                    productDict["1300600006"] = "4062_0_5_3000";
                    productDict["1300600007"] = "4062_0_6_6750"; 
                    productDict["603"] = "4062_1_7_750";
                }
                else
                {
                    productDict["1300600002"] = "4062_1_150";
                    productDict["1300600003"] = "4062_2_300";
                    productDict["1300600004"] = "4062_3_750";
                    productDict["1300600005"] = "4062_4_1500";
                    productDict["1300600006"] = "4062_5_3000";
                    productDict["1300600007"] = "4062_6_6750"; 
                    productDict["603"] = "4062_7_750";
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Coroutine that checks the WWW request once per frame until it is done.
    /// </summary>
    public IEnumerator ReadShopId()
    {
         WWW readIdWww = new WWW(AppConf.StreamingAssetPathForWWW + "lenoveShop.txt");
        while (!readIdWww.isDone)
        {
            yield return null;
        }

        // On a load error only the message is logged; shopIdDic and isFirst keep their earlier
        // values.
        if (!string.IsNullOrEmpty(readIdWww.error))
        {
            LUtil.Log(readIdWww.error);
        }
        else
        {
            string shopStr = readIdWww.text;
            if (shopStr != null)
            {
                shopIdDic = JsonMapper.ToObject(shopStr);
            }
            else
            {
                shopIdDic = new JsonData();
                shopIdDic.SetJsonType(JsonType.Array);
            }
            isFirst = false;
        }
    }

    string orderId;
    string billTitle;
    string productId;
    string productName;
    
    Dictionary<string, string> productDict;
    double productPrice;
    int goodsid;
    int waresId;
    public void OnGetOrderId(byte[] msgByte)
    {
    

        SoulProtocol.ShopOrderIdMsg msg = ProtobufNet.Deserialize<SoulProtocol.ShopOrderIdMsg>(msgByte);
        // A non-zero ret ends the flow silently, and no payment starts.
        if (msg.ret != 0)
            return;

        orderId = msg.orderId;
 

        // Per-order values are reset so that a later order of another item type or sdktype never
        // reuses the previous order's id, price, goodsid or waresId.
        productId = "";
        productPrice = 0;
        goodsid = 1;
		waresId = 1;
		
        // itemType 2 takes its id from the item table and -1 from the function table; any other
        // type keeps productId empty and the price at 0.
        if (shopItemIns.itemType==2)
        {
            ECsvItem eItem = LSingleton<MCsv>.Instance.Get<ECsvItem>(shopItemIns.itemId);
            productId = eItem.id.ToString();
            productPrice = shopItemIns.priceNum;
        }
        else if (shopItemIns.itemType==-1)
        {
          ECsvFunction eFunc=  LSingleton<MCsv>.Instance.Get<ECsvFunction>(shopItemIns.itemId);
          productId = eFunc.id.ToString();         
          productPrice = shopItemIns.priceNum;
        }
        billTitle = productName;
        if (SConfig.sdktype == 219)
        {
            // goodsIdDec must already be built and must contain itemId, or the lookup throws; the
            // same holds for goodsWaresidDic below.
            goodsid = goodsIdDec[shopItemIns.itemId];
        }

        if (SConfig.sdktype == 112)
        {
            waresId = goodsWaresidDic[shopItemIns.itemId];
        }

        LUtil.UseVariable(orderId);
        LUtil.UseVariable(billTitle);
        LUtil.UseVariable(productId);
        LUtil.UseVariable(productName);
        LUtil.UseVariable(productPrice);
        Debug.Log("productId: " + productId);
        Debug.Log("productName: " + productName);
        Debug.Log("billTitle: " + billTitle);
        Debug.Log("goodsid:" + goodsid.ToString());
        // sdktypes 213, 220, 230, 233 and 228 first go through a center-server call and do not
        // reach ReChargeFunc here; all other sdktypes pay at once.
        if (SConfig.sdktype == 213)
        {
            LUtil.Log("new orderId:" + orderId);
            LSingleton<CCenterServer>.Instance.GetOrderIdJinLi(orderId,"1",productPrice.ToString(),billTitle,productPrice.ToString());
        }
        else if(SConfig.sdktype == 220 || SConfig.sdktype == 230 || SConfig.sdktype == 233)
        {
            // The price is sent times ten as a float, so 6 becomes 60; the order details are also
            // cached in MOtherCache.
            LSingleton<CCenterServer>.Instance.GetTokenUrlTencent(productId,(float)productPrice * 10f, 1, productName,billTitle,"", orderId);
            MOtherCache.orderId = orderId;
            MOtherCache.price = productPrice.ToString();
            MOtherCache.diomand = shopItemIns.onceNum.ToString();
            MOtherCache.goodsName = productName;
            MOtherCache.goodsNum = 1.ToString();
        }
        else if (SConfig.sdktype == 228)
        {
            LUtil.Log("Require for vivo orderid and signature");
            LSingleton<CCenterServer>.Instance.GetOrderInfo(orderId, productPrice, productName, billTitle);
        }
        else
            ReChargeFunc();

    }


    /// <summary>
    /// Starts the SDK payment from the fields that OnGetOrderId set; time, billNo and signature
    /// default to empty. For sdktype 228, billNo replaces orderId, and 112 uses the short overload
    /// with waresId.
    /// </summary>
    public void ReChargeFunc(string time = "",string billNo = "",string signature = "")
    {
        if(SConfig.sdktype == 228)
            SdkFunc.Instance.ReCharge(billNo, billTitle, productId, productName, productPrice, 1, LSingleton<MRole>.Instance.eActor.id.ToString(), (int)LSingleton<MCenterServer>.Instance.GetCurServerInfo().merge_id,time,goodsid,signature);
        else if(SConfig.sdktype == 112)
            SdkFunc.Instance.ReCharge(orderId,productPrice,1,waresId);
        else if( SConfig.IsEN() || SConfig.IsJP())
            SdkFunc.Instance.ReCharge(orderId, billTitle, productDict[productId], productName, productPrice, 1, LSingleton<MRole>.Instance.eActor.id.ToString(), LSingleton<MCenterServer>.Instance.GetCurServerInfo().id, time,goodsid,signature);
        else
            SdkFunc.Instance.ReCharge(orderId, billTitle, productId, productName, productPrice, 1, LSingleton<MRole>.Instance.eActor.id.ToString(), (int)LSingleton<MCenterServer>.Instance.GetCurServerInfo().merge_id,time,goodsid,signature);

    }

    #endregion
}
