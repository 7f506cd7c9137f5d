public class ECsvTalentLv : ECsvBase
{
}
