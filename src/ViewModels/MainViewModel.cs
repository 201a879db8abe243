/*
 * Holds the app's shared top-level view model: the menu entries and slots for each screen's view
 * model and filter view models. Constructing it records the object in a static field, so
 * GetInstance hands back that object afterwards and creates one only when none has been built yet.
 * The constructor fills only Principal and the menu, so every other view model property stays null
 * until something assigns it.
 */
using CatalogoRalleLix.Infrastructure;
using CatalogoRalleLix.Services;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace CatalogoRalleLix.ViewModels
{
    public class MainViewModel
    {
        /// <summary>
        /// Overwritten by every constructor call, so the most recently built MainViewModel is the
        /// one GetInstance returns.
        /// </summary>
        private static MainViewModel instance;
        public ObservableCollection<ViewModelMenuItem> Menus { get; set; }
        public string Fecha_Actualizacion { get; set; }
        public string Version_Sistema_BD { get; set; }
        public ViewModelFiltros FiltroMarcas { get; set; }
        public ViewModelFiltros FiltroModelos { get; set; }
        public ViewModelFiltros FiltroAños { get; set; }
        public ViewModelFiltros FiltroMotor { get; set; }
        public ViewModelPrincipal Principal { get; set; }
        public ViewModelContacto Contacto { get; set; }
        public ViewModelCarrito Carrito { get; set; }
        public ViewModelUpdate Update { get; set; }
        public ViewModelBusqueda Busqueda { get; set; }
        public ViewModelDetalles Detalles { get; set; }
        public ViewModelListaPartes ListaPartes { get; set; }
        public ViewModelReferenciaCruzada ReferenciaCruzada { get; set; }

        /// <summary>
        /// The instance is recorded before Principal is built, so code that runs while
        /// ViewModelPrincipal is being constructed can already reach this object through
        /// GetInstance.
        /// </summary>
        public MainViewModel()
        {
            instance = this;
            Principal = new ViewModelPrincipal();

            LoadMenu();
        }

        /// <summary>
        /// When no instance exists yet, the returned object is stored by its own constructor, so
        /// later calls return that same object.
        /// </summary>
        public static MainViewModel GetInstance()
        {
            if (instance == null)
            {
                return new MainViewModel();
            }
            return instance;
        }

        /// <summary>
        /// Builds a new collection of six entries in a fixed order, which is the order the menu
        /// shows them in; each PageName is a plain string that has to match a page name elsewhere.
        /// </summary>
        private void LoadMenu()
        {
            Menus = new ObservableCollection<ViewModelMenuItem>();
            Menus.Add(new ViewModelMenuItem
            {
                Icon = "ic_catalogo_ARP",
                PageName = "PageCatalogoMarcas",
                Title = "Catálogo ARP",
            });
            Menus.Add(new ViewModelMenuItem
            {
                Icon = "ic_busqueda",
                PageName = "PageBusqueda",
                Title = "Búsqueda",
            });
            Menus.Add(new ViewModelMenuItem
            {
                Icon = "ic_ref_cruzada",
                PageName = "PageReferenciaCruzada",
                Title = "Referencia Cruzada",
            });
            Menus.Add(new ViewModelMenuItem
            {
                Icon = "ic_favoritos",
                PageName = "PageFavoritos",
                Title = "Favoritos",
            });
            Menus.Add(new ViewModelMenuItem
            {
                Icon = "ic_carrito",
                PageName = "PageCarrito",
                Title = "Carrito",
            });
            Menus.Add(new ViewModelMenuItem
            {
                Icon = "ic_SitioWeb",
                PageName = "PageSitioWeb",
                Title = "Sitio Web",
            });
        }
    }
}
