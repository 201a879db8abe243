/*
 * Loads the flyout page from its XAML, then stores it and its Navigator in static App properties.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CatalogoRalleLix.Views {
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainsPage : FlyoutPage {
        
        public MainsPage() {
            this.InitializeComponent();
			App.Navigator = Navigator;
			App.Master = this;

        }
    }
}
