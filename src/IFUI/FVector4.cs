/*
 * Holds a size (width, height) and an x,y offset, all as mutable floats.
 */
namespace IFUI
{
    public class FVector4
    {
        public float width;
        public float height;
        public float x;
        public float y;

        /// <summary>
        /// The size-only form chains to the full constructor with the offset at 0,0.
        /// </summary>
        public FVector4(float width, float height) : this(width, height, 0f, 0f)
        {
        }

        public FVector4(float width, float height, float x, float y)
        {
            this.width = width;
            this.height = height;
            this.x = x;
            this.y = y;
        }
    }
}
