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
    public abstract class AppTest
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
    }
}
