/*
 * Page whose code-behind does nothing beyond building its XAML layout.
 */
using Xamarin.Forms;

namespace Welronia.Apps.BTgl.Pages
{
    public partial class TemperatureAsymmetryPage : ContentPage
    {
        public TemperatureAsymmetryPage()
        {
            InitializeComponent();
        }
    }
}
