/*
 * Checks the calculator list on the home screen and the links that open from the resources and
 * legal notice pages. Each test starts on the home screen of a fresh phone that AppTest's
 * constructor starts.
 */
using Welronia.Apps.BTgl.Pages;
using Xunit;

namespace Welronia.Apps.BTgl.Tests
{
    public class CatalogueTests : AppTest
    {
        [Fact]
        public void CalculatorListHoldsTheFiveCalculationsAndOpensTheChosenOne()
        {
            // Row 2 of the home screen is the calculator entry, as OpenCalculation in AppTest also
            // assumes.
            Phone.Tap(2);

            Assert.Contains("  1. Bienestar térmico global — PMV y PPD\n  2. Corrientes de aire — Incomodidad térmica local\n"
                + "  3. Diferencia vertical de temperatura del aire — Incomodidad térmica local\n"
                + "  4. Suelos calientes / fríos — Incomodidad térmica local\n  5. Asimetría radiante — Incomodidad térmica local\n", Screen());

            Phone.Tap(4);

            Assert.IsType<HotColdFloorsPage>(Phone.Screen);
        }

        [Fact]
        public void OnlyAResourceWithALinkOpensIt()
        {
            Phone.TapMenu(4);

            Phone.Tap(1);
            // No Screen() call clears Output in this test, so it holds everything printed since
            // start; an [Abrir] line anywhere would fail this check.
            Assert.DoesNotContain("[Abrir]", Output.ToString());

            Phone.Tap(5);
            Assert.Contains("[Abrir] https://normativa.example/rd486-1997", Output.ToString());
        }

        [Fact]
        public void DisclaimerButtonOpensTheSite()
        {
            // Row 4 of the home screen is the legal notice entry.
            Phone.Tap(4);

            Phone.Press("Visitar el sitio web");

            Assert.Contains("[Abrir] http://www.safety-portal.example/portal/site/", Output.ToString());
        }
    }
}
