/*
 * A part row carrying an image URL and a favourite icon name. The icon is set from the flag passed
 * to the constructor. Selecting the row creates a detail view model for this same object and opens
 * the tabbed detail page.
 */
using System;
using System.Windows.Input;
using CatalogoRalleLix.Views;
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;

namespace CatalogoRalleLix.ViewModels
{
    public class ViewModelItemParte : Models.Partes
    {
        public string Imagen { get; set; }
        public string ImagenFavorito { get; set; }

        /// <summary>
        /// The icon name is worked out only here. Later changes to Favorito do not update
        /// ImagenFavorito; the row has to be rebuilt for that.
        /// </summary>
        public ViewModelItemParte(bool favorito)
        {
            Favorito = favorito;
            Actualiza_Favorito();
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

        private void Actualiza_Favorito()
        {
            if (Favorito)
            {
                ImagenFavorito = "ic_Fav_on";
            }
            else
            {
                ImagenFavorito = "ic_Fav_off";
            }
        }

    }
}
