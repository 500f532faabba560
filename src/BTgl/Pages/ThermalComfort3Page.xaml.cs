/*
 * Page whose code only loads the layout its XAML declares.
 */
using Xamarin.Forms;

namespace Welronia.Apps.BTgl.Pages
{
    public partial class ThermalComfort3Page : ContentPage
    {
        public ThermalComfort3Page()
        {
            InitializeComponent();
        }
    }
}
