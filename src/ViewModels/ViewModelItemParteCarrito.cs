/*
 * A cart row that can open the part's detail page or remove itself from the cart. Removal goes
 * through a new LocalData, then asks the cart view model held by MainViewModel to reload, which
 * replaces this row object.
 */
using CatalogoRalleLix.Services;
using CatalogoRalleLix.Views;
using GalaSoft.MvvmLight.Command;
using System;
using System.Windows.Input;

namespace CatalogoRalleLix.ViewModels
{
    public class ViewModelItemParteCarrito : Models.Partes
    {
        public string Imagen { get; set; }

        public ViewModelItemParteCarrito()
        {

        }

        public ICommand SelectParteCommand
        {
            get { return new RelayCommand(SelectParte); }
        }

        private async void SelectParte()
        {
            MainViewModel.GetInstance().Detalles = new ViewModelDetalles(this);
            await App.Navigator.PushAsync(new PageDetallesParteTabbed());
        }

        public ICommand B_Borrar1Command
        {
            get { return new RelayCommand(Borrar1); }
        }

        /// <summary>
        /// Deletes by this part's Id. If no cart view model exists yet, only storage changes.
        /// </summary>
        private void Borrar1()
        {
            var BaseDatos = new LocalData();
            BaseDatos.Borrar_del_Carrito(Id);
            MainViewModel mv = MainViewModel.GetInstance();
            if (mv.Carrito != null) { mv.Carrito.LoadPartes(); }
        }
    }
}
