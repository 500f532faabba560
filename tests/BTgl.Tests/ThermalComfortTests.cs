/*
 * Runs the global comfort calculation through its three entry pages: activity, clothing and
 * environment. The checks cover the PMV, PPD, verdict and level shown, and the chart image. Other
 * tests check the message each step gives for a missing entry, the wet bulb and globe temperature
 * alternatives, and Nuevo returning to the calculator list.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SkiaSharp;
using Welronia.Apps.BTgl.PageModels;
using Welronia.Apps.BTgl.Pages;
using Xamarin.Forms;
using Xunit;

namespace Welronia.Apps.BTgl.Tests
{
    public class ThermalComfortTests : AppTest
    {
        /// <summary>
        /// Reads the unrounded PMV from the result page model, so comparisons are not limited to
        /// the printed decimals. The cast only works while a result page is on screen.
        /// </summary>
        double Pmv => ((ThermalComfortResultPageModel)Phone.Screen.BindingContext).Calculator.PMV;

        [Fact]
        public async Task IsoExampleGivesPmvAndPpdWithTheChart()
        {
            CalculateGlobalComfort();

            var shown = Screen();
            Assert.Contains("PMV = -0,74\n", shown);
            Assert.Contains("PPD = 17 %\n", shown);
            Assert.Contains("Ambiente térmico inconfortable o muy insastisfactorio.", shown);
            Assert.Contains("Nivel de incomodidad: 3 (de 0 a 3)", shown);

            // The calculated point sits on the curve at PMV -0.74, PPD 16.6, in the 560 × 360
            // drawing area at (20, 20).
            var image = (StreamImageSource)Phone.Find<Image>().Single().Source;
            // The image's stream is decoded back into a bitmap so single pixels can be read.
            using (var chart = SKBitmap.Decode(await image.Stream(CancellationToken.None)))
            {
                // The area's bottom edge is at 380 (20 + 360). A PPD of 16.6 % lies 360 × 0.166 ≈
                // 60 pixels above it, giving y = 320.
                Assert.Equal(SKColors.Red, chart.GetPixel(230, 320));
                // 300 is the horizontal middle of the area (20 + 560 / 2), and 360 × 0.05 puts the
                // blue pixel 18 pixels above the bottom edge.
                Assert.Equal(SKColors.Blue, chart.GetPixel(300, 380 - (int)(360 * 0.05)));
            }
        }

        [Fact]
        public void EachStepStopsOnAMissingEntryWithItsMessage()
        {
            OpenCalculation(1);
            // With every field empty, the first page stops on the mechanical power message.
            Phone.Press("Siguiente");
            Assert.IsType<ThermalComfort1Page>(Phone.Screen);
            Assert.Contains("* Potencia mecánica efectiva está vacío, por favor introduzca todos los datos.", Screen());

            Phone.Type(1, "0");
            Phone.Press("Siguiente");
            // The first Siguiente reaches the clothing page. The second, with no garment checked,
            // must stay there.
            Phone.Press("Siguiente");
            Assert.IsType<ThermalComfort2Page>(Phone.Screen);
            Assert.Contains("* No se ha seleccionado ninguna prenda, por favor introduzca todos los datos.", Screen());

            Phone.Check(19);
            Phone.Press("Siguiente");
            // Field 2, the mean radiant temperature, is left empty so that Calcular stops on the
            // third page.
            Phone.Type(1, "22");
            Phone.Type(3, "0,1");
            Phone.Type(4, "60");
            Phone.Press("Calcular");
            Assert.IsType<ThermalComfort3Page>(Phone.Screen);
            Assert.Contains("* Temperatura media radiante está vacío, por favor introduzca todos los datos.", Screen());
        }

        [Fact]
        public void WetBulbReadingIsTakenAsVapourPressure()
        {
            // ta = tr = 22 ºC, 0.1 m/s, 70 W/m², 0.5 clo: RH 50 % gives PMV -0.80, and a wet bulb
            // of 15.6 ºC is about the same air.
            CalculateGlobalComfort(1, "50");
            // The first PMV is saved before Inicio leaves its result page, because Pmv reads
            // whichever result page is on screen.
            var relativeHumidity = Pmv;
            Phone.TapMenu(1);

            CalculateGlobalComfort(3, "15,6");

            // The relative humidity run is held to two decimals. The wet bulb run is held only to
            // one, since 15.6 ºC only approximates 50 % RH.
            Assert.Equal(-0.80, relativeHumidity, 2);
            Assert.Equal(relativeHumidity, Pmv, 1);
        }

        [Fact]
        public void GlobeTemperatureStandsForAnUnknownMeanRadiantTemperature()
        {
            EnterActivityAndClothing();
            Phone.Type(1, "22");
            // Checking option 1 swaps the mean radiant temperature field for a globe temperature
            // field in position 2.
            Phone.Check(1);
            Assert.Contains("[Temperatura del globo (ºC): ]", Screen());
            Assert.DoesNotContain("Temperatura media radiante (ºC)", Screen());

            Phone.Type(2, "22");
            Phone.Type(3, "0,1");
            Phone.Type(4, "60");
            Phone.Press("Calcular");

            // A globe at 22 ºC in still air at 22 ºC gives the same PMV as the ISO example with tr
            // = 22 ºC.
            Assert.Contains("PMV = -0,74\n", Screen());
        }

        [Fact]
        public void NewReturnsToTheCalculatorList()
        {
            CalculateGlobalComfort();

            Phone.Press("Nuevo");

            Assert.IsType<CalculationTypesPage>(Phone.Screen);
        }
    }
}
