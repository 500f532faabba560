// Stand-in for the NuGet package FreshMvvm, which the package registry does not serve here.
// Only the members the app calls: page models, their resolution to pages by name, the
// navigation container and the registration of navigation services.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace FreshMvvm
{
    public abstract class FreshBasePageModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The page this model is the binding context of.</summary>
        public Page CurrentPage { get; set; }

        /// <summary>Name of the navigation service whose stack holds the page.</summary>
        public string CurrentNavigationServiceName { get; set; }

        /// <summary>Runs once the page is created, with the data handed on by the caller.</summary>
        public virtual void Init(object initData)
        {
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public static class FreshPageModelResolver
    {
        public static Page ResolvePageModel<T>() where T : FreshBasePageModel
        {
            return ResolvePageModel(typeof(T), null);
        }

        /// <summary>
        /// Creates the page model and the page of the same name in its assembly
        /// (Xxx.PageModels.YyyPageModel to Xxx.Pages.YyyPage). The model gets its page and runs
        /// Init before it becomes the page's binding context.
        /// </summary>
        public static Page ResolvePageModel(Type pageModelType, object data = null)
        {
            var pageTypeName = pageModelType.FullName.Replace("PageModel", "Page");
            var pageType = pageModelType.Assembly.GetType(pageTypeName)
                ?? throw new InvalidOperationException("No page found for " + pageModelType.FullName);

            // A model whose only constructor takes an argument gets the init data there too.
            var model = pageModelType.GetConstructor(Type.EmptyTypes) != null
                ? (FreshBasePageModel)Activator.CreateInstance(pageModelType)
                : (FreshBasePageModel)Activator.CreateInstance(pageModelType, data);

            var page = (Page)Activator.CreateInstance(pageType);
            model.CurrentPage = page;
            model.Init(data);
            page.BindingContext = model;
            return page;
        }
    }

    public static class PageExtensions
    {
        public static FreshBasePageModel GetModel(this Page page)
        {
            return page.BindingContext as FreshBasePageModel;
        }
    }

    public class FreshNavigationContainer : NavigationPage
    {
        public FreshNavigationContainer(Page page)
            : base(page)
        {
        }
    }

    public interface IFreshNavigationService
    {
        string NavigationServiceName { get; }

        Task PushPage(Page page, FreshBasePageModel model, bool modal = false, bool animate = true);

        Task PopPage(bool modal = false, bool animate = true);

        Task PopToRoot(bool animate = true);

        void NotifyChildrenPageWasPopped();

        Task<FreshBasePageModel> SwitchSelectedRootPageModel<T>() where T : FreshBasePageModel;
    }

    public class FreshIOC
    {
        public static FreshIOC Container { get; } = new FreshIOC();

        readonly Dictionary<(Type, string), object> _instances = new Dictionary<(Type, string), object>();

        /// <summary>Registers an instance under a name; a later one replaces it.</summary>
        public void Register<T>(T instance, string name) where T : class
        {
            _instances[(typeof(T), name)] = instance;
        }
    }
}
