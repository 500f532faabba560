/*
 * Page whose code-behind only builds the layout declared in its XAML.
 */
using Xamarin.Forms;

namespace Welronia.Apps.BTgl.Pages
{
    public partial class AirCurrentsPage : ContentPage
    {
        public AirCurrentsPage()
        {
            InitializeComponent();
        }
    }
}
