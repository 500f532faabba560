/*
 * Code-behind that does nothing but load the page's XAML.
 */
using Xamarin.Forms;

namespace Welronia.Apps.BTgl.Pages
{
    public partial class VariablesPage : ContentPage
    {
        public VariablesPage()
        {
            InitializeComponent();
        }
    }
}
