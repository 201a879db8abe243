/*
 * Shows one step of a vehicle drill-down (brand, model, year, engine), chosen by the Nivel of the
 * given Filtros. The constructor sets the prompt text from the level and the values picked so far.
 * It then asks LocalData.GetFiltros for that step's options and wraps each one as a
 * ViewModelItemFiltro, whose own command moves on to the next step.
 */
using CatalogoRalleLix.Models;
using CatalogoRalleLix.Services;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace CatalogoRalleLix.ViewModels
{
    public class ViewModelFiltros : BaseViewModel
    {
        private ObservableCollection<ViewModelItemFiltro> lista_Filtros;
        private bool listViewIsRefreshing;
        private Filtros filtro;
        private List<Filtros> Lista_de_Filtros;

        public ObservableCollection<ViewModelItemFiltro> Lista_Filtros 
        { 
            get { return this.lista_Filtros; }
            set { SetValue(ref this.lista_Filtros, value); } 
        }
        public bool ListViewIsRefreshing
        {
            get { return this.listViewIsRefreshing; }
            set { SetValue(ref this.listViewIsRefreshing, value); }
        }
        public string Etiqueta_Filtro
        {
            get; set;
        }

        /// <summary>
        /// Levels 0 to 3 get a prompt; any other level leaves Etiqueta_Filtro null. For example,
        /// Nivel 2 with Modelo "X" and Marca "Y" gives "Para el X Y\nSeleccione el año del
        /// vehículo".
        /// </summary>
        public ViewModelFiltros(Filtros filtros)
        {
            filtro = filtros;
            if (filtros.Nivel == 0)
            {
                Etiqueta_Filtro = "Seleccione una Marca";
            }
            else if (filtros.Nivel == 1)
            {
                Etiqueta_Filtro = "Seleccione un Modelo de " + filtros.Marca;
            }
            else if (filtros.Nivel == 2)
            {
                Etiqueta_Filtro = "Para el " + filtros.Modelo + " " + filtros.Marca + "\nSeleccione el año del vehículo";
            }
            else if (filtros.Nivel == 3)
            {
                Etiqueta_Filtro = "Para el " + filtros.Modelo + " " + filtros.Marca + " " + filtros.Ano.ToString() + "\nSeleccione el Motor";
            }
            LoadFiltros();
        }

        private void LoadFiltros()
        {
            var DataBase = new LocalData();
            Lista_de_Filtros = DataBase.GetFiltros(filtro);
            Lista_Filtros = new ObservableCollection<ViewModelItemFiltro>(ToViewModelItemFiltro());
        }

        /// <summary>
        /// Copies Nivel and the chosen values onto each item, so that selecting it can build the
        /// next step or the part list.
        /// </summary>
        IEnumerable<ViewModelItemFiltro> ToViewModelItemFiltro()
        {
            return Lista_de_Filtros.Select(x => new ViewModelItemFiltro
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
}
