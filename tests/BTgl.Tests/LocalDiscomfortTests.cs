/*
 * Runs the four local discomfort calculations, list rows 2 to 5, through their single entry page.
 * Each test types the entries, presses Calcular and reads the printed screen. The checks cover the
 * PD or DR line, the verdict and the discomfort level, and each turbulence option of the draught
 * page. An out-of-range entry must keep its page on top with its message, and Nuevo and Cancelar
 * must return to the calculator list.
 */
using Welronia.Apps.BTgl.Pages;
using Xunit;

namespace Welronia.Apps.BTgl.Tests
{
    public class LocalDiscomfortTests : AppTest
    {
        /// <summary>
        /// Levels 1 and 2 share the satisfactory verdict, so the level line is asserted on its own
        /// to tell them apart.
        /// </summary>
        [Theory]
        // Vertical difference of 3 ºC, floor at 30 ºC, warm ceiling asymmetry of 10 ºC.
        [InlineData(3, "3", "PD = 3,9 %", "Situación satisfactoria.", 1)]
        [InlineData(4, "30", "PD = 14,7 %", "Situación satisfactoria.", 2)]
        [InlineData(5, "10", "PD = 19,5 %", "Situación muy insatisfactoria.", 3)]
        public void EachLocalCalculationGivesItsResultAndNewReturnsToTheList(int calculation, string entry, string result, string text, int level)
        {
            OpenCalculation(calculation);
            Phone.Type(1, entry);
            Phone.Press("Calcular");

            var shown = Screen();
            Assert.Contains(result, shown);
            Assert.Contains(text, shown);
            Assert.Contains("Nivel de incomodidad: " + level + " (de 0 a 3)", shown);

            Phone.Press("Nuevo");
            Assert.IsType<CalculationTypesPage>(Phone.Screen);
        }

        /// <summary>
        /// Option is the turbulence button checked and entry is the field typed for it; the default
        /// row types nothing. All three rows must give the same DR.
        /// </summary>
        [Theory]
        // 22 ºC and 0.2 m/s with Tu = 40 %: typed, from a deviation of 0.08 m/s, or the default.
        [InlineData(1, 3, "40")]
        [InlineData(2, 4, "0,08")]
        [InlineData(3, 0, null)]
        public void DraughtTakesEachTurbulenceOption(int option, int entry, string value)
        {
            OpenCalculation(2);
            Phone.Type(1, "22");
            Phone.Type(2, "0,2");
            Phone.Check(option);
            if (value != null) Phone.Type(entry, value);
            Phone.Press("Calcular");

            Assert.Contains("DR = 22,6 %", Screen());
        }

        [Fact]
        public void OutOfRangeEntryStopsWithItsMessageAndCancelReturns()
        {
            OpenCalculation(4);
            Phone.Type(1, "41");
            Phone.Press("Calcular");

            // A failed validation leaves the entry page on top instead of moving to a result page.
            Assert.IsType<HotColdFloorsPage>(Phone.Screen);
            Assert.Contains("* El valor de temperatura del suelo debe estar entre 5 y 40.", Screen());

            Phone.Press("Cancelar");
            Assert.IsType<CalculationTypesPage>(Phone.Screen);
        }

        [Fact]
        public void RadiantAsymmetryCalculatesTheChosenSurface()
        {
            OpenCalculation(5);
            Phone.Type(1, "10");
            // Option 2 selects the cold wall; the surface name on the result confirms the choice
            // reached the calculation.
            Phone.Check(2);
            Phone.Type(2, "10");
            Phone.Press("Calcular");

            var shown = Screen();
            Assert.Contains("Pared fría", shown);
            Assert.Contains("PD = 4,1 %", shown);
        }
    }
}
