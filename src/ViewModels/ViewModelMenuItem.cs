/*
 * Represents one side-menu entry: an icon, a title and a page key, plus a command that opens the
 * page matching that key. Navigate compares PageName against fixed strings. For most keys it first
 * stores a new view model on the shared MainViewModel instance so the page can bind to it, then
 * pushes the page on App.Navigator and closes the master panel by setting IsPresented to false.
 * The web site key instead opens an external address through the launcher and leaves the menu
 * open. A key that matches no branch does nothing.
 */
using CatalogoRalleLix.Models;
using CatalogoRalleLix.Views;
using GalaSoft.MvvmLight.Command;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace CatalogoRalleLix.ViewModels
{
    public class ViewModelMenuItem
    {
        #region Properties

        public string Icon { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// Must equal one of the exact strings tested in Navigate; any other value makes the
        /// command do nothing.
        /// </summary>
        public string PageName { get; set; }

        #endregion Properties

        #region Command
        public System.Windows.Input.ICommand NavigateCommand
        {
            get
            {
                // A new RelayCommand is created on every read of the property.
                return new RelayCommand(Navigate);
            }
        }
        #endregion

        #region Methods
        private void Navigate()
        {
            if(this.PageName== "PageCatalogoMarcas")
            {
                // Starts the catalogue filter at level 0, passed straight to the page instead of
                // through MainViewModel.
                App.Navigator.PushAsync(new PageFiltros(new Filtros{ Nivel=0}));
                App.Master.IsPresented=false;
            }
            else if(this.PageName== "PageBusqueda")
            {
                MainViewModel.GetInstance().Busqueda = new ViewModelBusqueda();
                App.Navigator.PushAsync(new PageBusqueda());
                App.Master.IsPresented= false;
            }
            else if(this.PageName== "PageReferenciaCruzada")
            {
                MainViewModel mainViewModel = MainViewModel.GetInstance();
                // Clears the earlier parts list and search view models before cross references are
                // shown.
                mainViewModel.ListaPartes = null;
                mainViewModel.Busqueda = null;
                mainViewModel.ReferenciaCruzada = new ViewModelReferenciaCruzada();
                App.Navigator.PushAsync(new PageReferenciaCruzada());
                App.Master.IsPresented = false;
            }
            else if(this.PageName== "PageFavoritos")
            {
                MainViewModel mainViewModel = MainViewModel.GetInstance();
                // Rebuilt with no filter, so the new list loads favourites in its constructor and
                // "FAVORITOS" becomes its first heading.
                mainViewModel.ListaPartes = null;
                mainViewModel.ListaPartes = new ViewModelListaPartes("FAVORITOS");
                App.Navigator.PushAsync(new PageListaPartes());
                App.Master.IsPresented = false;
            }
            else if(this.PageName== "PageContacto")
            {
                MainViewModel mainViewModel = MainViewModel.GetInstance();
                mainViewModel.Contacto = new ViewModelContacto();
                App.Navigator.PushAsync(new PageContacto(),true);
                App.Master.IsPresented = false;
            }
            else if(this.PageName== "PageCarrito")
            {
                MainViewModel mainViewModel = MainViewModel.GetInstance();
                mainViewModel.Carrito = new ViewModelCarrito("Carrito de compras");
                App.Navigator.PushAsync(new PageCarrito( ),true);
                App.Master.IsPresented= false;
            }
            else if (this.PageName == "PageSitioWeb")
            {
                // Opens the site outside the app; nothing is pushed and the menu stays open.
                Launcher.OpenAsync(new System.Uri("http://www.catalogo-partes.example/"));
            }

        }
        #endregion
    }
}
