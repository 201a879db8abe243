/*
 * Code-behind for a Xamarin.Forms page with compiled XAML; it adds no behavior beyond loading the
 * markup.
 */
using CatalogoRalleLix.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CatalogoRalleLix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PageGuiaDelComprador : ContentPage
    {
        public PageGuiaDelComprador()
        {
            // Builds the controls declared in XAML; without this call the page shows nothing.
            InitializeComponent();
        }
    }
    
}
