/*
 * Builds a filter page whose scroll area is bound to a new ViewModelFiltros made from the given
 * Filtros. The filter's Nivel (0 to 3) picks which property of the shared MainViewModel gets that
 * view model. Any other Nivel leaves the binding context unset.
 */
using CatalogoRalleLix.Models;
using CatalogoRalleLix.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CatalogoRalleLix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PageFiltros : ContentPage
    {
        public PageFiltros(Filtros filtro)
        {
            // Must run first, since it creates ScrollPrincipal from the XAML.
            InitializeComponent();
            var mainviewmodel = MainViewModel.GetInstance();

            if (filtro.Nivel == 0)
            {
                // Replaces any earlier view model stored for this level.
                mainviewmodel.FiltroMarcas = new ViewModelFiltros(filtro);
                ScrollPrincipal.BindingContext = mainviewmodel.FiltroMarcas;
            }
            else if (filtro.Nivel == 1)
            {
                mainviewmodel.FiltroModelos = new ViewModelFiltros(filtro);
                ScrollPrincipal.BindingContext = mainviewmodel.FiltroModelos;
            }
            else if (filtro.Nivel == 2)
            {
                mainviewmodel.FiltroAños = new ViewModelFiltros(filtro);
                ScrollPrincipal.BindingContext = mainviewmodel.FiltroAños;
            }
            else if (filtro.Nivel == 3)
            {
                mainviewmodel.FiltroMotor = new ViewModelFiltros(filtro);
                ScrollPrincipal.BindingContext = mainviewmodel.FiltroMotor;
            }
        }
    }
}
