/*
 * Declares UICreateRole, which adds nothing to its UISingleton<UICreateRole> base.
 */
using IFUI;

public class UICreateRole : UISingleton<UICreateRole>
{
}
