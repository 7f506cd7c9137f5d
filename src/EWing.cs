/*
 * Snapshot of wing progress: stage, level, exp, display progress, times and days. One constructor
 * copies another EWing field by field. The other fills the same fields from a WingGetMsg, as CWing
 * does on every wing reply.
 */
using SoulProtocol;

public class EWing
{
    public uint stage;
    public uint level;
    public uint exp;
    public uint showPro;
    public uint times;
    public uint days;

    public EWing(EWing src)
    {
        stage = src.stage;
        level = src.level;
        exp = src.exp;
        showPro = src.showPro;
        times = src.times;
        days = src.days;
    }

    public EWing(WingGetMsg msg)
    {
        stage = msg.stage;
        level = msg.level;
        exp = msg.exp;
        showPro = msg.showPro;
        times = msg.times;
        days = msg.days;
    }
}
