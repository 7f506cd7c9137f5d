/*
 * Row type for the "PataTarget" table, filled by MCsv.GetDict from headers.
 */
namespace MG_RPG.TABLE
{
    public class ECsvPataTarget : ECsvBase
    {
        public uint reward;
    }
}
