using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CatalogoRalleLix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PageBusqueda : ContentPage
    {
        public PageBusqueda()
        {
            // The XAML takes its BindingContext from Main on Locator, so register Locator first.
            InitializeComponent();
        }
    }
}
