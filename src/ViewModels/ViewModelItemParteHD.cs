/*
 * Wraps a PartesHD for list display, adding an image path and a command that opens the part's
 * detail page.
 */
using CatalogoRalleLix.Models;
using CatalogoRalleLix.Services;
using System;
using System.Windows.Input;
using Microsoft.Maui.Controls;

namespace CatalogoRalleLix.ViewModels
{
    public class ViewModelItemParteHD : PartesHD
    {
        public string Imagen { get; set; }

        public ViewModelItemParteHD()
        {

        }

        public ICommand SelectParteCommand
        {
            get { return new Command(SelectParte); }
        }
        /// <summary>
        /// Stores a new detail view model for this item on App.MasterViewModel before pushing the
        /// detail page.
        /// </summary>
        async void SelectParte()
        {
            App.MasterViewModel.DetallesHD = new ViewModelDetallesHD(this);
            await App.Navigator.PushAsync(new Views.PageDetallesParteHD());
        }
    }
}
