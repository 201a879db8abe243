/*
 * Builds the list of parts shown on a parts page from the local database, either the parts
 * matching a vehicle filter or the user's favourites. The constructor sets the heading texts
 * depending on whether a filter was passed, then calls LoadPartes. LoadPartes fetches the model
 * rows, maps each one to an item view model with an image address, and replaces the bound
 * collection in a single assignment, so the view gets one property change. In favourites mode,
 * each load recomputes the second heading from the number of parts found.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CatalogoRalleLix.Models;
using CatalogoRalleLix.Services;
using CatalogoRalleLix.Views;
using Xamarin.Forms;

namespace CatalogoRalleLix.ViewModels
{
    public class ViewModelListaPartes : BaseViewModel
    {
        /// <summary>
        /// The collection is replaced as a whole rather than edited in place, and SetValue raises
        /// the change notification so bindings pick up the new collection.
        /// </summary>
        public ObservableCollection<ViewModelItemParte> Lista_Partes
        {
            get => lista_Partes;
            set => SetValue(ref lista_Partes, value);
        }
        #region Atributos

        ObservableCollection<ViewModelItemParte> lista_Partes;
        /// <summary>
        /// Holds the raw rows from the last query; ToViewModelItemParte reads from it, so
        /// LoadPartes must fill it before mapping.
        /// </summary>
        List<Partes> Lista_de_Partes;
        LocalData BDD;
        /// <summary>
        /// When null, the list shows favourites; when set, it shows filtered parts. It is only
        /// assigned in the constructor.
        /// </summary>
        Filtros Filtro;
        string tituloListado2;
        #endregion Atributos

        #region Propiedades

        public string TituloListado { get; set; }

        public string TituloListado2
        {
            get => tituloListado2;
            set => SetValue(ref tituloListado2, value);
        }
        #endregion Propiedades

        #region Constructor
        /// <summary>
        /// With a filter, Titulo becomes the second heading and the first heading is fixed text;
        /// without one, Titulo is the first heading and LoadPartes fills the second.
        /// </summary>
        public ViewModelListaPartes(string Titulo ,Filtros filtro = null)
        {
            BDD = new LocalData();
            if (filtro != null)
            {
                this.Filtro = filtro;
                TituloListado = "Partes disponibles para el vehículo: ";
                TituloListado2 = Titulo;
            }
            else
            {
                TituloListado = Titulo;
            }
            LoadPartes();
        }
        #endregion Constructor

        #region Métodos
        /// <summary>
        /// Can be called again to refresh; each call runs a fresh query and rebuilds Lista_Partes.
        /// </summary>
        public void LoadPartes()
        {
            if (Filtro != null)
            {//Filtro por estructura
                Lista_de_Partes = BDD.GetAllPartesFiltradas(Filtro);
            }
            else
            {//Quiere ver sus Favoritos
                Lista_de_Partes = BDD.GetAllPartesFavoritas();

                // For example, 3 favourites gives "Usted tiene 3 piezas Favoritas".
                if (Lista_de_Partes.Count > 0)
                    TituloListado2 = "Usted tiene " + Lista_de_Partes.Count + " piezas Favoritas";
                else
                    TituloListado2 = "Aún no tiene piezas Favoritas";
            }

            Lista_Partes = new ObservableCollection<ViewModelItemParte>(ToViewModelItemParte());

        }


        IEnumerable<ViewModelItemParte> ToViewModelItemParte()
        {
            // The Select is lazy and runs when the ObservableCollection constructor enumerates it,
            // so every load creates new item objects that carry each part's Favorito state.
            return Lista_de_Partes.Select(x => new ViewModelItemParte(x.Favorito)
            {
                Ano = x.Ano,
                Carrito = x.Carrito,
                Descripcion = x.Descripcion,
                Id = x.Id,
                Marca = x.Marca,
                Motor = x.Motor,
                NoElite = x.NoElite,
                Modelo = x.Modelo,
                Numero = x.Numero,
                Observaciones = x.Observaciones,
                Tipo = x.Tipo,
                Version = x.Version,
                Imagen = DameNombreImagen(x.NoElite)
            });
        }

        /// <summary>
        /// Keeps only the text before the first "(" in the part number, trimmed, so "AB12 (X)"
        /// becomes "AB12"; it then prefixes the ImagesBaseURL app resource and appends ".jpg".
        /// </summary>
        private string DameNombreImagen(string NoElite)
        {
            string txt = "";
            if (NoElite.Contains("("))
            {
                txt = NoElite.Split('(')[0].Trim();
            }
            else
            {
                txt = NoElite;
            }
            return Application.Current.Resources["ImagesBaseURL"] + txt + ".jpg";
        }
        #endregion Métodos
    }
}
