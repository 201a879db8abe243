/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using CatalogoRalleLix.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CatalogoRalleLix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PageListaPartes : ContentPage
    {
        public PageListaPartes()
        {
            // Builds the XAML-declared controls; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
