// Stand-in for the phone OS's Xamarin.Forms platform (the host, not here): it gives Forms its
// platform services, system resources and idiom, answers alerts with their cancel choice, and
// makes the application data folder, so that an Application runs on net10.0 without a screen.
using System;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FormsPlatform
{
    public static class Platform
    {
        private static bool initialized;

        /// <summary>Sets the stand-in up once; runs before the first Application is created.</summary>
        public static void Init()
        {
            if (initialized)
                return;
            initialized = true;
            Device.PlatformServices = new PlatformServices();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            // Each alert resolves at once with false, the cancel choice, where the real platform
            // shows a dialog and waits for a tap.
            MessagingCenter.Subscribe<Page, AlertArguments>(typeof(Platform), Page.AlertSignalName, (page, alert) => alert.SetResult(false));
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create));
        }

        /// <summary>Shows the application's main page, and each one that replaces it, as the OS would.</summary>
        public static void Run(Application application)
        {
            ShowMainPage(application);
            application.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                    ShowMainPage(application);
            };
        }

        private static void ShowMainPage(Application application)
        {
            if (application.MainPage != null)
                application.MainPage.IsPlatformEnabled = true;
        }

        private class SystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        /// <summary>The app's own file store (Forms caches downloaded images in it), a folder of app data.</summary>
        private class UserStore : IIsolatedStorageFile
        {
            private static readonly string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "UserStore");

            public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Path.Combine(root, path)));

            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Path.Combine(root, path)));

            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Path.Combine(root, path)));

            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Path.Combine(root, path))));

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) =>
                Task.FromResult<Stream>(new FileStream(Path.Combine(root, path), mode, access, share));
        }

        /// <summary>
        /// Enabling this ticker starts nothing, so Forms animations never advance here, unlike on
        /// the real platform, whose ticker is driven by frames.
        /// </summary>
        private class NoTicker : Ticker
        {
            protected override void EnableTimer() { }
            protected override void DisableTimer() { }
        }

        private class PlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => false;

            public string RuntimePlatform => Device.Android;

            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            /// <summary>
            /// Runs the action at once on the calling thread, whereas the real platform posts it to
            /// the UI thread to run later.
            /// </summary>
            public void BeginInvokeOnMainThread(Action action) => action();

            public Ticker CreateTicker() => new NoTicker();

            public System.Reflection.Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

            public string GetHash(string input) => GetMD5Hash(input);

            public string GetMD5Hash(string input)
            {
                using (var md5 = MD5.Create())
                    return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(input))).Replace("-", "");
            }

            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                switch (size)
                {
                    case NamedSize.Micro: return 10;
                    case NamedSize.Small: return 12;
                    case NamedSize.Large: return 20;
                    default: return 14;
                }
            }

            public Color GetNamedColor(string name) => Color.Default;

            public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
            {
                using (var client = new HttpClient())
                    return new MemoryStream(await client.GetByteArrayAsync(uri, cancellationToken));
            }

            public IIsolatedStorageFile GetUserStoreForApplication() => new UserStore();

            /// <summary>
            /// Opening a URI does nothing here, whereas the real platform hands it to another app.
            /// </summary>
            public void OpenUriAction(Uri uri) { }

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(state => { if (!callback()) timer.Dispose(); }, null, interval, interval);
            }

            public void QuitApplication() { }

            /// <summary>
            /// Each native view measures as zero here, whereas the real platform measures the
            /// native control.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);
        }
    }
}
