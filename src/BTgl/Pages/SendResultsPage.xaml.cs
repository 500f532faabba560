/*
 * Code-behind that only loads the layout declared in this page's XAML.
 */
using Xamarin.Forms;

namespace Welronia.Apps.BTgl.Pages
{
    public partial class SendResultsPage : ContentPage
    {
        public SendResultsPage()
        {
            InitializeComponent();
        }
    }
}
