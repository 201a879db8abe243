/*
 * MAUI content page whose constructor only loads its XAML-declared layout.
 */
using CatalogoRalleLix.ViewModels;
using Microsoft.Maui.Controls;

namespace CatalogoRalleLix.Views;

public partial class PageDetallesParteHD : ContentPage
{
	public PageDetallesParteHD()
	{
        InitializeComponent();

    }


}
