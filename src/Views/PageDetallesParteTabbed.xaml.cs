using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CatalogoRalleLix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PageDetallesParteTabbed : TabbedPage
    {
        public PageDetallesParteTabbed()
        {
            // Both tabs bind Detalles of the Locator's Main, set before this page is pushed.
            InitializeComponent();
        }
    }
}
