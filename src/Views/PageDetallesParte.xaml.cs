/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using CatalogoRalleLix.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CatalogoRalleLix.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PageDetallesParte : ContentPage
	{
		public PageDetallesParte()
		{
			// Builds the controls declared in the page's XAML; named elements stay null until this
			// runs.
			InitializeComponent ();
        }
	}
}
