/*
 * One selectable row of the vehicle drill-down. At Nivel 4 it opens the part list for its brand,
 * model, year and engine; at any other level it opens another filter page built from this row.
 */
using CatalogoRalleLix.Models;
using CatalogoRalleLix.Services;
using CatalogoRalleLix.Views;
using GalaSoft.MvvmLight.Command;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace CatalogoRalleLix.ViewModels
{
    public class ViewModelItemFiltro : Filtros
    {
        public ICommand SelectFiltroCommand
        {
            get { return new RelayCommand(SelectFiltro); }
        }

        private async void SelectFiltro()
        {
            if (Nivel == 4)
            {
                MainViewModel.GetInstance().Busqueda = null;
                // Clears the stored search view model and sets a new part list titled
                // "Marca/Modelo/Ano/Motor", filtered by this row.
                MainViewModel.GetInstance().ListaPartes = new ViewModelListaPartes(Marca + "/" + Modelo + "/" + Ano.ToString() + "/" + Motor, this);
                await App.Navigator.PushAsync(new PageListaPartes());
            }
            else
            {
                await App.Navigator.PushAsync(new PageFiltros(this));
            }
        }
    }
}
