/*
 * Holds the data-space x and y bounds that a plotted graph maps onto. XSpan and YSpan are max
 * minus min, and they are negative when the bounds are reversed.
 */
namespace Welronia.Apps.BTgl.Helpers
{
    public struct AreaLimits
    {
        public double XMin;
        public double XMax;
        public double YMin;
        public double YMax;

        public AreaLimits(double minX, double maxX, double minY, double maxY)
        {
            XMin = minX;
            XMax = maxX;
            YMin = minY;
            YMax = maxY;
        }

        public double XSpan
        {
            get { return XMax - XMin; }
        }

        public double YSpan
        {
            get { return YMax - YMin; }
        }
    }
}
