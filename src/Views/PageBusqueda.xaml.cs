/*
 * A content page with XAML compiled at build time; its constructor only loads the markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CatalogoRalleLix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PageBusqueda : ContentPage
    {
        public PageBusqueda()
        {
            InitializeComponent();
        }
    }
}
