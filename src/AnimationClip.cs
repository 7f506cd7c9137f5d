/// <summary>
/// Names three UI types with fixed numeric values 5, 6 and 7.
/// </summary>
public enum AnimationClip
{
    UITypePopup = 5,
    UITypeRoleSelect = 6,
    UITypeSmall = 7,
}
