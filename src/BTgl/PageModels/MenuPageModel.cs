/*
 * Builds the side menu entries on initialisation, in this order: Home, About, Calculator,
 * Resources and the legal notice. The About entry is chosen by device idiom as on the home screen,
 * but with menu icons. It is the only entry that carries Details text. The finished list is
 * assigned to MenuItems in one step.
 */
using System.Collections.Generic;
using Welronia.Apps.BTgl.PageModels;
using Welronia.Apps.BTgl.Pages;
using Welronia.Apps.Common.Models;
using FreshMvvm;
using Xamarin.Forms;
using MenuItem = Welronia.Apps.Common.Models.MenuItem;

namespace Welronia.Apps.BTgl.PageModels
{
    public class MenuPageModel : FreshBasePageModel
    {
        private List<MenuItem> _menuItems;

        public List<MenuItem> MenuItems
        {
            get
            {
                return _menuItems;
            }
            set
            {
                // This is a reference check only, so assigning the same list instance raises no
                // notification.
                if (_menuItems == value)
                {
                    return;
                }

                _menuItems = value;
                RaisePropertyChanged("MenuItems");
            }
        }

        public override void Init(object initData)
        {
            base.Init(initData);

            MenuItem itemAbout;
            // Tablets get AboutTabletPage and other idioms get AboutTabbedPage; the two entries
            // differ only in Type.
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                itemAbout = new MenuItem 
                {
                    Icon = "ic_menu_info.png",
                    Title = "Sobre la aplicación",
                    Details = "Información y variables",
                    Type = typeof(AboutTabletPage)
                };
            }
            else
            {
                itemAbout = new MenuItem
                {
                    Icon = "ic_menu_info.png",
                    Title = "Sobre la aplicación",
                    Details = "Información y variables",
                    Type = typeof(AboutTabbedPage)
                };                
            }

            List<MenuItem> menuItems = new List<MenuItem>();
            // Home comes ahead of About here, while the home screen's own list has no Home entry.
            menuItems.Add(new MenuItem { Icon = "ic_menu_home.png", Title = "Inicio", Type = typeof(HomePageModel) });
            menuItems.Add(itemAbout);
            menuItems.Add(new MenuItem { Icon = "ic_menu_calculator.png", Title = "Calculador", Type = typeof(CalculationTypesPageModel) });
            menuItems.Add(new MenuItem { Icon = "ic_menu_resources.png", Title = "Recursos adicionales", Type = typeof(ResourcesPageModel) });
            menuItems.Add(new MenuItem { Icon = "ic_menu_welronia.png", Title = "WELRONIA - Aviso legal", Type = typeof(DisclaimerPageModel) });
            // A single assignment raises a single PropertyChanged for MenuItems.
            this.MenuItems = menuItems;
        }
    }
}
