using System;
using System.Threading;
using CatalogoRalleLix.Interfaces;
using CatalogoRalleLix.ViewModels;
using CatalogoRalleLix.Views;
using Plataforma;
using Xamarin.Forms;

namespace CatalogoRalleLix.Inicio
{
    /// <summary>
    /// The program's start, as a phone's platform project holds it: it registers the platform's
    /// services, builds the app and starts it.
    /// </summary>
    public static class Program
    {
        public static App CreaApp()
        {
            // Comes first: building the App needs the platform services and system resources that
            // Iniciar registers.
            PlataformaTelefono.Iniciar();
            DependencyService.Register<IConfig, Config>();
            var app = new App();
            // Needs the built App, since it enables the page the App shows first and every later
            // one.
            PlataformaTelefono.Muestra(app);
            return app;
        }

        public static void Main()
        {
            App app = CreaApp();
            ViewModelUpdate update = MainViewModel.GetInstance().Update;
            update.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(ViewModelUpdate.Mensaje))
                {
                    Console.WriteLine("[inicio] " + update.Mensaje);
                }
            };
            app.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage) && app.MainPage is MainsPage pagina)
                {
                    var main = (MainViewModel)pagina.Flyout.BindingContext;
                    Console.WriteLine("[menú] " + main.Fecha_Actualizacion);
                    Console.WriteLine("[menú] " + main.Version_Sistema_BD);
                    foreach (var menu in main.Menus)
                    {
                        Console.WriteLine("[menú] " + menu.Title);
                    }
                }
            };
            app.SendStart();
            // Polls until IsRunning is false, which Actualizar sets after swapping the page or
            // leaving the inactive message.
            while (update.IsRunning)
            {
                Thread.Sleep(50);
            }
        }
    }
}
