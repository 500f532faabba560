using Xamarin.Forms;

namespace Welronia.Apps.BTgl.Pages
{
	/// <summary>
	/// The tablet's about page: the information, variables and legal sections side by side.
	/// </summary>
	public class AboutTabletPage : ContentPage
	{
		public AboutTabletPage()
		{
			Title = "Sobre la aplicación";
			// One column a section, side by side on the wider screen.
			var sections = new Grid { Padding = 16 };
			sections.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			sections.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
			var column = 0;
			foreach (var section in new ContentPage[] { new InformationPage(), new VariablesPage(), new LegalPage() })
			{
				var content = section.Content;
				section.Content = null;
				sections.Children.Add(new Label { Text = section.Title, FontAttributes = FontAttributes.Bold }, column, 0);
				sections.Children.Add(content, column++, 1);
			}
			Content = sections;
		}
	}
}
