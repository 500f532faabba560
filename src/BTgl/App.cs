/*
 * Registers FileService as the IFileService that DependencyService hands out, then makes the main
 * page a master-detail page initialised with the menu and home page models and two hex colours.
 * CachedContacts stays null until other code sets it.
 */
using System.Collections.ObjectModel;
using Welronia.Apps.BTgl.PageModels;
using Welronia.Apps.BTgl.Services;
using Welronia.Apps.Common.Models;
using Welronia.Apps.Common.Services.Email;
using Xamarin.Forms;
using MasterDetailPage = Welronia.Apps.Common.Pages.MasterDetailPage;

namespace Welronia.Apps.BTgl
{
    public class App : Application
    {
        /// <summary>
        /// The grouped contacts, read once a run by the contact search.
        /// </summary>
        public ObservableCollection<Grouping<string, ContactLite>> CachedContacts { get; set; }

        public App()
        {
            DependencyService.Register<IFileService, FileService>();

            var masterDetailPage = new MasterDetailPage();
            masterDetailPage.Init<MenuPageModel, HomePageModel>("#B71C1C", "#FFFFFF");
            MainPage = masterDetailPage;
        }
    }
}
