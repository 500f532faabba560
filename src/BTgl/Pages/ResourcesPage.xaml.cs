using System;
using Welronia.Apps.Common.Models;
using Xamarin.Forms;

namespace Welronia.Apps.BTgl.Pages
{
    public partial class ResourcesPage : ContentPage
    {
        public ResourcesPage()
        {
            InitializeComponent();
        }

        void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
            // Only entries with a link open anything; the others are references to read.
            var url = ((ListItem)e.Item).Url;
            if (!string.IsNullOrEmpty(url))
            {
                Device.OpenUri(new Uri(url));
            }
        }
    }
}
