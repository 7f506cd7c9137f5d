/*
 * Maps protocol types to integer keys and dispatches protobuf-net serialization by those keys.
 * GetKeyImpl looks a type up in knownTypes, and the model then hands that key to Serialize or
 * Deserialize. Each switch casts the object to the SoulProtocol type for that key and calls a
 * typed Write or Read overload. A key must name the same type in knownTypes and in both switches,
 * or the cast throws InvalidCastException. The three enum keys go through small _214, _221 and
 * _223 wrappers that supply a default value before reading a raw int32.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// When no existing value is supplied, Activator.CreateInstance produces the enum's default,
    /// which is the member with underlying value zero; that default is what Read starts from.
    /// </summary>
    internal static object _214(object value, ProtoBuf.ProtoReader reader) { return (value == null) ? Read((SoulProtocol.HeroSoulRaidActivateOrUpgradAltarResult.Error)Activator.CreateInstance(typeof(SoulProtocol.HeroSoulRaidActivateOrUpgradAltarResult.Error)), reader) : Read((SoulProtocol.HeroSoulRaidActivateOrUpgradAltarResult.Error)value, reader); }
	/// <summary>
	/// Same pattern as _214: a null value becomes the zero-valued enum before reading.
	/// </summary>
	internal static object _221(object value, ProtoBuf.ProtoReader reader) { return (value == null) ? Read((SoulProtocol.HeroSoulRaidDoRaidStart.Error)Activator.CreateInstance(typeof(SoulProtocol.HeroSoulRaidDoRaidStart.Error)), reader) : Read((SoulProtocol.HeroSoulRaidDoRaidStart.Error)value, reader); }
	/// <summary>
	/// Same null-to-default handling, here for a raid record's type.
	/// </summary>
	internal static object _223(object value, ProtoBuf.ProtoReader reader) { return (value == null) ? Read((SoulProtocol.HeroSoulRaidRecord.Type)Activator.CreateInstance(typeof(SoulProtocol.HeroSoulRaidRecord.Type)), reader) : Read((SoulProtocol.HeroSoulRaidRecord.Type)value, reader); }
    /// <summary>
    /// Maps each serializable type to the key used in the Serialize and Deserialize switches. For
    /// example, if it maps ShopGetMsg to 491, case 491 is the one that writes or reads that
    /// message.
    /// </summary>
    private static System.Collections.Generic.Dictionary<Type, int> knownTypes;

    /// <summary>
    /// protobuf-net asks the model for a type's key here before it serializes or deserializes a
    /// value of that type.
    /// </summary>
    protected override int GetKeyImpl(Type type)
    {
        int key;
        // Returns -1 when the type has no entry, which protobuf-net takes to mean the model does
        // not know that type.
        return knownTypes.TryGetValue(type, out key) ? key : -1;
    }

    /// <summary>
    /// Called with a key that GetKeyImpl returned. The value must already be an instance of the
    /// type that key names.
    /// </summary>
    protected override void Serialize(int key, object value, ProtoWriter dest)
    {
        // A key with no case here falls through the switch and writes nothing. The enum keys 214,
        // 221 and 223 only appear in Deserialize.
        switch (key)
        {
            case 58: Write((SoulProtocol.Chip)value, dest); break;
            case 95: Write((SoulProtocol.DoPracticeMsg)value, dest); break;
            case 96: Write((SoulProtocol.DoPracticeMsg.Item)value, dest); break;
            case 97: Write((SoulProtocol.DoPracticeReq)value, dest); break;
            case 98: Write((SoulProtocol.DressInfoMsg)value, dest); break;
            case 99: Write((SoulProtocol.DressInfoMsg.Dress)value, dest); break;
            case 100: Write((SoulProtocol.DressInfoReq)value, dest); break;
            case 101: Write((SoulProtocol.DropItemMsg)value, dest); break;
            case 102: Write((SoulProtocol.EnterGameMsg)value, dest); break;
            case 110: Write((SoulProtocol.ErrorMsg)value, dest); break;
            case 161: Write((SoulProtocol.GetItemInfo)value, dest); break;
            case 162: Write((SoulProtocol.GetItemMsg)value, dest); break;
            case 265: Write((SoulProtocol.NotifyMsg)value, dest); break;
            case 310: Write((SoulProtocol.PAvatar)value, dest); break;
            case 341: Write((SoulProtocol.PItem)value, dest); break;
            case 395: Write((SoulProtocol.PVector2)value, dest); break;
            // Case order has no effect, so 206 can come before 205 and a new key can go anywhere.
            // A key repeated in the same switch fails to compile.
            case 206: Write((SoulProtocol.HeartBeatReq)value, dest); break;
            case 205: Write((SoulProtocol.HeartBeatMsg)value, dest); break;
            case 19: Write((SoulProtocol.AuthReq)value, dest); break;
            case 17: Write((SoulProtocol.AuthMsg)value, dest); break;
            case 18: Write((SoulProtocol.AuthMsg.RoleList)value, dest); break;
            case 103: Write((SoulProtocol.EnterGameReq)value, dest); break;
            case 594: Write((SoulProtocol.UpEconomyMsg)value, dest); break;
            case 280: Write((SoulProtocol.PackageInfoMsg)value, dest); break;
            case 300: Write((SoulProtocol.PataInfoRsp)value, dest); break;
            case 302: Write((SoulProtocol.PataLevelMsg)value, dest); break;
            case 301: Write((SoulProtocol.PataLevelInfoMsg)value, dest); break;
            case 303: Write((SoulProtocol.PataRankListMsg)value, dest); break;
            case 304: Write((SoulProtocol.PataRankListMsg.SingleMsg)value, dest); break;
            case 305: Write((SoulProtocol.PataRankRewardMsg)value, dest); break;
            case 306: Write((SoulProtocol.PataReqPageRankMsg)value, dest); break;
            case 307: Write((SoulProtocol.PataTargetRewardMsg)value, dest); break;
            case 66: Write((SoulProtocol.CreateNameReq)value, dest); break;
            case 65: Write((SoulProtocol.CreateNameMsg)value, dest); break;
            case 439: Write((SoulProtocol.ReNameReq)value, dest); break;
            // Keys 489 to 495 and key 34 cover the shop and gold request and reply types that
            // CShop builds and reads. 492 is the nested item type carried in each ShopGetMsg list.
            case 493: Write((SoulProtocol.ShopGetReq)value, dest); break;
            case 491: Write((SoulProtocol.ShopGetMsg)value, dest); break;
            case 492: Write((SoulProtocol.ShopGetMsg.PShopItem)value, dest); break;
            case 490: Write((SoulProtocol.ShopBuyReq)value, dest); break;
            case 489: Write((SoulProtocol.ShopBuyMsg)value, dest); break;
            case 34: Write((SoulProtocol.BuyGoldMsg)value, dest); break;
            case 495: Write((SoulProtocol.ShopOrderIdReq)value, dest); break;
            case 494: Write((SoulProtocol.ShopOrderIdMsg)value, dest); break;
            case 477: Write((SoulProtocol.RspSigninInfo)value, dest); break;
            case 442: Write((SoulProtocol.ReqSignin)value, dest); break;
            case 440: Write((SoulProtocol.ReqCompensation)value, dest); break;
            case 618: Write((SoulProtocol.VipUpdateMsg)value, dest); break;
            case 619: Write((SoulProtocol.VipUpdateMsg.Reward)value, dest); break;
            case 186: Write((SoulProtocol.Guild_Operator_req)value, dest); break;
            case 184: Write((SoulProtocol.Guild_Mem_Operator_req)value, dest); break;
            case 185: Write((SoulProtocol.guild_member)value, dest); break;
            case 181: Write((SoulProtocol.Guild_Info_rsp)value, dest); break;
            case 183: Write((SoulProtocol.Guild_Mem_Info_rsp)value, dest); break;
            case 193: Write((SoulProtocol.Guild_Role_Info_rsp)value, dest); break;
            case 187: Write((SoulProtocol.guild_page_data)value, dest); break;
            case 189: Write((SoulProtocol.Guild_Page_Info_rsp)value, dest); break;
            case 472: Write((SoulProtocol.RoleSkillInfoReq)value, dest); break;
            case 449: Write((SoulProtocol.RoleActiveSkillInfo)value, dest); break;
            case 450: Write((SoulProtocol.RoleCellSkillInfo)value, dest); break;
            case 470: Write((SoulProtocol.RoleSkillEquip)value, dest); break;
            case 473: Write((SoulProtocol.RoleSkillInfoRsp)value, dest); break;
            case 474: Write((SoulProtocol.RoleSkillUpgradeReq)value, dest); break;
            case 475: Write((SoulProtocol.RoleSkillUpgradeRsp)value, dest); break;
            case 471: Write((SoulProtocol.RoleSkillEquipReq)value, dest); break;
            case 479: Write((SoulProtocol.RuneListReq)value, dest); break;
            case 478: Write((SoulProtocol.RuneListMsg)value, dest); break;
            case 622: Write((SoulProtocol.WingGetMsg)value, dest); break;
            case 625: Write((SoulProtocol.WingUpLevelReq)value, dest); break;
            case 624: Write((SoulProtocol.WingUpLevelMsg)value, dest); break;
            case 627: Write((SoulProtocol.WingUpStageReq)value, dest); break;
            case 626: Write((SoulProtocol.WingUpStageMsg)value, dest); break;
            case 623: Write((SoulProtocol.WingSelectReq)value, dest); break;
        }
    }

    /// <summary>
    /// value is an existing instance to read into, or null. The result replaces the caller's value,
    /// so a fresh object or an enum must be returned instead of changed in place.
    /// </summary>
    protected override object Deserialize(int key, object value, ProtoReader source)
    {
        // Reference-type cases pass value through a plain cast, where null stays null.
        switch (key)
        {
            case 58: return Read((SoulProtocol.Chip)value, source);
            case 95: return Read((SoulProtocol.DoPracticeMsg)value, source);
            case 96: return Read((SoulProtocol.DoPracticeMsg.Item)value, source);
            case 97: return Read((SoulProtocol.DoPracticeReq)value, source);
            case 98: return Read((SoulProtocol.DressInfoMsg)value, source);
            case 99: return Read((SoulProtocol.DressInfoMsg.Dress)value, source);
            case 100: return Read((SoulProtocol.DressInfoReq)value, source);
            case 101: return Read((SoulProtocol.DropItemMsg)value, source);
            case 102: return Read((SoulProtocol.EnterGameMsg)value, source);
            case 110: return Read((SoulProtocol.ErrorMsg)value, source);
            case 161: return Read((SoulProtocol.GetItemInfo)value, source);
            case 162: return Read((SoulProtocol.GetItemMsg)value, source);
            // Enum keys cannot cast value directly, because unboxing a null object to an enum type
            // throws NullReferenceException. These wrappers swap a null value for the enum's zero
            // value first.
            case 214: return _214(value, source);
            case 221: return _221(value, source);
            case 223: return _223(value, source);
            case 265: return Read((SoulProtocol.NotifyMsg)value, source);
            case 310: return Read((SoulProtocol.PAvatar)value, source);
            case 341: return Read((SoulProtocol.PItem)value, source);
            case 395: return Read((SoulProtocol.PVector2)value, source);
            case 206: return Read((SoulProtocol.HeartBeatReq)value, source);
            case 205: return Read((SoulProtocol.HeartBeatMsg)value, source);
            case 19: return Read((SoulProtocol.AuthReq)value, source);
            case 17: return Read((SoulProtocol.AuthMsg)value, source);
            case 18: return Read((SoulProtocol.AuthMsg.RoleList)value, source);
            case 103: return Read((SoulProtocol.EnterGameReq)value, source);
            case 594: return Read((SoulProtocol.UpEconomyMsg)value, source);
            case 280: return Read((SoulProtocol.PackageInfoMsg)value, source);
            case 300: return Read((SoulProtocol.PataInfoRsp)value, source);
            case 302: return Read((SoulProtocol.PataLevelMsg)value, source);
            case 301: return Read((SoulProtocol.PataLevelInfoMsg)value, source);
            case 303: return Read((SoulProtocol.PataRankListMsg)value, source);
            case 304: return Read((SoulProtocol.PataRankListMsg.SingleMsg)value, source);
            case 305: return Read((SoulProtocol.PataRankRewardMsg)value, source);
            case 306: return Read((SoulProtocol.PataReqPageRankMsg)value, source);
            case 307: return Read((SoulProtocol.PataTargetRewardMsg)value, source);
            case 66: return Read((SoulProtocol.CreateNameReq)value, source);
            case 65: return Read((SoulProtocol.CreateNameMsg)value, source);
            case 439: return Read((SoulProtocol.ReNameReq)value, source);
            case 493: return Read((SoulProtocol.ShopGetReq)value, source);
            case 491: return Read((SoulProtocol.ShopGetMsg)value, source);
            case 492: return Read((SoulProtocol.ShopGetMsg.PShopItem)value, source);
            case 490: return Read((SoulProtocol.ShopBuyReq)value, source);
            case 489: return Read((SoulProtocol.ShopBuyMsg)value, source);
            // Key 34 is the one BuyGoldMsg type used by both gold replies, the price query and the
            // purchase result.
            case 34: return Read((SoulProtocol.BuyGoldMsg)value, source);
            case 495: return Read((SoulProtocol.ShopOrderIdReq)value, source);
            case 494: return Read((SoulProtocol.ShopOrderIdMsg)value, source);
            case 477: return Read((SoulProtocol.RspSigninInfo)value, source);
            case 442: return Read((SoulProtocol.ReqSignin)value, source);
            case 440: return Read((SoulProtocol.ReqCompensation)value, source);
            case 618: return Read((SoulProtocol.VipUpdateMsg)value, source);
            case 619: return Read((SoulProtocol.VipUpdateMsg.Reward)value, source);
            case 186: return Read((SoulProtocol.Guild_Operator_req)value, source);
            case 184: return Read((SoulProtocol.Guild_Mem_Operator_req)value, source);
            case 185: return Read((SoulProtocol.guild_member)value, source);
            case 181: return Read((SoulProtocol.Guild_Info_rsp)value, source);
            case 183: return Read((SoulProtocol.Guild_Mem_Info_rsp)value, source);
            case 193: return Read((SoulProtocol.Guild_Role_Info_rsp)value, source);
            case 187: return Read((SoulProtocol.guild_page_data)value, source);
            case 189: return Read((SoulProtocol.Guild_Page_Info_rsp)value, source);
            case 472: return Read((SoulProtocol.RoleSkillInfoReq)value, source);
            case 449: return Read((SoulProtocol.RoleActiveSkillInfo)value, source);
            case 450: return Read((SoulProtocol.RoleCellSkillInfo)value, source);
            case 470: return Read((SoulProtocol.RoleSkillEquip)value, source);
            case 473: return Read((SoulProtocol.RoleSkillInfoRsp)value, source);
            case 474: return Read((SoulProtocol.RoleSkillUpgradeReq)value, source);
            case 475: return Read((SoulProtocol.RoleSkillUpgradeRsp)value, source);
            case 471: return Read((SoulProtocol.RoleSkillEquipReq)value, source);
            case 479: return Read((SoulProtocol.RuneListReq)value, source);
            case 478: return Read((SoulProtocol.RuneListMsg)value, source);
            case 622: return Read((SoulProtocol.WingGetMsg)value, source);
            case 625: return Read((SoulProtocol.WingUpLevelReq)value, source);
            case 624: return Read((SoulProtocol.WingUpLevelMsg)value, source);
            case 627: return Read((SoulProtocol.WingUpStageReq)value, source);
            case 626: return Read((SoulProtocol.WingUpStageMsg)value, source);
            case 623: return Read((SoulProtocol.WingSelectReq)value, source);
        }
        // An unknown key returns null instead of throwing, so a caller gets no object back for an
        // unregistered key.
        return null;
    }

    /// <summary>
    /// The value argument is never read. The result comes only from the next int32 in the stream.
    /// </summary>
    private static SoulProtocol.HeroSoulRaidActivateOrUpgradAltarResult.Error Read(SoulProtocol.HeroSoulRaidActivateOrUpgradAltarResult.Error value, ProtoReader reader)
    {
        // C# enum casts do not check that the number is declared, so a wire value of 7 becomes
        // (Error)7 even if Error has no member 7.
        return (SoulProtocol.HeroSoulRaidActivateOrUpgradAltarResult.Error)reader.ReadInt32();
    }

    private static SoulProtocol.HeroSoulRaidDoRaidStart.Error Read(SoulProtocol.HeroSoulRaidDoRaidStart.Error value, ProtoReader reader)
    {
        return (SoulProtocol.HeroSoulRaidDoRaidStart.Error)reader.ReadInt32();
    }

    /// <summary>
    /// Same raw int32 read as the two Error overloads, cast to the record's Type enum.
    /// </summary>
    private static SoulProtocol.HeroSoulRaidRecord.Type Read(SoulProtocol.HeroSoulRaidRecord.Type value, ProtoReader reader)
    {
        return (SoulProtocol.HeroSoulRaidRecord.Type)reader.ReadInt32();
    }
}
