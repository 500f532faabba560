/*
 * Code-behind that only loads this result page's XAML-declared layout.
 */
using Xamarin.Forms;

namespace Welronia.Apps.BTgl.Pages
{
    public partial class VerticalDifferenceResultPage : ContentPage
    {
        public VerticalDifferenceResultPage()
        {
            InitializeComponent();
        }
    }
}
