/*
 * Xamarin.Forms content page whose layout comes from its build-compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CatalogoRalleLix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PagePortada : ContentPage
    {
        public PagePortada()
        {
            // Builds the XAML-declared controls; must run before they are accessed.
            InitializeComponent();
        }
    }
}
