/*
 * Searches cross-reference records in the local database using the text bound to Filter.
 * SearchCommand runs LoadReferenciaCruzada, which rejects empty text or text shorter than 4
 * characters with an alert. Otherwise it queries in upper case, sets AvisoSinResultados when
 * nothing is found, and replaces the bound list with mapped item view models. Nothing is loaded
 * when the view model is created.
 */
using CatalogoRalleLix.Models;
using CatalogoRalleLix.Services;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace CatalogoRalleLix.ViewModels
{
    public class ViewModelReferenciaCruzada : BaseViewModel
    {

        ObservableCollection<ViewModelItemReferenciaCruzada> lista_ReferenciaCruzada;
        string filter;
        List<Referencia_Cruzada> Lista_de_ReferenciaCruzada;
        LocalData BDD;
        /// <summary>
        /// True after a search that finds no matches, so the view can show a notice; it keeps its
        /// previous value when the input is rejected.
        /// </summary>
        bool avisoSinResultados;

        public ObservableCollection<ViewModelItemReferenciaCruzada> Lista_ReferenciaCruzada
        {
            get => lista_ReferenciaCruzada;
            set => SetValue(ref lista_ReferenciaCruzada, value);
        }

        public string Filter
        {
            get => filter;
            set => SetValue(ref filter, value);
        }

        public bool AvisoSinResultados
        {
            get => avisoSinResultados;
            set => SetValue(ref avisoSinResultados, value);
        }

        public ViewModelReferenciaCruzada()
        {
            BDD = new LocalData();
        }

        /// <summary>
        /// Checks null or empty first, then length, so "AB1" (3 characters) gets the minimum-length
        /// alert and no query runs. Alerts are shown on the current MainPage.
        /// </summary>
        async void LoadReferenciaCruzada()
        {
            if (String.IsNullOrEmpty(Filter))
            {
                await Application.Current.MainPage.DisplayAlert("Error", "Introduzca lo que quiere buscar.", "Aceptar");
            }
            else if (Filter.Length < 4)
            {
                await Application.Current.MainPage.DisplayAlert("Error", "La busqueda debe contener mínimo 4 caracteres", "Aceptar");
            }
            else
            {
                // The filter is upper-cased before the query, so "ab12" and "AB12" search for the
                // same thing.
                Lista_de_ReferenciaCruzada = BDD.GetReferenciaCruzada(Filter.ToUpper());

                if (Lista_de_ReferenciaCruzada.Count > 0)
                {
                    AvisoSinResultados = false;
                }
                else
                {
                    AvisoSinResultados = true;
                }
                    // Assigned even when no rows come back, so an earlier result list is cleared.
                    Lista_ReferenciaCruzada = new ObservableCollection<ViewModelItemReferenciaCruzada>(ToViewModelItemParte());
            }
        }

        IEnumerable<ViewModelItemReferenciaCruzada> ToViewModelItemParte()
        {
            // Copies the six fields of each row into a new item view model; this runs when the
            // ObservableCollection constructor enumerates the result.
            return Lista_de_ReferenciaCruzada.Select(x => new ViewModelItemReferenciaCruzada()
            {
                Id = x.Id,
                No_Fabricante = x.No_Fabricante,
                NombreFabricante =x.NombreFabricante,
                Comentario = x.Comentario,
                Tipo = x.Tipo,
                No_Elite = x.No_Elite,
            });
        }

        #region Command
        public System.Windows.Input.ICommand SearchCommand
        {
            get
            {
                // A new command is built on each read; invoking it runs the search with the
                // current Filter.
                return new RelayCommand(LoadReferenciaCruzada);
            }
        }
        #endregion
    }
}
