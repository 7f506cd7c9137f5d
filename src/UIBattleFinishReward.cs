/*
 * Window singleton with no members of its own; everything it does comes from its UISingleton base.
 */
using IFUI;

public class UIBattleFinishReward : UISingleton<UIBattleFinishReward>
{
}
