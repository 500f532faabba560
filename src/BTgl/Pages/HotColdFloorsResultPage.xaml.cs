/*
 * Page whose code-behind just loads the layout its XAML declares.
 */
using Xamarin.Forms;

namespace Welronia.Apps.BTgl.Pages
{
    public partial class HotColdFloorsResultPage : ContentPage
    {
        public HotColdFloorsResultPage()
        {
            InitializeComponent();
        }
    }
}
