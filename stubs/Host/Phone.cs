// Stand-in for the phone: sets up the headless platform, starts the app, shows alerts as printed
// lines, prints the screen and plays a person's touches on it (tests use it the same way).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Welronia.Apps.Common.Services.Email;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using MasterDetailPage = Welronia.Apps.Common.Pages.MasterDetailPage;

namespace Welronia.Apps.BTgl.Host
{
    public class Phone
    {
        public static TextWriter Output { get; set; } = Console.Out;

        static bool _platformReady;

        public App App { get; private set; }

        /// <summary>Sets up the headless platform once, then starts a new App.</summary>
        public static Phone Start(TargetIdiom idiom = TargetIdiom.Phone)
        {
            if (!_platformReady)
            {
                Device.PlatformServices = new HeadlessPlatform();
                DependencyService.Register<ISystemResourcesProvider, SystemResources>();
                DependencyService.Register<IEmailService, MailComposer>();
                MessagingCenter.Subscribe<Page, AlertArguments>(typeof(Phone), Page.AlertSignalName, (page, alert) =>
                {
                    Output.WriteLine("[Alerta] " + alert.Title + ": " + alert.Message + " [" + alert.Cancel + "]");
                    // Each alert is answered at once with false, the result of its cancel button,
                    // where a device waits for the user to tap.
                    alert.SetResult(false);
                });
                _platformReady = true;
            }
            Device.SetIdiom(idiom);
            // A Spanish phone.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("es-ES");

            var phone = new Phone { App = new App() };
            // A renderer enables each page it shows; alerts wait for that.
            phone.App.DescendantAdded += (sender, e) => EnablePlatform(e.Element);
            EnablePlatform(phone.App.MainPage);
            EnablePlatform(phone.Shell.Master);
            EnablePlatform(phone.Screen);
            return phone;
        }

        static void EnablePlatform(Element element)
        {
            if (element is VisualElement visual)
            {
                typeof(VisualElement).GetProperty("IsPlatformEnabled", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .SetValue(visual, true);
            }
        }

        public MasterDetailPage Shell => (MasterDetailPage)App.MainPage;

        /// <summary>The page on top of the detail stack.</summary>
        public Page Screen => ((NavigationPage)Shell.Detail).CurrentPage;

        public void Print()
        {
            Output.WriteLine("== Menú ==");
            Describe(Shell.Master, "  ");
            PrintScreen();
        }

        public void PrintScreen()
        {
            Output.WriteLine("== " + Screen.Title + " ==");
            Describe(Screen, "  ");
        }

        static void Describe(Element element, string indent)
        {
            if (element is VisualElement visual && !visual.IsVisible)
            {
                return;
            }
            switch (element)
            {
                case TabbedPage tabs:
                    foreach (var tab in tabs.Children)
                    {
                        Output.WriteLine(indent + "[Pestaña] " + tab.Title);
                        Describe(tab, indent + "  ");
                    }
                    return;
                case ListView list:
                    var number = 0;
                    foreach (var item in Items(list))
                    {
                        if (item.Cell == null)
                        {
                            Output.WriteLine(indent + "[" + item.Group + "]");
                        }
                        else if (item.Cell is TextCell text)
                        {
                            Output.WriteLine(indent + ++number + ". " + text.Text + (string.IsNullOrEmpty(text.Detail) ? "" : " — " + text.Detail));
                        }
                    }
                    return;
                case Label label when !string.IsNullOrEmpty(label.Text):
                    Output.WriteLine(indent + label.Text);
                    break;
                case Button button:
                    Output.WriteLine(indent + "[" + button.Text + "]");
                    break;
                case SearchBar search:
                    Output.WriteLine(indent + "[Buscar: " + search.Text + "]");
                    break;
                case InputView input:
                    Output.WriteLine(indent + "[" + input.Placeholder + ": " + input.Text + "]");
                    break;
                case Picker picker:
                    Output.WriteLine(indent + "[" + picker.Title + ": " + (picker.SelectedIndex >= 0 ? picker.Items[picker.SelectedIndex] : "") + "]");
                    break;
                case CheckBox check:
                    Output.WriteLine(indent + (check.IsChecked ? "[x]" : "[ ]"));
                    break;
                case RadioButton radio:
                    Output.WriteLine(indent + (radio.IsChecked ? "(o) " : "( ) ") + radio.Content);
                    return;
                case Image image:
                    Output.WriteLine(indent + "[Imagen]");
                    break;
            }
            foreach (var child in ((IElementController)element).LogicalChildren)
            {
                Describe(child, indent);
            }
        }

        /// <summary>The rows of a list, a group header (Cell null) before its items.</summary>
        static IEnumerable<(object Group, Cell Cell, int GroupIndex, int Index)> Items(ListView list)
        {
            if (list.ItemsSource == null)
            {
                yield break;
            }
            var groups = list.IsGroupingEnabled ? list.ItemsSource.Cast<IEnumerable>().ToList() : new List<IEnumerable> { list.ItemsSource };
            for (var g = 0; g < groups.Count; g++)
            {
                if (list.IsGroupingEnabled)
                {
                    yield return (groups[g].GetType().GetProperty("Key")?.GetValue(groups[g]), null, g, -1);
                }
                var i = 0;
                foreach (var item in groups[g])
                {
                    var cell = (Cell)list.ItemTemplate.CreateContent();
                    cell.BindingContext = item;
                    yield return (null, cell, g, i++);
                }
            }
        }

        /// <summary>The visible controls of a kind on the screen, in order.</summary>
        public List<T> Find<T>(Element root = null) where T : Element
        {
            var found = new List<T>();
            void Walk(Element element)
            {
                if (element is VisualElement visual && !visual.IsVisible) return;
                if (element is T match) found.Add(match);
                foreach (var child in ((IElementController)element).LogicalChildren) Walk(child);
            }
            Walk(root ?? Screen);
            return found;
        }

        /// <summary>Taps the n-th row (from 1, headers not counted) of the screen's list.</summary>
        public void Tap(int number, Page page = null)
        {
            var list = Find<ListView>(page ?? Screen).First();
            var row = Items(list).Where(item => item.Cell != null).ElementAt(number - 1);
            if (list.IsGroupingEnabled)
            {
                list.NotifyRowTapped(row.GroupIndex, row.Index, null);
            }
            else
            {
                // The cell is passed as null, where a device's renderer passes the tapped cell.
                list.NotifyRowTapped(row.Index, null);
            }
        }

        /// <summary>Taps the n-th entry of the menu.</summary>
        public void TapMenu(int number) => Tap(number, Shell.Master);

        /// <summary>Types into the n-th text field (Entry, Editor or SearchBar) of the screen.</summary>
        public void Type(int number, string text)
        {
            // The whole text is set in one change and raises one TextChanged, where typing on a
            // device changes it once a character.
            Find<InputView>()[number - 1].Text = text;
        }

        public void Press(string buttonText)
        {
            ((IButtonController)Find<Button>().Single(b => b.Text == buttonText)).SendClicked();
        }

        /// <summary>Checks the n-th check box or option of the screen; a check box toggles.</summary>
        public void Check(int number)
        {
            var control = Find<View>().Where(v => v is CheckBox || v is RadioButton).ElementAt(number - 1);
            if (control is CheckBox box) box.IsChecked = !box.IsChecked;
            else ((RadioButton)control).IsChecked = true;
        }

        /// <summary>Selects the m-th item (from 1) of the n-th picker of the screen.</summary>
        public void Choose(int number, int item)
        {
            Find<Picker>()[number - 1].SelectedIndex = item - 1;
        }
    }
}
