/*
 * Builds the home screen's menu entries when the page model is initialised. The About entry comes
 * first and its target depends on whether the device is a tablet; the calculator, resources and
 * legal notice entries follow. The list is assembled locally and assigned to MenuItems once, so
 * bindings get a single change notification.
 */
using System.Collections.Generic;
using Welronia.Apps.Common.Models;
using Welronia.Apps.BTgl.PageModels;
using Welronia.Apps.BTgl.Pages;
using FreshMvvm;
using Xamarin.Forms;
using MenuItem = Welronia.Apps.Common.Models.MenuItem;

namespace Welronia.Apps.BTgl.PageModels
{
    public class HomePageModel : FreshBasePageModel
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
                // The same instance raises no notification, but a different list with identical
                // contents still raises one.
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
            // Tablets target AboutTabletPage and every other idiom targets AboutTabbedPage; the
            // icon and texts are the same in both branches.
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                itemAbout = new MenuItem
                {
                    Icon = "ic_home_info.png",
                    Title = "Sobre la aplicación",
                    Details = "Información y variables",
                    Type = typeof(AboutTabletPage)
                };
            }
            else
            {
                itemAbout = new MenuItem
                {
                    Icon = "ic_home_info.png",
                    Title = "Sobre la aplicación",
                    Details = "Información y variables",
                    Type = typeof(AboutTabbedPage)
                };
            }

            List<MenuItem> menuItems = new List<MenuItem>();
            menuItems.Add(itemAbout);

            // Unlike the About entry, the remaining entries set Type to a page model class rather
            // than a page class.
            menuItems.Add(new MenuItem
            {
                Icon = "ic_home_calculator.png",
                Title = "Calculador",
                Details = "Entrada de datos",
                Type = typeof(CalculationTypesPageModel)
            });

            menuItems.Add(new MenuItem
            {
                Icon = "ic_home_resources.png",
                Title = "Recursos adicionales",
                Details = "Enlaces y referencias bibliográficas",
                Type = typeof(ResourcesPageModel)
            });

            menuItems.Add(new MenuItem
            {
                Icon = "ic_home_welronia.png",
                Title = "WELRONIA",
                Details = "Aviso legal",
                Type = typeof(DisclaimerPageModel)
            });

            // Assigned last, so the notification fires only after all four entries are in place.
            this.MenuItems = menuItems;
        }
    }
}
