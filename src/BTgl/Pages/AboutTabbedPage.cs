/*
 * Builds the about screen as three tabs, information, variables and legal, in that order.
 */
using Xamarin.Forms;

namespace Welronia.Apps.BTgl.Pages
{
	public class AboutTabbedPage : TabbedPage
	{
		public AboutTabbedPage()
		{
			Title = "Sobre la aplicación";
            Children.Add(new InformationPage());
			Children.Add(new VariablesPage());
			Children.Add(new LegalPage());
		}
	}
}
