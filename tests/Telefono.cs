using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CatalogoRalleLix.Inicio;
using CatalogoRalleLix.ViewModels;
using Microsoft.AspNetCore.Builder;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CatalogoRalleLix.Pruebas
{
    /// <summary>
    /// Runs the app as the phone does, each time with its database in a new folder and what it
    /// prints captured; the server replacement runs in this process.
    /// </summary>
    public static class Telefono
    {
        public const string SinServidor = "http://localhost:1/";
        static WebApplication servidor;

        public static StringWriter Salida { get; private set; }

        public static string Servidor()
        {
            if (servidor == null)
            {
                servidor = CatalogServer.Servidor.Crea(new[] { "--urls", "http://127.0.0.1:0" });
                servidor.StartAsync().GetAwaiter().GetResult();
            }
            return servidor.Urls.First() + "/";
        }

        /// <summary>
        /// Builds the app with its servers at urlBase; the connection probe goes there too.
        /// </summary>
        public static App Crea(string urlBase = SinServidor)
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "CatalogoRalleLix-" + Guid.NewGuid().ToString("N")));
            Environment.SetEnvironmentVariable("CONNECTIVITY_PROBE", new Uri(urlBase).Authority);
            Salida = new StringWriter();
            Console.SetOut(Salida);
            App app = Program.CreaApp();
            app.Resources["URLBase"] = urlBase;
            app.Resources["ContactoDistribuidorBaseURL"] = urlBase + "distribuidor/";
            app.Resources["ImagesBaseURL"] = urlBase + "imagenes/";
            return app;
        }

        public static Task Inicia(App app)
        {
            app.SendStart();
            return Espera(() => !MainViewModel.GetInstance().Update.IsRunning);
        }

        /// <summary>
        /// The app opened on a local catalogue that ActualizaDatos filled from the replacement.
        /// </summary>
        public static async Task<MainViewModel> ConCatalogo()
        {
            App app = Crea(Servidor());
            await MainViewModel.GetInstance().Update.ActualizaDatos();
            await Inicia(app);
            return MainViewModel.GetInstance();
        }

        public static async Task Espera(Func<bool> condicion)
        {
            for (int i = 0; i < 400 && !condicion(); i++)
            {
                await Task.Delay(50);
            }
            Assert.True(condicion());
        }

        /// <summary>
        /// The alerts shown since the app was built, as "Title: Message".
        /// </summary>
        public static string[] Alertas()
        {
            return Salida.ToString().Split('\n').Where(x => x.StartsWith("[alerta] ")).Select(x => x.Substring(9).TrimEnd('\r')).ToArray();
        }
    }
}
