/// <summary>
/// Equipment table row with no fields beyond the base id.
/// </summary>
public class ECsvEquipment : ECsvBase
{
}
