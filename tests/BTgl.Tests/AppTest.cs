using System;
using System.IO;
using Welronia.Apps.BTgl.Host;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Welronia.Apps.BTgl.Tests
{
    /// <summary>
    /// Starts the app on the phone stand-in, with its data folder (settings, contacts, drafts,
    /// saved files) in a new temporary folder and what it prints kept.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        protected readonly StringWriter Output = new StringWriter();
        protected readonly string DataFolder = Path.Combine(Path.GetTempPath(), "btgl-tests-" + Guid.NewGuid().ToString("N"));
        protected Phone Phone;

        protected AppTest()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataFolder);
            Phone.Output = Output;
            Phone = Phone.Start();
        }

        public void Dispose()
        {
            if (Directory.Exists(DataFolder)) Directory.Delete(DataFolder, true);
        }

        protected void Restart(TargetIdiom idiom)
        {
            Phone = Phone.Start(idiom);
        }

        /// <summary>What the screen shows now.</summary>
        protected string Screen()
        {
            Output.GetStringBuilder().Clear();
            Phone.PrintScreen();
            return Output.ToString();
        }

        /// <summary>Opens the n-th calculation of the calculator list from the home screen.</summary>
        protected void OpenCalculation(int number)
        {
            Phone.Tap(2);
            Phone.Tap(number);
        }

        /// <summary>
        /// Global comfort up to its third step: sedentary activity (70 W/m²), W = 0 W/m², overalls
        /// (0.5 clo) and the first seat.
        /// </summary>
        protected void EnterActivityAndClothing()
        {
            OpenCalculation(1);
            Phone.Choose(1, 3);
            Phone.Type(1, "0");
            Phone.Press("Siguiente");
            Phone.Check(19);
            Phone.Press("Siguiente");
        }

        /// <summary>
        /// Global comfort to its result with ta = tr = 22 ºC and 0.1 m/s; the humidity as the n-th
        /// option (relative, vapour pressure, wet bulb). By default, ISO 7730's example.
        /// </summary>
        protected void CalculateGlobalComfort(int humidityOption = 1, string humidity = "60")
        {
            EnterActivityAndClothing();
            Phone.Type(1, "22");
            Phone.Type(2, "22");
            Phone.Type(3, "0,1");
            Phone.Check(1 + humidityOption);
            Phone.Type(3 + humidityOption, humidity);
            Phone.Press("Calcular");
        }
    }
}
