/*
 * A Xamarin.Forms master-detail page that is also a FreshMvvm navigation service. It registers in
 * FreshIOC under its own name so that page models can navigate within its Detail stack. Init must
 * be called before navigating: it resolves the master and detail page models, wraps the detail in
 * a FreshNavigationContainer and records the default detail type, which the push methods
 * dereference. Non-modal pushes and pops act on the Detail stack, while modal ones use this page's
 * Navigation. The menu-driven methods close the master pane afterwards.
 */
using System;
using System.Threading.Tasks;
using FreshMvvm;
using Xamarin.Forms;

//para poder hacer varios stacks en menu master
namespace Welronia.Apps.Common.Pages
{
    public class MasterDetailPage : Xamarin.Forms.MasterDetailPage, IFreshNavigationService
    {
        /// <summary>
        /// Set in Init. Compared by full name so that the page already at the root is not pushed
        /// again.
        /// </summary>
        Type _defaultPageType;
		string _navigationServiceName;

        public string NavigationServiceName
        {
            get
            {
                return _navigationServiceName;
            }

            private set
            {
                if (string.Equals(_navigationServiceName, value, StringComparison.Ordinal))
                {
                    return;
                }
                _navigationServiceName = value;
                OnPropertyChanged("NavigationServiceName");
            }
        }

        public MasterDetailPage()
            : this("DefaultNavigationServiceName")
        {
        }

        /// <summary>
        /// Registers with FreshIOC right away, before Init has set Master or Detail.
        /// </summary>
        public MasterDetailPage(string navigationServiceName)
        {
            NavigationServiceName = navigationServiceName;
            RegisterNavigation();
        }


        public void Init<TMaster, TDetail>(string barBackgroundColor, string barTextColor)
            where TMaster : FreshBasePageModel
            where TDetail : FreshBasePageModel
        {
            Master = FreshPageModelResolver.ResolvePageModel<TMaster>();
            var detail = FreshPageModelResolver.ResolvePageModel<TDetail>();
            Detail = new FreshNavigationContainer(detail)
            {
                BarBackgroundColor = Color.FromHex(barBackgroundColor),
                BarTextColor = Color.FromHex(barTextColor)
            };
            _defaultPageType = typeof(TDetail);
            // Registers again now that Master and Detail exist.
            RegisterNavigation();
        }

        protected virtual void RegisterNavigation()
        {
            // Page models find this service through that name, which PushPage and SetPage copy
            // into CurrentNavigationServiceName.
            FreshIOC.Container.Register<IFreshNavigationService>(this, NavigationServiceName);
        }

        internal Page CreateContainerPageSafe(Page page)
        {
            // Inside this class the name MasterDetailPage refers to this class, so among
            // master-detail pages only it and its subclasses skip wrapping.
            if (page is NavigationPage || page is MasterDetailPage || page is TabbedPage)
                return page;

            return CreateContainerPage(page);
        }

        protected virtual Page CreateContainerPage(Page page)
        {
            return new NavigationPage(page);
        }

        public Task PushPage(Page page, FreshBasePageModel model, bool modal = false, bool animate = true)
        {
            // Modal pages are wrapped so that they get their own navigation bar and stack.
            // Non-modal pages go onto the Detail stack unwrapped. The model argument is not used.
            if (modal)
            {
                return Navigation.PushModalAsync(CreateContainerPageSafe(page));
            }

            return ((NavigationPage)Detail).PushAsync(page, animate);
        }

        public Task PopPage(bool modal = false, bool animate = true)
        {
            if (modal)
            {
                return Navigation.PopModalAsync(animate);
            }
                        return ((NavigationPage)Detail).PopAsync(animate);
        }

        public async Task PushPage(string pageOrPageModelType)
        {
            // Type.GetType needs an assembly-qualified name unless the type is in the calling
            // assembly or the core library. An unknown name is silently ignored.
            var pageType = Type.GetType(pageOrPageModelType);
            if (pageType == null)
            {
                return;
            }

            await PushPage(pageType);
        }

        public async Task PushPage(Type pageOrPageModelType, object data = null)
        {
            if (pageOrPageModelType == null)
            {
                return;
            }
            // Choosing the default detail type pushes nothing, but the menu still closes.
            if (pageOrPageModelType.FullName != _defaultPageType.FullName)
            {
                Page page = null;
                // A type whose full name contains PageModel is resolved together with its page,
                // and its model is told to navigate through this service. Any other type must be a
                // Page with a public parameterless constructor.
                if (pageOrPageModelType.FullName.Contains("PageModel"))
                {
                    page = FreshPageModelResolver.ResolvePageModel(pageOrPageModelType, data);
                    page.GetModel().CurrentNavigationServiceName = NavigationServiceName;
                }
                else
                {
#pragma warning disable 618
                    page = Activator.CreateInstance(pageOrPageModelType) as Page;
#pragma warning restore 618
                }

                await ((NavigationPage)Detail).PushAsync(page);
            }

            IsPresented = false;
        }

        public Task PopToRoot(bool animate = true)
        {
            return ((NavigationPage)Detail).PopToRootAsync(animate);
        }

        public void NotifyChildrenPageWasPopped()
        {
            // Throws for any caller going through IFreshNavigationService, and so does
            // SwitchSelectedRootPageModel.
            throw new NotSupportedException();
        }

        public Task<FreshBasePageModel> SwitchSelectedRootPageModel<T>() where T : FreshBasePageModel
        {
            throw new NotSupportedException();
        }

        public async Task SetPage(Type pageOrPageModelType)
        {
            if (pageOrPageModelType == null)
            {
                return;
            }

            // Unlike PushPage, SetPage first cuts the Detail stack back to its root, so the chosen
            // page replaces whatever was above it. Choosing the default type simply shows the
            // root.
            await Detail.Navigation.PopToRootAsync();

            if (pageOrPageModelType.FullName != _defaultPageType.FullName)
            {
                Page page = null;
                if (pageOrPageModelType.FullName.Contains("PageModel"))
                {
                    page = FreshPageModelResolver.ResolvePageModel(pageOrPageModelType);
                    page.GetModel().CurrentNavigationServiceName = NavigationServiceName;
                }
                else
                {
#pragma warning disable 618
                    page = Activator.CreateInstance(pageOrPageModelType) as Page;
#pragma warning restore 618
                }

                await ((NavigationPage)Detail).PushAsync(page);
            }

            IsPresented = false;
        }
    }
}
