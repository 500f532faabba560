/*
 * Forwards every change of the search text, with no parameter, to the bound
 * SearchContactsPageModel's SearchTextChangedCommand; any other binding context is ignored.
 */
using Welronia.Apps.BTgl.PageModels;
using Xamarin.Forms;

namespace Welronia.Apps.BTgl.Pages
{
    public partial class SearchContactsPage : ContentPage
    {
        public SearchContactsPage()
        {
            InitializeComponent();
        }

        void OnSearchTextChanged(object sender, TextChangedEventArgs e)
        {
            (BindingContext as SearchContactsPageModel)?.SearchTextChangedCommand.Execute(null);
        }
    }
}
