using System.Threading.Tasks;
using CatalogoRalleLix.Services;
using CatalogoRalleLix.ViewModels;
using CatalogoRalleLix.Views;
using Xamarin.Forms;
using Xunit;

namespace CatalogoRalleLix.Pruebas
{
    /// <summary>
    /// The start-up: PageUpdate, ViewModelUpdate.Actualizar and the activation check.
    /// </summary>
    public class InicioTests
    {
        [Fact]
        public async Task SinServidor_AbreElMenuConElCatalogoLocal()
        {
            App app = Telefono.Crea();
            await Telefono.Inicia(app);

            var menu = (MainViewModel)((MainsPage)app.MainPage).Flyout.BindingContext;
            Assert.Equal("Revise su conexión a Internet.", menu.Update.Mensaje);
            Assert.Equal(new LocalData().GetFechaActualizado(), menu.Fecha_Actualizacion);
            Assert.Equal("Versión: 2.1bd68", menu.Version_Sistema_BD);
            Assert.Equal(6, menu.Menus.Count);
        }

        [Fact]
        public async Task AppInactiva_SeQuedaEnPageUpdate()
        {
            App app = Telefono.Crea();
            // Set between Crea and Inicia, so Actualizar finds the stored flag already false when
            // it reaches the activation test.
            new LocalData().Actualiza_AppActiva(false);
            await Telefono.Inicia(app);

            Assert.IsType<PageUpdate>(app.MainPage);
            Assert.Equal("La aplicación no está activa. Contacte a su distribuidor.", MainViewModel.GetInstance().Update.Mensaje);
        }

        [Fact]
        public async Task ConServidor_LaActivacionSeNiegaYNadaSeDescarga()
        {
            App app = Telefono.Crea(Telefono.Servidor());
            await Telefono.Inicia(app);

            var BDD = new LocalData();
            Assert.IsType<PageUpdate>(app.MainPage);
            Assert.False(BDD.GetAppActiva());
            // Zero parts shows ActualizaDatos never ran: the refusal is stored first, and the sync
            // is only reached for an active app.
            Assert.Equal(0, BDD.GetCountPartes());
            Assert.Equal("La aplicación no está activa. Contacte a su distribuidor.", MainViewModel.GetInstance().Update.Mensaje);
        }
    }
}
