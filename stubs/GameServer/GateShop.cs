// Stand-in for the game's shop, VIP, sign-in and billing services: shop lists per shop id, buys against the player's purse, gold buying, order ids (billing answers unpaid), VIP trial, monthly sign-in.
using System;
using System.Collections.Generic;
using System.Threading;
using LitJson;
using Soul;
using SoulProtocol;

namespace GameServer
{
    public partial class Gate
    {
        public const int TasteSeconds = 3;
        public const uint TasteLevel = 5;
        private const int BuyGoldMax = 10;

        public class ShopState
        {
            public readonly Dictionary<uint, int> Bought = new Dictionary<uint, int>();
            public int BuyGoldTimes;
            public int VipExp;
            public int VipTotal;
            public bool TasteUsed;
            public bool Tasting;
            public Timer TasteTimer;
            public int SigninMonth;
            public int SigninDay;
            public DateTime SigninDate;
        }

        public class Order
        {
            public uint PlayerId;
            public uint GoodsId;
            public float Price;
        }

        public readonly Dictionary<uint, ShopState> ShopStates = new Dictionary<uint, ShopState>();
        public readonly Dictionary<string, Order> Orders = new Dictionary<string, Order>();

        private void RegisterShop()
        {
            mHandlers[SMsgDefine.REQ_Shop_Get] = OnShopGet;
            mHandlers[SMsgDefine.REQ_Shop_Buy] = OnShopBuy;
            mHandlers[SMsgDefine.REQ_Shop_GetOrderId] = OnShopOrderId;
            mHandlers[SMsgDefine.REQ_Get_BuyGold] = (s, b) => s.Send(SMsgDefine.MSG_Get_BuyGold, BuyGold(s, false));
            mHandlers[SMsgDefine.REQ_BuyGold] = (s, b) => s.Send(SMsgDefine.MSG_BuyGold, BuyGold(s, true));
            mHandlers[SMsgDefine.REQ_VipInfo] = (s, b) => s.Send(SMsgDefine.MSG_VipUpdate, Vip(s.Account.Player));
            mHandlers[SMsgDefine.REQ_TasteVip] = OnTasteVip;
            mHandlers[SMsgDefine.MSG_SIGNIN_INFO_REQ] = (s, b) => s.Send(SMsgDefine.MSG_SIGNIN_INFO_RSP, Signin(s.Account.Player));
            mHandlers[SMsgDefine.MSG_SIGNIN_REQ] = OnSignin;
            mHandlers[SMsgDefine.MSG_SIGNIN_COMPENSATION_REQ] = OnCompensation;
        }

        public ShopState State(World.Player player)
        {
            ShopState state;
            if (!ShopStates.TryGetValue(player.Id, out state))
            {
                state = ShopStates[player.Id] = new ShopState();
            }
            return state;
        }

        private static ShopGetMsg.PShopItem Goods(uint id, uint index, int type, uint itemId, float price, uint priceType, int limit, int onceNum = 1, int onceEx = 0, float discount = 0, int vip = 0, int nextVip = 0, int nextLimit = 0, int resetDay = -1, uint tag = 0)
        {
            return new ShopGetMsg.PShopItem { id = id, index = index, itemType = type, itemId = itemId, priceNum = price, priceType = priceType, limit = limit, onceNum = onceNum, onceEx = onceEx, discount = discount, vip = vip, nextVip = nextVip, nextLimit = nextLimit, resetDay = resetDay, tag = tag };
        }

        public static List<ShopGetMsg.PShopItem> Catalogue()
        {
            return new List<ShopGetMsg.PShopItem>
            {
                Goods(101, 1, MShop.ItemType.FUNC, 603, 30, 0, -1, 1, 30, tag: 1),
                Goods(102, 2, MShop.ItemType.PRICE, 1300600002, 6, 0, 0, 60, 60),
                Goods(103, 3, MShop.ItemType.PRICE, 1300600003, 30, 0, 0, 300, 300),
                Goods(104, 4, MShop.ItemType.PRICE, 1300600004, 98, 0, 0, 980),
                Goods(301, 1, MShop.ItemType.AVATAR, 14001, 300, 1, 1),
                Goods(302, 2, MShop.ItemType.AVATAR, 14002, 400, 1, 1, discount: 0.5f),
                Goods(303, 3, MShop.ItemType.AVATAR, 14003, 20000, 0, 1),
                Goods(304, 4, MShop.ItemType.AVATAR, 14011, 1200, 1, 1, tag: 2),
                Goods(401, 1, MShop.ItemType.ITEM, 2001, 20, 1, -1, 5),
                Goods(402, 2, MShop.ItemType.ITEM, 2002, 5000, 0, 5, discount: 0.8f, nextVip: 3, nextLimit: 10, resetDay: 1),
                Goods(403, 3, MShop.ItemType.ITEM, 2003, 2000, 1, 3, nextVip: 5, nextLimit: 6),
                Goods(404, 4, MShop.ItemType.ITEM, 2004, 50, 1, 2, vip: 5, nextVip: 8, nextLimit: 4, resetDay: 7),
            };
        }

        public static uint SalePrice(ShopGetMsg.PShopItem item)
        {
            return item.discount == 0 || item.discount == 1 ? (uint)item.priceNum : Math.Max(1, (uint)(item.priceNum * item.discount));
        }

        private void OnShopGet(Session session, byte[] body)
        {
            uint shop = ProtobufNet.Deserialize<ShopGetReq>(body).shop_id;
            ShopState state = State(session.Account.Player);
            ShopGetMsg msg = new ShopGetMsg { shop_id = shop };
            foreach (ShopGetMsg.PShopItem item in Catalogue())
            {
                if (item.id / 100 == shop)
                {
                    int bought;
                    state.Bought.TryGetValue(item.id, out bought);
                    item.limit = item.limit < 0 ? item.limit : item.itemType == MShop.ItemType.PRICE ? bought : item.limit - bought;
                    msg.items.Add(item);
                }
            }
            session.Send(SMsgDefine.MSG_Shop_Get, msg);
        }

        private void OnShopBuy(Session session, byte[] body)
        {
            ShopBuyReq req = ProtobufNet.Deserialize<ShopBuyReq>(body);
            World.Player player = session.Account.Player;
            int ret = Buy(player, State(player), Catalogue().Find(g => g.id == req.id), (int)req.num);
            session.Send(SMsgDefine.MSG_Shop_Buy, new ShopBuyMsg { ret = ret });
            if (ret == 0)
            {
                SendEconomy(session);
                SendPackage(session);
            }
        }

        private static int Buy(World.Player player, ShopState state, ShopGetMsg.PShopItem item, int num)
        {
            if (item == null || item.itemType == MShop.ItemType.PRICE || item.itemType == MShop.ItemType.FUNC || num < 1)
            {
                return 4;
            }
            if (item.vip > player.Vip)
            {
                return 2;
            }
            int bought;
            state.Bought.TryGetValue(item.id, out bought);
            if (item.limit >= 0 && bought + num > item.limit)
            {
                return 3;
            }
            uint cost = SalePrice(item) * (uint)num;
            ref uint purse = ref (item.priceType == 0 ? ref player.Gold : ref player.Diamond);
            if (purse < cost)
            {
                return 1;
            }
            purse -= cost;
            state.Bought[item.id] = bought + num;
            int have;
            player.Items.TryGetValue(item.itemId, out have);
            player.Items[item.itemId] = have + item.onceNum * num;
            return 0;
        }

        private BuyGoldMsg BuyGold(Session session, bool buy)
        {
            World.Player player = session.Account.Player;
            ShopState state = State(player);
            BuyGoldMsg msg = new BuyGoldMsg { ret = 1, cost = (uint)(10 * (state.BuyGoldTimes + 1)), gold = 10000 + 100 * player.Level };
            if (buy)
            {
                if (state.BuyGoldTimes >= BuyGoldMax || player.Diamond < msg.cost)
                {
                    msg.ret = state.BuyGoldTimes >= BuyGoldMax ? 2 : 3;
                }
                else
                {
                    player.Diamond -= msg.cost;
                    player.Gold += msg.gold;
                    state.BuyGoldTimes++;
                    msg.cost += 10;
                    SendEconomy(session);
                }
            }
            msg.times = (uint)(BuyGoldMax - state.BuyGoldTimes);
            return msg;
        }

        private int mNextOrder = 1;

        private void OnShopOrderId(Session session, byte[] body)
        {
            ShopOrderIdReq req = ProtobufNet.Deserialize<ShopOrderIdReq>(body);
            World.Player player = session.Account.Player;
            ShopGetMsg.PShopItem item = Catalogue().Find(g => g.id == req.goodsId && (g.itemType == MShop.ItemType.PRICE || g.itemType == MShop.ItemType.FUNC));
            ShopOrderIdMsg msg = new ShopOrderIdMsg { ret = 1 };
            if (item != null && req.roleId == player.Id && req.goodsNum == 1)
            {
                msg.ret = 0;
                msg.orderId = "O" + player.Id + "-" + mNextOrder++;
                Orders[msg.orderId] = new Order { PlayerId = player.Id, GoodsId = item.id, Price = item.priceNum };
            }
            session.Send(SMsgDefine.MSG_Shop_GetOrderId, msg);
        }

        public JsonData Pay(World.Account account, string orderId, string price)
        {
            Order order;
            JsonData reply = new JsonData();
            reply["ret"] = -1;
            if (account == null || !Orders.TryGetValue(orderId, out order) || order.PlayerId != account.Player.Id || order.Price != double.Parse(price))
            {
                reply["msg"] = "Billing: no such order " + orderId;
            }
            else
            {
                reply["msg"] = "Billing: order " + orderId + " for " + price + " is unpaid";
            }
            return reply;
        }

        private VipUpdateMsg Vip(World.Player player)
        {
            ShopState state = State(player);
            return new VipUpdateMsg { vipLv = state.Tasting ? Math.Max(player.Vip, TasteLevel) : player.Vip, vipRealLv = player.Vip, exp = state.VipExp, total = state.VipTotal, canTaste = !state.TasteUsed };
        }

        private void OnTasteVip(Session session, byte[] body)
        {
            World.Player player = session.Account.Player;
            ShopState state = State(player);
            if (state.TasteUsed)
            {
                session.Send(SMsgDefine.MSG_Error, new ErrorMsg { errorStr = "The VIP trial has been used", errorNo = -20 });
                return;
            }
            state.TasteUsed = true;
            state.Tasting = true;
            session.Send(SMsgDefine.MSG_VipUpdate, Vip(player));
            state.TasteTimer = new Timer(_ =>
            {
                lock (mWorld)
                {
                    state.Tasting = false;
                    try { session.Send(SMsgDefine.MSG_TasteVipEnd, Vip(player)); }
                    catch (Exception) { }
                }
            }, null, TasteSeconds * 1000, Timeout.Infinite);
        }

        private RspSigninInfo Signin(World.Player player)
        {
            ShopState state = State(player);
            DateTime now = DateTime.Now;
            if (state.SigninMonth != now.Year * 12 + now.Month)
            {
                state.SigninMonth = now.Year * 12 + now.Month;
                state.SigninDay = 0;
            }
            bool got = state.SigninDate == now.Date;
            return new RspSigninInfo { cycle = now.Month, day = state.SigninDay, next_refresh = (int)(now.Date.AddDays(1) - now).TotalSeconds, is_show = !got, is_got = got, compensation_day = Math.Max(0, now.Day - 1 - state.SigninDay + (got ? 1 : 0)) };
        }

        private void OnSignin(Session session, byte[] body)
        {
            World.Player player = session.Account.Player;
            RspSigninInfo info = Signin(player);
            if (ProtobufNet.Deserialize<ReqSignin>(body).day != info.day + 1 || info.is_got)
            {
                session.Send(SMsgDefine.MSG_Error, new ErrorMsg { errorStr = "Sign-in refused: only the next day, once a day", errorNo = -21 });
                return;
            }
            ShopState state = State(player);
            state.SigninDay++;
            state.SigninDate = DateTime.Now.Date;
            session.Send(SMsgDefine.MSG_SIGNIN_INFO_RSP, Signin(player));
        }

        private void OnCompensation(Session session, byte[] body)
        {
            World.Player player = session.Account.Player;
            int days = ProtobufNet.Deserialize<ReqCompensation>(body).type;
            if (days < 1 || days > Signin(player).compensation_day)
            {
                session.Send(SMsgDefine.MSG_Error, new ErrorMsg { errorStr = "Nothing to make up", errorNo = -22 });
                return;
            }
            State(player).SigninDay += days;
            session.Send(SMsgDefine.MSG_SIGNIN_INFO_RSP, Signin(player));
        }
    }
}
