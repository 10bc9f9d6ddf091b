/*
 * Builds a layer mask with one bit per listed layer; layers 0 and 3 give 9.
 */
namespace TopFinding
{
    public static class Layers
    {
        public static int onlyIncluding(params int[] layers)
        {
            int mask = 0;
            foreach (int layer in layers)
            {
                mask |= 1 << layer;
            }
            return mask;
        }
    }
}
