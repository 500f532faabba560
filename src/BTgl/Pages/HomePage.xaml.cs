/*
 * On a row tap, clears the selection so the row can be tapped again, then passes the tapped
 * MenuItem's System.Type to PushPage of the main master-detail page.
 */
using Xamarin.Forms;
using MasterDetailPage = Welronia.Apps.Common.Pages.MasterDetailPage;
using MenuItem = Welronia.Apps.Common.Models.MenuItem;

namespace Welronia.Apps.BTgl.Pages
{
    public partial class HomePage : ContentPage
    {
        public HomePage()
        {
            InitializeComponent();
        }

        async void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
            await (Application.Current.MainPage as MasterDetailPage).PushPage(((MenuItem)e.Item).Type);
        }
    }
}
