/*
 * Declares a long set of public classes in SoulProtocol, a few with nested classes or nested enums
 * that have no members. None of them has fields, properties, methods, attributes or a base type
 * other than object. Unlike the message classes in the other files, they carry no ProtoContract or
 * ProtoMember attributes and do not implement IExtensible, so they hold no data and keep no
 * extension storage. Each gets the compiler's public parameterless constructor and object's
 * reference equality, so two new instances never compare equal.
 */
namespace SoulProtocol
{
    /// <summary>
    /// The declarations are kept in case-insensitive alphabetical order, which compilation ignores.
    /// Keeping that order makes a duplicate name easy to spot, and since none of these classes is
    /// partial, a second declaration of the same name would not compile.
    /// </summary>
    public class ActivityStateMsg { }
    public class ActivityStateReq { }
    public class ActReq { }
    public class ActTmpOneMsg { }
    public class ActTmpOneReq { }
    public class AddBuffReq { }
    public class ADMsg { }
    /// <summary>
    /// The nested Hole is the type AdvanceMsg.Hole. EraseMsg, InlayMsg, Item, StarupMsg,
    /// StoneUpgradeMsg, RoleDetailMsg.Item and RoleInfoMsg.Item each declare their own Hole. These
    /// are unrelated types, so outside code must qualify which one it means and cannot assign one
    /// to another.
    /// </summary>
    public class AdvanceMsg { public class Hole { } }
    public class AdvanceReq { }
    public class AdvertiseMsg { }
    public class AnswerChallengeMsg { }
    public class AnswerChallengeReq { }
    public class AskChallengeMsg { }
    public class AskChallengeReq { }
    public class AttentionRateMsg { }
    public class AttentionRateReq { }
    /// <summary>
    /// BlackListMsg.Black is a nested class, so outside BlackListMsg it must be written with the
    /// outer name in front.
    /// </summary>
    public class BlackListMsg { public class Black { } }
    public class BlackListReq { }
    public class BlinkMsg { }
    public class BlinkReq { }
    public class Buff_Add_rsp { }
    public class Buff_CD_rsp { }
    public class Buff_Del_rsp { }
    public class BuyEliteMsg { }
    public class BuyEliteReq { }
    public class BuyEpMsg { }
    public class BuyEpReq { }
    public class BuyFightCountMsg { }
    public class BuyFightCountReq { }
    public class CalcBuffReq { }
    public class CalcHurtReq { }
    /// <summary>
    /// Four nested classes are reached as CalcReportReq.Act, CalcReportReq.Buff, CalcReportReq.Hurt
    /// and CalcReportReq.Skill. Inside CalcReportReq the short names resolve to these nested types
    /// before any namespace-level type with the same name.
    /// </summary>
    public class CalcReportReq { public class Act { } public class Buff { } public class Hurt { } public class Skill { } }
    public class CallMonsterEnterMsg { }
    public class CallMonsterEnterReq { }
    public class CallMonsterIdsMsg { }
    public class ChallengeMsg { }
    public class ChallengeReq { }
    public class ChapterExchangeReq { }
    public class ChapterSoulRsp { }
    /// <summary>
    /// ChartsInfoMsg.Info is one of four nested classes named Info, along with
    /// ExchangeInfoMsg.Info, PointInfoMsg.Info and PSkill.Info. Each is a separate type.
    /// </summary>
    public class ChartsInfoMsg { public class Info { } }
    public class ChartsInfoReq { }
    public class ChatFlyReq { }
    public class ChatFlyRsp { }
    public class ChatPrivateReq { }
    public class ChatSearchReq { }
    public class ChatWorldReq { }
    public class ChatWorldRsp { }
    public class ChipChooseMsg { }
    public class ChipChooseReq { }
    public class CityArrived { }
    public class ClickItemMsg { }
    public class ClickItemReq { }
    public class Command { }
    public class CreateRoleReq { }
    public class CreditUpdate { }
    public class DailyDiscountBoxMsg { }
    public class DailyDiscountBoxReq { }
    /// <summary>
    /// The nested name is lowercase item, which C# treats as distinct from Item.
    /// StoneSaleInfoMsg.item is a different type again, and neither is related to the
    /// namespace-level Item class.
    /// </summary>
    public class DailyDiscountInfoMsg { public class item { } }
    public class DailyDiscountInfoReq { }
    /// <summary>
    /// DailyInfoMsg.Task, DailyNotifyMsg.Task and DailyUpdateMsg.Task are three unrelated types
    /// despite the shared name. A value of one cannot be passed where another is expected, because
    /// no conversion between them is declared.
    /// </summary>
    public class DailyInfoMsg { public class Task { } }
    public class DailyInfoReq { }
    public class DailyNotifyMsg { public class Task { } }
    public class DailyRewardMsg { public class Reward { } }
    public class DailyRewardReq { }
    public class DailyTaskInfoMsg { }
    public class DailyTaskInfoReq { }
    /// <summary>
    /// C# names are case-sensitive, so DailyTaskITem must be referenced with exactly this casing.
    /// </summary>
    public class DailyTaskITem { }
    public class DailyTaskItemMsg { }
    public class DailyTaskItemReq { }
    public class DailyTaskReturnMsg { }
    public class DailyTaskTreasureMsg { }
    public class DailyUpdateMsg { public class Task { } }
    public class DelBuffReq { }
    public class DeleteRoleReq { }
    public class DieMsg { }
    public class DoneGuideReq { }
    public class EnterSceneReq { }
    public class EnterSightMsg { }
    public class EnterStageReq { }
    public class EraseMsg { public class Hole { } }
    public class EraseReq { }
    public class EventRsp { }
    public class ExchangeInfoMsg { public class Info { } }
    public class ExchangeInfoReq { }
    public class ExchangeMsg { }
    public class ExchangeReq { }
    public class ExpExchangeMsg { }
    public class ExpExchangeNotifyMsg { }
    public class ExpExchangeReq { }
    public class FashionBuyMsg { }
    public class FashionBuyReq { }
    /// <summary>
    /// FashionInfoMsg nests two classes, FashionInfoMsg.Pacakge and FashionInfoMsg.Puton, and both
    /// are as empty as their outer class.
    /// </summary>
    public class FashionInfoMsg { public class Pacakge { } public class Puton { } }
    public class FashionInfoReq { }
    /// <summary>
    /// FashionPutonMsg.Item, FetchRewardMsg.Item, PutonSuitMsg.Item, ResultMsg.Item,
    /// SoulMarketInfoMsg.Item, UseItemBoxMsg.Item and UseItemMsg.Item each hide the namespace-level
    /// Item inside their outer class. Code inside those classes must write SoulProtocol.Item to
    /// reach the namespace-level one.
    /// </summary>
    public class FashionPutonMsg { public class Item { } }
    public class FashionPutonReq { }
    public class FashionResetMsg { }
    public class FashionResetReq { }
    public class FashionRotateMsg { }
    public class FashionRotateReq { }
    public class FetchCreditMsg { }
    public class FetchCreditReq { }
    public class FetchRewardMsg { public class Item { } }
    public class FetchRewardReq { }
    public class FightLogMsg { public class Log { } }
    public class FightLogReq { }
    public class FightRoadMsg { }
    public class FightStartMsg { }
    public class FlashSaleMsg { }
    public class FlashSaleReq { }
    public class FlashSaleTimeMsg { }
    public class FlashSaleTimeReq { }
    public class ForgeMsg { }
    public class ForgeReq { }
    public class FriendListMsg { public class Friend { } }
    public class FriendListReq { }
    public class FriendNotifyMsg { }
    public class FuncOpenMsg { }
    public class FuncOpenReq { }
    public class FuncTipMsg { }
    public class GetActRewardReq { }
    public class GetFameHallPersonReq { }
    public class GetFameHallSelfReq { }
    public class GetGroupBoxMsg { }
    public class GetGroupBoxReq { }
    /// <summary>
    /// GlobalLogUpdate.GlobalLog and QualifyingMsg.GlobalLog share a simple name but are distinct,
    /// unrelated classes.
    /// </summary>
    public class GlobalLogUpdate { public class GlobalLog { } }
    public class GoddessGiftReq { }
    public class GoddessGiftRsp { }
    public class GoddessInfoRsp { }
    public class GoddessMLRsp { }
    public class GoddessMsg { }
    public class GoddessSingleMsg { }
    public class GoddessSureGiftRsp { }
    public class GroupActInfoMsg { }
    public class GroupActInfoReq { }
    /// <summary>
    /// guild_alloc_item, guild_alloc_record, guild_task_data and the mixed-case Guild_ names all
    /// live in one namespace. Because C# is case-sensitive, a lowercase name and a capitalized name
    /// that otherwise match would be two different types.
    /// </summary>
    public class guild_alloc_item { }
    public class guild_alloc_record { }
    public class Guild_Build_Data_rsp { }
    public class Guild_Build_Info_rsp { }
    public class Guild_Build_Operator_req { }
    public class Guild_Data_rsp { }
    public class Guild_Error_rsp { }
    public class Guild_Mem_Data_rsp { }
    /// <summary>
    /// Guild_Page_Data_rsp and Guild_Role_rsp here are distinct from the ProtoContract classes
    /// Guild_Page_Info_rsp and Guild_Role_Info_rsp, which are declared with fields in their own
    /// files.
    /// </summary>
    public class Guild_Page_Data_rsp { }
    public class Guild_Record_Data { }
    public class Guild_Record_Data_rsp { }
    public class Guild_ReName { }
    public class Guild_Role_rsp { }
    public class guild_task_data { }
    /// <summary>
    /// GWBestGuildInfoRsp.MemInfo and GWRankInfoRsp.GWRankInfo are nested types. A nested class may
    /// reuse part of its outer class's name, as GWRankInfo does, but C# forbids it from using the
    /// exact same name.
    /// </summary>
    public class GWBestGuildInfoRsp { public class MemInfo { } }
    public class GWInfoRsp { }
    public class GWRankInfoRsp { public class GWRankInfo { } }
    public class GWRankListReq { }
    public class GWSNotifySelfMemInfoMsg { }
    public class GWStageInfoMsg { }
    public class GWStageMemInfo { }
    public class HeroSoulAltarAbsorb { }
    public class HeroSoulAltarAllState { }
    public class HeroSoulAltarRank { }
    public class HeroSoulAltarRankRecord { }
    public class HeroSoulAltarRankRequest { }
    public class HeroSoulAltarState { }
    /// <summary>
    /// Error is an enum with no named members. Its underlying type is int, default(Error) is 0, any
    /// int can be cast to it, and Enum.IsDefined returns false for every value.
    /// </summary>
    public class HeroSoulRaidActivateOrUpgradAltarResult { public enum Error { } }
    public class HeroSoulRaidActivateOrUpgradeAltar { }
    public class HeroSoulRaidAddConcern { }
    public class HeroSoulRaidDoRaid { }
    public class HeroSoulRaidDoRaidConfirm { }
    public class HeroSoulRaidDoRaidConfirmReply { }
    /// <summary>
    /// HeroSoulRaidDoRaidStart.Error is another Error enum with no members and is a different type
    /// from the one above. Turning a value of one into the other needs an explicit cast through
    /// int.
    /// </summary>
    public class HeroSoulRaidDoRaidStart { public enum Error { } }
    /// <summary>
    /// HeroSoulRaidRecord.Type is also an enum with no members. Inside this class the simple name
    /// Type means this enum, so System.Type would need its full name there.
    /// </summary>
    public class HeroSoulRaidRecord { public enum Type { } }
    public class HeroSoulRaidRecordList { }
    public class HeroSoulRaidSoul { }
    public class HitTimeMsg { }
    public class HitTimeReq { }
    public class HurtInfosMsg { }
    public class InitEnterMsg { }
    public class InitReportMsg { public class Enemy { } }
    public class InlayMsg { public class Hole { } }
    public class InlayReq { }
    /// <summary>
    /// This is the namespace-level Item, with its nested Item.Hole. Inside any class that declares
    /// its own nested Item, the simple name Item resolves to that nested class instead of this one.
    /// </summary>
    public class Item { public class Hole { } }
    public class ItemToExpMsg { }
    public class ItemToExpReq { }
    public class JoinBlacklistMsg { }
    public class JoinBlacklistReq { }
    public class JoinFriendMsg { }
    public class JoinFriendReq { }
    public class JoinMeMsg { }
    public class KeyMsg { }
    /// <summary>
    /// Mail, MailItem, MailMoney, MailPlayer and the Mail request and response classes are not
    /// related to each other by inheritance; each derives only from object.
    /// </summary>
    public class Mail { }
    public class MailDeleteReq { }
    public class MailGetListRsp { }
    public class MailGetReq { }
    public class MailInfoRsp { }
    public class MailItem { }
    public class MailMoney { }
    public class MailOpenReq { }
    public class MailPlayer { }
    public class MoonCakeExchangeReq { }
    public class MoonCakeInfoMsg { }
    public class MoonCakeInfoReq { }
    public class MoveMsg { }
    public class MoveReq { }
    public class NationalInfoMsg { }
    public class NationalInfoReq { }
    public class NearbyListMsg { public class Role { } }
    public class NearbyListReq { }
    public class NotifyFameHallMsg { }
    public class NotifyUpdateMsg { }
    public class OnActGetRewardMsg { }
    public class OnActInitMsg { }
    public class OnFameHallPersonMsg { }
    public class OnFameHallSelfMsg { }
    public class OnGetRankinfo { }
    public class OnSummonActorRsp { }
    public class OnWorshipFameHallMsg { }
    public class OpenFunction { }
    public class OpenTasteVipMsg { }
    public class OpenTasteVipReq { }
    public class OutSightMsg { }
    /// <summary>
    /// PackageInfoReq is declared here with no members, while PackageInfoMsg is a ProtoContract
    /// with a repeated PItem list in its own file. Adding a second PackageInfoMsg here would not
    /// compile.
    /// </summary>
    public class PackageAddMsg { }
    public class PackageDelMsg { }
    public class PackageInfoReq { }
    public class PackageMoveReq { }
    public class PackageRemoveReq { }
    public class PackageSizeMsg { }
    public class PackageUpdateMsg { }
    public class PAct { }
    public class PActOne { }
    public class PActorAttr { }
    public class PActorInfo { }
    public class PartnerExpUpdate { }
    /// <summary>
    /// PartnerInfoMsg nests Model, Soul and Weapon. PartnerInfoMsg.Weapon and WeaponUpdate.Weapon
    /// are separate types, as are the nested Soul classes in SoulInfoMsg, SoulReelMsg and
    /// SoulStageInfoMsg.
    /// </summary>
    public class PartnerInfoMsg { public class Model { } public class Soul { } public class Weapon { } }
    public class PartnerInfoReq { }
    public class PartnerModelChangeMsg { }
    public class PartnerModelChangeReq { }
    public class PartnerModelInfoMsg { }
    public class PartnerTokenUpdate { }
    public class PauseMsg { }
    public class PauseReq { }
    public class PDynActInfo { }
    public class PDynActLogin { }
    public class PDynActRef { }
    public class PDynActStateRef { }
    public class PDynActStateReq { }
    public class PExploreCDDone { }
    public class PExploreItem { }
    public class PExploreMessage { }
    public class PExploreOnInit { }
    public class PExploreReqExplore { }
    public class PExploreReward { }
    public class PFameHallPerson { }
    public class PHuntdevilCard { }
    public class PHuntdevilClose { }
    public class PHuntdevilInit { }
    public class PHuntdevilOnCards { }
    public class PHuntdevilOnInit { }
    public class PHuntdevilOnRefresh { }
    public class PHuntdevilOnState { }
    public class PHuntdevilOpenCard { }
    public class PHunterBossActor { }
    public class PHunterBossEndMsg { }
    public class PHunterBossInitInfo { }
    public class PHunterBossInitMsg { }
    public class PHunterBossOtherMsg { }
    public class PHunterBossTenMsg { }
    public class PHunterHitReq { }
    public class PHurtInfo { }
    public class PickItemMsg { }
    public class PickItemReq { }
    public class PlayerbackReportReq { }
    public class PlayerExitMsg { }
    public class PointInfoMsg { public class Info { } }
    public class PointInfoReq { }
    public class PointMainMsg { }
    public class POnInit { }
    public class POnIviteMember { }
    public class POnNearbyPlayers { }
    public class POnRefTeam { }
    public class POnState { }
    public class POnTeamFighterIn { }
    public class POnTeamFighterLevel { }
    public class POnTeamStart { }
    public class POnTeamWaitTime { }
    public class PPurgatoryOnInit { }
    public class PPurgatoryOnState { }
    public class PPurgatoryReqEnter { }
    public class PPurgatoryReqInit { }
    public class PracticeInfoMsg { }
    public class PracticeInfoReq { }
    public class PReport { }
    public class PReqClose { }
    public class PReqCreateTeam { }
    public class PReqEnterStage { }
    public class PReqEnterTeam { }
    public class PReqExitTeam { }
    public class PReqInviteMember { }
    public class PReqNearbyPlayers { }
    public class PReqRemoveMember { }
    public class ProductMsg { }
    public class ProductReq { }
    public class PSection { }
    public class PSkill { public class Info { } }
    public class PStageInfo { }
    public class PTask { }
    public class PTaskPro { }
    public class PTeamIndex { }
    public class PTeamInfo { }
    public class PTeamMember { }
    public class PTeamReqInit { }
    public class PTrackInsStar { }
    public class PTrackItemMsg { }
    public class PTrackItemReq { }
    public class PTypeCount { }
    public class PushMsg { public class PushSingleMsg { } }
    public class PutOnSoulMsg { }
    public class PutOnSoulReq { }
    public class PutonSuitMsg { public class Item { } }
    public class PutonSuitReq { }
    /// <summary>
    /// PVector3 has no members, unlike PVector2, which carries x and y as required fixed-size
    /// floats. Nothing here gives PVector3 any coordinate fields, so an instance carries no values.
    /// </summary>
    public class PVector3 { }
    public class PWarFameBeforeReq { }
    public class PWarFameBeforeRsp { public class LastTitle { } }
    public class PWarFameCourseReq { }
    /// <summary>
    /// PWarFameBeforeRsp.LastTitle and PWarFameCourseRsp.Role are nested classes.
    /// PWarFameCourseRsp.Role is also unrelated to NearbyListMsg.Role.
    /// </summary>
    public class PWarFameCourseRsp { public class Role { } }
    public class PWarFameDayReq { }
    public class PWarFameDayRsp { }
    public class PWarFameFightDoneRsp { }
    public class PWarFameFightTeam { }
    public class PWarFameGuessInfoReq { }
    public class PWarFameGuessInfoRsp { }
    public class PWarFameGuessReq { }
    public class PWarFameReportRsq { }
    public class PWarFameReqortReq { }
    public class PWarFameRewardListRsq { public class PReward { } }
    public class PWarFameRewardReq { }
    /// <summary>
    /// PWarFameRole.Partner, QualifyingMsg.Partner and UpdateChallengeMsg.Partner are three
    /// unrelated nested classes. None of them is related to RoleInfoMsg.Partner or
    /// RoleDetailMsg.Partner.
    /// </summary>
    public class PWarFameRole { public class Partner { } }
    public class PWarFameTipsRsp { }
    public class PWarFameToEnterRsp { }
    public class PWarFameTopThreeRsp { }
    public class PWarFameWaitRsp { }
    /// <summary>
    /// QualifyingMsg nests Challenger, GlobalLog and Partner, and UpdateChallengeMsg nests its own
    /// Challenger and Partner. None of these share a base type other than object.
    /// </summary>
    public class QualifyingMsg { public class Challenger { } public class GlobalLog { } public class Partner { } }
    public class QualifyingReq { }
    public class ReConnectReq { }
    public class ReelMaskMsg { }
    public class ReelTicketUpdate { }
    public class RefineMsg { }
    public class RefineReq { }
    public class RefreshCombatMsg { }
    public class RefreshListReq { }
    public class ReliveMsg { }
    public class ReliveReq { }
    public class RemoveBlacklistMsg { }
    public class RemoveBlacklistReq { }
    public class RemoveFriendMsg { }
    public class RemoveFriendReq { }
    public class ReqSetTip { }
    public class ResetColdDownMsg { }
    public class ResetColdDownReq { }
    public class ResetLocationMsg { }
    public class ResetPosMsg { }
    public class ResultMsg { public class Item { } }
    /// <summary>
    /// RoleDetailMsg and RoleInfoMsg declare identical nested trees: Item with Item.Hole, Partner
    /// with Equipment and Souls, plus StageReward. Matching shapes give no compatibility, so
    /// RoleDetailMsg.Item.Hole, RoleInfoMsg.Item.Hole and the namespace-level Item.Hole are three
    /// separate types. Likewise, RoleDetailMsg.StageReward is not the namespace-level StageReward.
    /// </summary>
    public class RoleDetailMsg { public class Item { public class Hole { } } public class Partner { public class Equipment { } public class Souls { } } public class StageReward { } }
    public class RoleDetailReq { }
    public class RoleExSkillInfo { }
    /// <summary>
    /// Inside RoleInfoMsg the simple names Item and StageReward resolve to its own nested classes.
    /// The namespace-level Item and StageReward must therefore be qualified with SoulProtocol
    /// there.
    /// </summary>
    public class RoleInfoMsg { public class Item { public class Hole { } } public class Partner { public class Equipment { } public class Souls { } } public class StageReward { } }
    public class RoleInfoReq { }
    public class RoleLevelUpMsg { }
    public class RoleRankInfo { }
    public class RoundOverMsg { }
    public class SaveFameHallSelfReq { }
    public class ScoreUpdate { }
    public class SearchRoleMsg { }
    public class SearchRoleReq { }
    public class SectionInfoMsg { }
    public class SectionRewardMsg { }
    public class SectionRewardReq { }
    public class SellItemMsg { }
    public class SellItemReq { }
    public class SoulAdd { }
    public class SoulAdvanceMsg { }
    public class SoulAdvanceReq { }
    public class SoulCombineMsg { public class Combines { } }
    public class SoulCombineReq { }
    public class SoulCombineUpdate { }
    public class SoulDel { }
    public class SoulInfoMsg { public class Soul { } }
    public class SoulInfoReq { }
    public class SoulMarketExchangeMsg { }
    public class SoulMarketExchangeReq { }
    public class SoulMarketInfoMsg { public class Item { } }
    public class SoulMarketInfoReq { }
    public class SoulMergeMsg { }
    public class SoulMergeReq { }
    public class SoulRankInfo { }
    public class SoulRecordAdd { }
    public class SoulRecordMsg { }
    public class SoulRecordReq { }
    public class SoulReelMsg { public class Soul { } }
    public class SoulReelReq { }
    public class SoulStageExchangeMsg { }
    public class SoulStageExchangeReq { }
    public class SoulStageFightNextMsg { }
    public class SoulStageFightNextReq { }
    public class SoulStageFightReq { }
    /// <summary>
    /// SoulStageInfoMsg nests Fighter, On, Soul and Stage. SoulStagePutOnMsg.On and
    /// SoulStageTakeDownMsg.On are two more On classes, and each is unrelated to the others.
    /// </summary>
    public class SoulStageInfoMsg { public class Fighter { } public class On { } public class Soul { } public class Stage { } }
    public class SoulStageInfoReq { }
    public class SoulStagePutOnMsg { public class On { } }
    public class SoulStagePutOnReq { }
    public class SoulStageResetMsg { }
    public class SoulStageResetReq { }
    public class SoulStageTakeDownMsg { public class On { } }
    public class SoulStageTakeDownReq { }
    public class SoulUpdate { }
    public class SpawnMonsterReq { }
    public class SpeakerReq { }
    public class SpeakerRsp { }
    public class SpeakerVoiceReq { }
    public class SpeakerVoiceRsp { }
    public class StageInfoMsg { }
    public class StageInfoReq { }
    /// <summary>
    /// StageReward is a namespace-level class, distinct both from StageRewardRsp and from the
    /// nested StageReward classes in RoleDetailMsg and RoleInfoMsg.
    /// </summary>
    public class StageReward { }
    public class StageRewardRsp { }
    public class StarupMsg { public class Hole { } }
    public class StarupReq { }
    public class StoneSaleBoxMsg { }
    public class StoneSaleBoxReq { }
    public class StoneSaleInfoMsg { public class item { } }
    public class StoneSaleInfoReq { }
    public class StoneUpgradeMsg { public class Hole { } }
    public class StoneUpgradeReq { }
    public class SummonActorReq { }
    public class SyncNetDelayMsg { }
    public class SyncNetDelayReq { }
    public class SynTaskProgress { }
    public class TakeDownSoulMsg { }
    public class TakeDownSoulReq { }
    public class TalkListMsg { }
    public class TalkSingleMsg { }
    public class TargetUpdateMsg { }
    public class TaskAcceptMsg { }
    public class TaskDoneMsg { }
    public class TaskFailMsg { }
    public class TaskMsg { }
    public class TaskReq { }
    public class TasteVipMsg { }
    public class TasteVipReq { }
    public class TasteVipUpdate { }
    /// <summary>
    /// Tip, TipListRsp and TipRsp are unrelated classes, and nothing here makes TipListRsp hold any
    /// Tip values.
    /// </summary>
    public class Tip { }
    public class TipListRsp { }
    public class TipRsp { }
    public class TrainExpMsg { }
    public class TrainExpReq { }
    public class TrainInfoMsg { }
    public class TrainInfoReq { }
    public class TransferSceneMsg { }
    public class TransferSceneReq { }
    public class UpdateChallengeMsg { public class Challenger { } public class Partner { } }
    public class UpdateLevelMsg { }
    public class UpdateModelMsg { }
    public class UpdateSuitMsg { }
    public class UpdateTaskProgress { }
    public class UseItemBoxMsg { public class Item { } }
    public class UseItemBoxReq { }
    public class UseItemMsg { public class Item { } }
    public class UseItemReq { }
    public class UseSkillDeformMsg { }
    public class UseSkillDeformReq { }
    public class UseSkillMsg { }
    public class UseSkillReq { }
    public class VenusLoveInfoMsg { }
    public class VenusLoveInfoReq { }
    public class VenusLoveMsg { }
    public class VenusLoveReq { }
    public class VipBadgeActiveMsg { }
    public class VipBadgeActiveReq { }
    /// <summary>
    /// VipBadgeInfoMsg.VipBadge and VipPrilUpdateMsg.Pril are nested classes. Like every nested
    /// class here, they have no members and no link to their outer class beyond scope.
    /// </summary>
    public class VipBadgeInfoMsg { public class VipBadge { } }
    public class VipBadgeInfoReq { }
    public class VipBadgeLvUdateMsg { }
    public class VipInfoReq { }
    public class VipPrilUpdateMsg { public class Pril { } }
    public class WeaponUpdate { public class Weapon { } }
    public class WorldMsg { }
    /// <summary>
    /// WorshipFameHallReq ends the list. Any name added to this namespace must not clash with one
    /// here or with the ProtoContract classes in the other files.
    /// </summary>
    public class WorshipFameHallReq { }
}
