// Plain stand-in for the phone's platform: Xamarin.Forms has no platform package that runs here.
// It gives Xamarin.Forms what a platform project gives it (platform services, the idiom, the
// system resources, the app's isolated storage, where Xamarin.Forms caches images) and shows no
// screen: every alert is printed and answered, and pages are never drawn.
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Plataforma
{
    public static class PlataformaTelefono
    {
        static readonly object suscriptor = new object();
        static bool iniciada;

        /// <summary>
        /// Sets up the platform once per process, before the app is built.
        /// </summary>
        public static void Iniciar()
        {
            if (iniciada)
            {
                return;
            }
            iniciada = true;
            Device.PlatformServices = new ServiciosPlataforma();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(new RecursosSistema());
            MessagingCenter.Subscribe<Page, AlertArguments>(suscriptor, Page.AlertSignalName, MuestraAlerta);
        }

        /// <summary>
        /// Shows the app: as a platform does with the page it shows, each main page is enabled, so
        /// its alerts reach this stand-in.
        /// </summary>
        public static void Muestra(Application app)
        {
            app.MainPage.IsPlatformEnabled = true;
            app.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                {
                    app.MainPage.IsPlatformEnabled = true;
                }
            };
        }

        static void MuestraAlerta(Page pagina, AlertArguments alerta)
        {
            Console.WriteLine("[alerta] " + alerta.Title + ": " + alerta.Message);
            alerta.SetResult(true);
        }
    }

    class RecursosSistema : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary();
        }
    }

    /// <summary>
    /// The app's isolated storage, as a phone's platform gives it: this machine's store for the
    /// application, a folder under the user's local application data.
    /// </summary>
    class AlmacenAislado : IIsolatedStorageFile
    {
        readonly IsolatedStorageFile almacen = IsolatedStorageFile.GetUserStoreForApplication();

        public Task CreateDirectoryAsync(string path)
        {
            almacen.CreateDirectory(path);
            return Task.CompletedTask;
        }

        public Task<bool> GetDirectoryExistsAsync(string path)
        {
            return Task.FromResult(almacen.DirectoryExists(path));
        }

        public Task<bool> GetFileExistsAsync(string path)
        {
            return Task.FromResult(almacen.FileExists(path));
        }

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path)
        {
            return Task.FromResult(almacen.GetLastWriteTime(path));
        }

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access)
        {
            return Task.FromResult<Stream>(almacen.OpenFile(path, mode, access));
        }

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
        {
            return Task.FromResult<Stream>(almacen.OpenFile(path, mode, access, share));
        }
    }

    class ServiciosPlataforma : IPlatformServices
    {
        public bool IsInvokeRequired => false;

        public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;

        public string RuntimePlatform => "Plataforma";

        public void BeginInvokeOnMainThread(Action action)
        {
            action();
        }

        public Ticker CreateTicker()
        {
            throw new NotSupportedException("Esta plataforma no anima.");
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public string GetHash(string input)
        {
            return GetMD5Hash(input);
        }

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(input))).Replace("-", "");
            }
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small:
                case NamedSize.Caption: return 12;
                case NamedSize.Medium:
                case NamedSize.Subtitle: return 16;
                case NamedSize.Large:
                case NamedSize.Header: return 20;
                case NamedSize.Title: return 24;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name)
        {
            return Color.Default;
        }

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            return new HttpClient().GetStreamAsync(uri);
        }

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            return new AlmacenAislado();
        }

        public void OpenUriAction(Uri uri)
        {
            Console.WriteLine("[launcher] Abre: " + uri);
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ =>
            {
                if (!callback())
                {
                    timer.Dispose();
                }
            }, null, interval, interval);
        }

        public void QuitApplication()
        {
        }

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            return new SizeRequest();
        }
    }
}
