/*
 * Builds the fixed side-menu entries in display order: catalogue, search, cross reference,
 * favourites, cart and web site. Each entry's PageName is the key that ViewModelMenuItem.Navigate
 * switches on, so the two lists must be kept in step; Navigate also handles a contact key that has
 * no entry here.
 */
using System.Collections.ObjectModel;

namespace CatalogoRalleLix.ViewModels
{
    public class ViewModelPrincipal:BaseViewModel
    {
        /// <summary>
        /// Filled once in the constructor. Adding items notifies the view because the collection is
        /// observable, but replacing the collection does not, since this is a plain auto-property.
        /// </summary>
        public ObservableCollection<ViewModelMenuItem> MenusPrincipal { get; set; }

        public ViewModelPrincipal()
        {
            MenusPrincipal = new ObservableCollection<ViewModelMenuItem>();

            // Entries appear in the menu in insertion order.
            MenusPrincipal.Add(new ViewModelMenuItem
            {
                Icon = "ic_catalogo_ARPCol",
                PageName = "PageCatalogoMarcas",
                Title = "Catálogo ARP"
            });

            MenusPrincipal.Add(new ViewModelMenuItem
            {
                Icon = "ic_busquedaCol",
                PageName = "PageBusqueda",
                Title = "Búsqueda"
            });

            MenusPrincipal.Add(new ViewModelMenuItem
            {
                Icon = "ic_ref_cruzadaCol",
                PageName = "PageReferenciaCruzada",
                Title = "Referencia Cruzada"
            });

            MenusPrincipal.Add(new ViewModelMenuItem
            {
                Icon = "ic_favoritosCol",
                PageName = "PageFavoritos",
                Title = "Favoritos"
            });

            MenusPrincipal.Add(new ViewModelMenuItem
            {
                Icon = "ic_contactoCol",
                PageName = "PageCarrito",
                Title = "Carrito"
            });

            MenusPrincipal.Add(new ViewModelMenuItem
            {
                Icon = "ic_sitioCol",
                PageName = "PageSitioWeb", 
                Title = "Sitio Web"
            });
        }
    }
}
