/*
 * Builds the parts list for a chosen vehicle. LocalData returns the PartesHD rows that match the
 * Filtros, and each row is copied into a ViewModelItemParteHD. Each item's Imagen starts as a URL
 * built from ImagesBaseURL and its GYEP. Carga_Listado then asks ApiService for each part's photo
 * and switches Imagen to a local placeholder when none is found. Without a Filtros, only the title
 * is set and the list stays empty.
 */
using CatalogoRalleLix.Models;
using CatalogoRalleLix.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Maui.Controls;

namespace CatalogoRalleLix.ViewModels
{
    public class ViewModelListaPartesHD : BaseViewModel
    {
        LocalData BDD;


        ObservableCollection<ViewModelItemParteHD> lista_Partes = new ObservableCollection<ViewModelItemParteHD>();
        List<PartesHD> Lista_de_Partes = new List<PartesHD>();
        public ObservableCollection<ViewModelItemParteHD> Lista_Partes
        {
            get { return lista_Partes; }
            set { SetValue(ref lista_Partes, value); }
        }

        Filtros Filtro;
        public string TituloListado { get; set; }

        string tituloListado2 = "";
        public string TituloListado2
        {
            get { return tituloListado2; }
            set { SetValue(ref tituloListado2, value); }
        }

        /// <summary>
        /// With a filter, a fixed heading goes in TituloListado and the passed title in
        /// TituloListado2. Without one, the passed title is the heading.
        /// </summary>
        public ViewModelListaPartesHD(string Titulo, Filtros filtro = null)
        {
            TituloListado = Titulo;
            tituloListado2 = "";

            BDD = new LocalData();
            if (filtro != null)
            {
                Filtro = filtro;
                TituloListado = "Partes disponibles para el vehículo: ";
                TituloListado2 = Titulo;
            }
            else
            {
                TituloListado = Titulo;
            }

            LoadPartes();
        }

        /// <summary>
        /// Does nothing when no filter was given. Carga_Listado is async void, so this method
        /// returns before the photo checks finish.
        /// </summary>
        public void LoadPartes()
        {
            if (Filtro != null)
            {
                Lista_de_Partes = BDD.GetAllPartesHDFiltradas(Filtro);
                Lista_Partes = new ObservableCollection<ViewModelItemParteHD>(ToViewModelItemParte());
                Carga_Listado();
            }
        }

        IEnumerable<ViewModelItemParteHD> ToViewModelItemParte()
        {
            return Lista_de_Partes.Select(x =>
            new ViewModelItemParteHD()
            {
                Ano = x.Ano,
                Carrito = x.Carrito,
                Descripcion = x.Descripcion,
                Id = x.Id,
                Fabricante = x.Fabricante,
                Motor = x.Motor,
                GYEP = x.GYEP,
                Modelo = x.Modelo,
                Observaciones = x.Observaciones,
                Version = x.Version,
                Cantidad = x.Cantidad,
                Ubicacion = x.Ubicacion,
                Imagen = DameNombreImagenRuta(x.GYEP),
            });
        }


        /// <summary>
        /// Gives the name used for the photo lookup: the text before the first "(", trimmed, or
        /// else the whole GYEP. For example, "AB 12 (CD)" gives "AB 12".
        /// </summary>
        string DameNombreImagen(string NoElite)
        {
            string nfm = "";

            if (NoElite.Contains("("))
            {
                nfm = NoElite.Split('(')[0].Trim();
            }
            else
            {
                nfm = NoElite;
            }

            return nfm;
        }

        /// <summary>
        /// Applies the same name rule as DameNombreImagen, then puts the ImagesBaseURL resource in
        /// front and ".jpg" after.
        /// </summary>
        string DameNombreImagenRuta(string NoElite)
        {
            string nfm = "";

            if (NoElite.Contains("("))
            {
                nfm = NoElite.Split('(')[0].Trim();
            }
            else
            {
                nfm = NoElite;
            }
            return App.Current.Resources["ImagesBaseURL"].ToString() + nfm + ".jpg";
        }

        /// <summary>
        /// Checks the parts one at a time. A successful lookup leaves the URL from
        /// DameNombreImagenRuta in place, because Imagen is only overwritten on failure.
        /// </summary>
        async void Carga_Listado()
        {
            for (int i = 0; i < Lista_Partes.Count; i++)
            {
                var c = Lista_Partes[i];
                string imagenes = "";
                try
                {
                    // Inside this block the local name App means the ApiService instance, not the
                    // App class.
                    ApiService App = new ApiService();

                    var fm = await App.GetFoto(DameNombreImagen(c.GYEP));

                    if (fm.IsSuccess && fm.Result != null)
                    {
                        imagenes = fm.Result.ToString();
                    }
                }
                catch (Exception ex)
                {

                }

                // Imagen is a plain auto-property, so this assignment raises no property-changed
                // notification.
                if (imagenes == "")
                {
                    imagenes = "ic_noimage.jpg";
                    c.Imagen = imagenes;
                }
            }
        }


    }

}
