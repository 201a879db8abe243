/*
 * Runs a part search against the local database and exposes the results as item view models for a
 * list. SearchCommand calls LoadPartes, which checks Filter, queries LocalData with the
 * upper-cased text, sets the no-results flag, and then replaces Lista_Partes with a freshly mapped
 * collection. Every search assigns a new collection rather than changing the existing one, so the
 * setter's change notification is what updates the bound list.
 */
using CatalogoRalleLix.Models;
using CatalogoRalleLix.Services;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace CatalogoRalleLix.ViewModels
{
    public class ViewModelBusqueda : BaseViewModel
    {
        private ObservableCollection<ViewModelItemParte> lista_Partes;
        private bool listViewIsRefreshing;
        private string filter;
        private List<Partes> Lista_de_Partes;
        private LocalData BDD;
        private bool avisoSinResultados;

        public ObservableCollection<ViewModelItemParte> Lista_Partes
        {
            get => lista_Partes;
            set => SetValue(ref lista_Partes, value);
        }

        public bool ListViewIsRefreshing
        {
            get => listViewIsRefreshing;
            set => SetValue(ref listViewIsRefreshing, value);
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

        public ViewModelBusqueda()
        {
            BDD = new LocalData();
        }

        /// <summary>
        /// A null or empty filter returns without any alert and leaves the previous results in
        /// place; a filter shorter than four characters only shows the alert.
        /// </summary>
        public async void LoadPartes()
        {
            if (!string.IsNullOrEmpty(Filter))
            {
                if (Filter.Length < 4)
                {
                    await Application.Current.MainPage.DisplayAlert("Error", "La busqueda debe contener mínimo 4 caracteres", "Aceptar");
                }
                else
                {
                    // The four-character minimum is checked on the text as typed, before it is
                    // upper-cased for the query.
                    Lista_de_Partes = BDD.GetAllPartesPorBusqueda(Filter.ToUpper());
                    if (Lista_de_Partes.Count > 0)
                    {
                        AvisoSinResultados = false;
                    }
                    else
                    {
                        AvisoSinResultados = true;
                    }
                    // Assigned even when the query finds nothing, so the list is cleared to an
                    // empty collection while AvisoSinResultados is true.
                    this.Lista_Partes = new ObservableCollection<ViewModelItemParte>(ToViewModelItemParte());
                }
            }
        }

        /// <summary>
        /// Each part's Favorito value goes to the item constructor, and the other fields are copied
        /// one by one.
        /// </summary>
        private IEnumerable<ViewModelItemParte> ToViewModelItemParte()
        {
            return this.Lista_de_Partes.Select(x => new ViewModelItemParte(x.Favorito)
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
                Imagen = (Application.Current.Resources["ImagesBaseURL"]).ToString() + x.NoElite.Split('(')[0].Trim() + ".jpg",
            });
        }

        /// <summary>
        /// Every read of this property creates a new RelayCommand that is bound to LoadPartes.
        /// </summary>
        public ICommand SearchCommand
        {
            get
            {
                return new RelayCommand(LoadPartes);
            }
        }
    }
}
