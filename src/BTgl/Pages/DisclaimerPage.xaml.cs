/*
 * Page whose code only loads the layout declared in its XAML.
 */
using Xamarin.Forms;

namespace Welronia.Apps.BTgl.Pages
{
    public partial class DisclaimerPage : ContentPage
    {
        public DisclaimerPage()
        {
            InitializeComponent();
        }
    }
}
