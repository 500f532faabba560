/*
 * Code-behind that does nothing beyond loading the page's XAML layout.
 */
using Xamarin.Forms;

namespace Welronia.Apps.BTgl.Pages
{
    public partial class AirCurrentsResultPage : ContentPage
    {
        public AirCurrentsResultPage()
        {
            InitializeComponent();
        }
    }
}
