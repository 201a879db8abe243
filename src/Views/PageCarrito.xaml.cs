/*
 * Xamarin.Forms content page whose layout comes from compiled XAML.
 */
namespace CatalogoRalleLix.Views {
	using global::Xamarin.Forms;
	using global::Xamarin.Forms.Xaml;
	
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PageCarrito : ContentPage {
		
		public PageCarrito() {
			// Builds the XAML-declared elements; skipping this leaves the page empty.
			this.InitializeComponent();
		}
	}
}
