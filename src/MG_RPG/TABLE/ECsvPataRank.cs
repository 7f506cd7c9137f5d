/*
 * Row type for the "PataRank" table, filled by MCsv.GetDict from headers.
 */
namespace MG_RPG.TABLE
{
    public class ECsvPataRank : ECsvBase
    {
        public uint reward;
    }
}
