/*
 * Page whose code only builds the layout declared in XAML.
 */
using Xamarin.Forms;

namespace Welronia.Apps.BTgl.Pages
{
    public partial class LegalPage : ContentPage
    {
        public LegalPage()
        {
            InitializeComponent();
        }
    }
}
