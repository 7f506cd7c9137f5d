/*
 * Holds a mutable x,y float pair; adding two returns a new instance and leaves both operands
 * unchanged.
 */
namespace IFUI
{
    public class FVector2
    {
        public float x;
        public float y;

        public FVector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static FVector2 operator +(FVector2 a, FVector2 b)
        {
            return new FVector2(a.x + b.x, a.y + b.y);
        }
    }
}
