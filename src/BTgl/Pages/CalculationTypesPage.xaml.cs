/*
 * On a row tap, clears the list's selection so the same row can be tapped again, then hands the
 * tapped ListItem's Type string to the main master-detail page's PushPage.
 */
using Welronia.Apps.Common.Models;
using Xamarin.Forms;
using MasterDetailPage = Welronia.Apps.Common.Pages.MasterDetailPage;

namespace Welronia.Apps.BTgl.Pages
{
    public partial class CalculationTypesPage : ContentPage
    {
        public CalculationTypesPage()
        {
            InitializeComponent();
        }

        async void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
            await (Application.Current.MainPage as MasterDetailPage).PushPage(((ListItem)e.Item).Type);
        }
    }
}
