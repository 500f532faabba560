/*
 * Draws a function graph and a marker point on a SkiaSharp canvas by mapping data coordinates
 * within AreaLimits to pixel coordinates within a rectangle. The private helpers convert between
 * the two, clamping anything outside the limits to the rectangle's edges and flipping y so that
 * larger values sit higher. DrawCircle uses the same mapping as DrawFunction, so both line up for
 * the same area and limits.
 */
using SkiaSharp;

namespace Welronia.Apps.BTgl.Helpers
{
    public static class SKCanvasExtensions
    {
        public static void DrawFunction(
            this SKCanvas canvas,
            SKRect area,
            AreaLimits limits,
            XFunctionDelegate function,
            SKColor color,
            int width)
        {
            // Each pixel column gets a short segment from px-1 to px+1, so neighbouring segments
            // overlap and join into a continuous line. At the left edge, px-1 clamps to XMin.
            for (int px = (int)area.Left; px < area.Right; px++)
            {
                double x1 = GetXValue(px - 1, area, limits);
                var y1 = GetYPosition(function(x1), area, limits);

                double x2 = GetXValue(px + 1, area, limits);
                var y2 = GetYPosition(function(x2), area, limits);

                using (var paint = new SKPaint())
                {
                    paint.Color = color;
                    paint.StrokeWidth = width;
                    canvas.DrawLine(px - 1, y1, px + 1, y2, paint);
                }
            }
        }

        public static void DrawCircle(
            this SKCanvas canvas,
            SKRect area,
            AreaLimits limits,
            XFunctionDelegate function,
            SKColor color,
            int radius,
            double xValue)
        {
            float px = GetXPosition(xValue, area, limits);
            float py = GetYPosition(function(xValue), area, limits);

            using (var paint = new SKPaint())
            {
                paint.Color = color;

                canvas.DrawOval(
                    new SKRect(px - radius,
                        py - radius,
                        px + radius,
                        py + radius),
                    paint);
            }
        }

        private static float GetXPosition(double value, SKRect area, AreaLimits limits)
        {
            // Clamping first also keeps XSpan from becoming a zero divisor when XMin equals XMax,
            // because every value then falls into one of these two branches.
            if (value >= limits.XMax)
            {
                return area.Right;
            }
            if (value <= limits.XMin)
            {
                return area.Left;
            }

            // Example: with Left 10, Width 200 and limits 0 to 40, a value of 10 gives a fraction
            // of 0.25 and pixel 60. The result is truncated to a whole pixel.
            double x = (value - limits.XMin) / (limits.XSpan);

            return (int)(area.Left + (area.Width * x));
        }

        private static float GetYPosition(double value, SKRect area, AreaLimits limits)
        {
            if (value >= limits.YMax)
            {
                return area.Top;
            }
            if (value <= limits.YMin)
            {
                return area.Bottom;
            }

            double y = (value - limits.YMin) / (limits.YSpan);

            // Pixel y grows downward, so the fraction is measured up from Bottom. With Bottom 100,
            // Height 100 and limits 0 to 10, a value of 2.5 gives pixel 75.
            return (int)(area.Bottom - (area.Height * y));
        }

        private static double GetXValue(int point, SKRect area, AreaLimits limits)
        {
            if (point <= area.Left)
            {
                return limits.XMin;
            }
            if (point >= area.Right)
            {
                return limits.XMax;
            }

            // This is the inverse of GetXPosition, without truncation. Points on or beyond the
            // edges return the limits directly.
            double x = (point - area.Left) / (double)area.Width;

            return limits.XMin + (limits.XSpan) * x;
        }
    }
}
