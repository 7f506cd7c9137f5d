/*
 * Row type for the "Pata" table, filled by MCsv.GetDict from matching headers.
 */
namespace MG_RPG.TABLE
{
    public class ECsvPata : ECsvBase
    {
        public uint reward;
        public int force;
    }
}
