/*
 * Draws a chart for the bound result: once the binding context becomes a
 * ThermalComfortResultPageModel, DrawChart renders a 600×400 PNG with SkiaSharp from the
 * calculator's PMV, and the chart image shows those bytes. The picture has two grey axes, the PPD
 * curve in blue and a red mark for the PMV.
 */
using System;
using System.IO;
using SkiaSharp;
using Welronia.Apps.BTgl.Helpers;
using Welronia.Apps.BTgl.PageModels;
using Xamarin.Forms;

namespace Welronia.Apps.BTgl.Pages
{
    public partial class ThermalComfortResultPage : ContentPage
    {
        public ThermalComfortResultPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (BindingContext is ThermalComfortResultPageModel model)
            {
                // The PNG bytes are kept, and each time the image source is read the factory
                // returns a new MemoryStream, because a stream can be read through only once.
                var png = DrawChart(model.Calculator.PMV);
                chart.Source = ImageSource.FromStream(() => new MemoryStream(png));
            }
        }

        /// <summary>
        /// The PPD curve over PMV from -3 to 3 (PPD 0 to 100), with the calculated point on it, as
        /// a PNG image.
        /// </summary>
        static byte[] DrawChart(double pmv)
        {
            var info = new SKImageInfo(600, 400);
            // A 20-pixel margin on each side leaves a 560×360 plot area.
            var area = new SKRect(20, 20, info.Width - 20, info.Height - 20);
            var limits = new AreaLimits(-3, 3, 0, 100);
            // Worked values: at x = 0 this gives 100 − 95 = 5; at x = ±1 the exponent is −0.25143,
            // and 100 − 95 × 0.7777 ≈ 26.1; at x = ±3 it gives about 99.1.
            XFunctionDelegate ppd = x => 100 - 95 * Math.Exp(-0.03353 * Math.Pow(x, 4) - 0.2179 * Math.Pow(x, 2));

            using (var surface = SKSurface.Create(info))
            {
                var canvas = surface.Canvas;
                canvas.Clear(SKColors.White);
                using (var axis = new SKPaint { Color = SKColors.Gray, StrokeWidth = 1 })
                {
                    canvas.DrawLine(area.Left, area.Bottom, area.Right, area.Bottom, axis);
                    // The vertical axis sits at the middle of the area, the centre of the
                    // symmetric x range −3 to 3.
                    canvas.DrawLine(area.MidX, area.Top, area.MidX, area.Bottom, axis);
                }
                canvas.DrawFunction(area, limits, ppd, SKColors.Blue, 2);
                canvas.DrawCircle(area, limits, ppd, SKColors.Red, 8, pmv);

                using (var image = surface.Snapshot())
                using (var data = image.Encode(SKEncodedImageFormat.Png, 100))
                {
                    return data.ToArray();
                }
            }
        }
    }
}
