/*
 * Drives a step-by-step vehicle filter for the HD catalog. Each page lists the choices that
 * LocalData returns for the current Filtros. Picking an item either opens the next filter page
 * with that item as its filter or, at Nivel 4, opens the parts list for the chosen vehicle. Nivel
 * sets both the prompt text and which of these happens. The chosen item is passed on as is,
 * carrying Marca, Modelo, Ano and Motor forward.
 */
using CatalogoRalleLix.Models;
using CatalogoRalleLix.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Microsoft.Maui.Controls;

namespace CatalogoRalleLix.ViewModels
{
    public class ViewModelFiltrosHD : BaseViewModel
    {

        ObservableCollection<ViewModelItemFiltroHD> lista_Filtros = new ObservableCollection<ViewModelItemFiltroHD>();

        List<Filtros> Lista_de_Filtros = new List<Filtros>();

        Filtros filtro;

        public ObservableCollection<ViewModelItemFiltroHD> Lista_Filtros
        {
            get { return lista_Filtros; }
            set { SetValue(ref lista_Filtros, value); }
        }

        bool listViewIsRefreshing;
        public bool ListViewIsRefreshing
        {
            get { return listViewIsRefreshing; }
            set { SetValue(ref listViewIsRefreshing, value); }
        }

        public string Etiqueta_Filtro { get; set; }

        public ViewModelFiltrosHD(Filtros filtros)
        {
            Etiqueta_Filtro = "";
            filtro = filtros;

            // Levels 0 to 3 each get a prompt naming the choices made so far. Any other level
            // leaves the label empty.
            if (filtros.Nivel == 0)
            {
                Etiqueta_Filtro = "Seleccione una Fabricante";
            }
            else if (filtros.Nivel == 1)
            {
                Etiqueta_Filtro = "Seleccione un Modelo de " + filtros.Marca;
            }
            else if (filtros.Nivel == 2)
            {
                Etiqueta_Filtro = "Seleccione el Año para:\n" + filtros.Modelo + " - " + filtros.Marca;
            }
            else if (filtros.Nivel == 3)
            {
                Etiqueta_Filtro = "Seleccione el Motor para:\n" + filtros.Modelo + " - " + filtros.Marca + " (" + filtros.Ano + ")";
            }

            LoadFiltros();
        }

        void LoadFiltros()
        {
            LocalData BDD = new LocalData();
            Lista_de_Filtros = BDD.GetFiltrosHD(filtro);
            Lista_Filtros = new ObservableCollection<ViewModelItemFiltroHD>(ToViewModelItemFiltro());

        }

        IEnumerable<ViewModelItemFiltroHD> ToViewModelItemFiltro()
        {
            // Copies each Filtros into an item that carries a select command. The Select is
            // deferred, but the ObservableCollection constructor enumerates it at once.
            return Lista_de_Filtros.Select(x =>
            new ViewModelItemFiltroHD()
            {
                Mostrar = x.Mostrar,
                Marca = x.Marca,
                Motor = x.Motor,
                Modelo = x.Modelo,
                Nivel = x.Nivel,
                Ano = x.Ano,
                Id = x.Id,
            });
        }
    }

    public class ViewModelItemFiltroHD : Filtros
    {
        public ICommand SelectFiltroCommand
        {
            get { return new Command(SelectFiltro); }
        }

        /// <summary>
        /// At Nivel 4 the vehicle is fully chosen. The parts-list view model is stored on
        /// App.MasterViewModel before its page is pushed. Any other level pushes a new filter page
        /// with this item as its Filtros.
        /// </summary>
        async void SelectFiltro()
        {
            if (Nivel == 4)
            {
                // The title joins the four choices with " / ", e.g. "M / X / 2010 / V8".
                App.MasterViewModel.ListaPartesHD = new ViewModelListaPartesHD(Marca + " / " + Modelo + " / " + Ano + " / " + Motor, this);
                await App.Navigator.PushAsync(new Views.PageListaPartesHD());

            }
            else
            {
                await App.Navigator.PushAsync(new Views.PageFiltrosHD(this));
            }
        }
    }
}
