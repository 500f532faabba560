/*
 * Checks the app's shell and its input validator. It covers the side menu and home entries printed
 * at start and the three-tab about page. On a tablet the menu opens a separate about page, and the
 * menu's Inicio leaves a one-page home stack. The validator tests check TextEntryValidator's
 * messages for empty, non-numeric, out-of-range and over-precise text.
 */
using Welronia.Apps.BTgl.Pages;
using Welronia.Apps.Common.Helpers;
using Xamarin.Forms;
using Xunit;

namespace Welronia.Apps.BTgl.Tests
{
    public class ShellTests : AppTest
    {
        [Fact]
        public void StartShowsTheMenuAndTheHomeEntries()
        {
            // Print writes the menu list, which is checked together with the home entries.
            Phone.Print();

            var shown = Output.ToString();
            Assert.Contains("== Menú ==\n  1. Inicio\n  2. Sobre la aplicación\n  3. Calculador\n  4. Recursos adicionales\n  5. WELRONIA - Aviso legal\n", shown);
            Assert.Contains("== Bienestar térmico ==\n  1. Sobre la aplicación — Información y variables\n  2. Calculador — Entrada de datos\n", shown);
            Assert.Contains("  4. WELRONIA — Aviso legal", shown);
        }

        [Fact]
        public void HomeEntryOpensAboutWithThreeTabsAndInicioReturnsHome()
        {
            Phone.Tap(1);

            var about = Assert.IsType<AboutTabbedPage>(Phone.Screen);
            Assert.Equal(new[] { "Información", "Variables", "Legal" }, System.Linq.Enumerable.Select(about.Children, p => p.Title));

            Phone.TapMenu(1);

            Assert.IsType<HomePage>(Phone.Screen);
            // Inicio must bring the detail navigation stack back to the home page alone, not push
            // another home page on top of it.
            Assert.Single(((NavigationPage)Phone.Shell.Detail).Navigation.NavigationStack);
        }

        [Fact]
        public void TabletOpensTheTabletAboutPage()
        {
            // Restart builds a new phone with the tablet idiom. Menu row 2 then opens
            // AboutTabletPage instead of the tabbed page.
            Restart(TargetIdiom.Tablet);

            Phone.TapMenu(2);

            Assert.IsType<AboutTabletPage>(Phone.Screen);
            Assert.Contains("Información", Screen());
            Assert.Contains("Legal", Screen());
        }

        /// <summary>
        /// Rows cover empty text, non-numeric text, a value above 40, two decimals where one is
        /// allowed, and a valid value; an empty expected message means valid.
        /// </summary>
        [Theory]
        [InlineData("", 0, "* Temperatura está vacío, por favor introduzca todos los datos.")]
        [InlineData("abc", 0, "* El valor de temperatura  no es correcto.")]
        [InlineData("41", 0, "* El valor de temperatura debe estar entre 5 y 40.")]
        [InlineData("22.25", 1, "* El valor solo puede incluir un decimal.")]
        [InlineData("22.5", 1, "")]
        public void TextEntryValidatorRules(string text, int maxDecimals, string message)
        {
            var validator = new TextEntryValidator { TextValue = text, Name = "Temperatura", MinValue = 5, MaxValue = 40 };
            double value = 0;

            var valid = validator.Validate(ref value, maxDecimals);

            // Validity must match an empty message exactly, and the parsed value is compared only
            // for the valid row.
            Assert.Equal(message == "", valid);
            Assert.Equal(message, validator.Message);
            if (valid) Assert.Equal(22.5, value);
        }
    }
}
