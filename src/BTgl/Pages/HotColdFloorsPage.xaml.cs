/*
 * Code-behind that only builds the page from its XAML markup.
 */
using Xamarin.Forms;

namespace Welronia.Apps.BTgl.Pages
{
    public partial class HotColdFloorsPage : ContentPage
    {
        public HotColdFloorsPage()
        {
            InitializeComponent();
        }
    }
}
