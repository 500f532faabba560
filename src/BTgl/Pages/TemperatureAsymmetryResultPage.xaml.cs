/*
 * Code-behind that only builds this result page from its XAML markup.
 */
using Xamarin.Forms;

namespace Welronia.Apps.BTgl.Pages
{
    public partial class TemperatureAsymmetryResultPage : ContentPage
    {
        public TemperatureAsymmetryResultPage()
        {
            InitializeComponent();
        }
    }
}
