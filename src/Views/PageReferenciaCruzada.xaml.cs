/*
 * Xamarin.Forms page code-behind whose layout comes entirely from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CatalogoRalleLix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PageReferenciaCruzada : ContentPage
    {
        public PageReferenciaCruzada()
        {
            // Builds the XAML-declared controls, which must exist before named elements are used.
            InitializeComponent();
        }
    }
}
