public class ECsvEquipment : ECsvBase
{
}
