/*
 * A cross-reference row; selecting it opens the detail page for the first part found with this
 * row's No_Elite.
 */
using CatalogoRalleLix.Models;
using CatalogoRalleLix.Services;
using CatalogoRalleLix.Views;
using GalaSoft.MvvmLight.Command;
using System;
using System.Windows.Input;

namespace CatalogoRalleLix.ViewModels
{
    public class ViewModelItemReferenciaCruzada : Referencia_Cruzada
    {
        public ViewModelItemReferenciaCruzada()
        {

        }

        public ICommand SelectReferenciaCommand
        {
            get { return new RelayCommand(SelectReferenciaCruzada); }
        }

        private async void SelectReferenciaCruzada()
        {
            var BaseDatos = new LocalData();
            // ViewModelDetalles reads the part's fields at once, so GetPrimerParte must return a
            // part here.
            MainViewModel.GetInstance().Detalles = new ViewModelDetalles(BaseDatos.GetPrimerParte(No_Elite));
            await App.Navigator.PushAsync(new PageDetallesParteTabbed());
        }


    }
}
