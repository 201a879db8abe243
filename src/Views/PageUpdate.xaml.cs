using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CatalogoRalleLix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PageUpdate : ContentPage
    {
        public PageUpdate()
        {
            // Binds Update of the Locator's Main, which App sets before building this page.
            InitializeComponent();
        }
    }
}
