/*
 * Page whose code-behind only builds its layout from XAML.
 */
using Xamarin.Forms;

namespace Welronia.Apps.BTgl.Pages
{
    public partial class VerticalDifferencePage : ContentPage
    {
        public VerticalDifferencePage()
        {
            InitializeComponent();
        }
    }
}
