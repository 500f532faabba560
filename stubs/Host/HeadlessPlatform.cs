// Stand-in for the phone's Xamarin.Forms platform: no renderer runs here, so these services
// answer for it headless. Opened addresses are printed.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Welronia.Apps.BTgl.Host
{
    class HeadlessPlatform : IPlatformServices
    {
        public bool IsInvokeRequired => false;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => "Host";

        // One thread plays the main thread: what is sent to it runs at once.
        public void BeginInvokeOnMainThread(Action action) => action();

        public Ticker CreateTicker() => new HeadlessTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            return string.Concat(MD5.HashData(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: case NamedSize.Caption: return 12;
                case NamedSize.Medium: return 16;
                case NamedSize.Large: case NamedSize.Subtitle: return 20;
                case NamedSize.Title: case NamedSize.Header: return 24;
                default: return 14;
            }
        }

        /// <summary>
        /// Every name gives Color.Default, where a device returns its named system colour.
        /// </summary>
        public Color GetNamedColor(string name) => Color.Default;

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            throw new NotSupportedException("The host has no network.");
        }

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            throw new NotSupportedException("The host has no isolated storage.");
        }

        public void OpenUriAction(Uri uri) => Phone.Output.WriteLine("[Abrir] " + uri);

        /// <summary>
        /// The callback runs on a thread-pool thread after each delay, not on the main thread as it
        /// does on a device.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Task.Run(async () =>
            {
                do
                {
                    await Task.Delay(interval);
                }
                while (callback());
            });
        }

        public void QuitApplication() => Phone.Output.WriteLine("[Salir]");

        // Nothing is measured without a renderer.
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);

        class HeadlessTicker : Ticker
        {
            /// <summary>
            /// Empty, so no frames are signalled and animations never advance, unlike a device
            /// ticker.
            /// </summary>
            protected override void EnableTimer()
            {
            }

            protected override void DisableTimer()
            {
            }
        }
    }

    class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}
