/*
 * Checks the catalogue sync from start to end against the replacement server. Each test calls
 * Telefono.Crea, which gives the app a database in a new temp folder and points its URLs either at
 * the in-process server or at an address where nothing answers. The test then runs ActualizaDatos
 * through the MainViewModel singleton and reads the results back through a new LocalData. The
 * expected counts, the version 74 and the table dates come from the server's fixed data.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using CatalogoRalleLix.Models;
using CatalogoRalleLix.Services;
using CatalogoRalleLix.ViewModels;
using Xunit;

namespace CatalogoRalleLix.Pruebas
{
    /// <summary>
    /// ViewModelUpdate.ActualizaDatos, behind the activation check, and ApiService against the
    /// server replacement.
    /// </summary>
    public class SincronizacionTests
    {
        static Task Sincroniza()
        {
            return MainViewModel.GetInstance().Update.ActualizaDatos();
        }

        [Fact]
        public async Task ActualizaDatos_LlenaElCatalogo_YUnaParteDescargadaDeNuevoConservaFavoritoYCarrito()
        {
            // The server starts on the first call and is reused after that, so this first sync
            // fills an empty local database.
            Telefono.Crea(Telefono.Servidor());
            await Sincroniza();

            var BDD = new LocalData();
            Assert.Equal(12, BDD.GetCountPartes());
            Assert.Equal(74, BDD.GetVersionActual());
            Assert.Equal(5, BDD.GetCountReferenciaCruzada());
            Assert.Equal(6, BDD.GetCountAtributosARP());
            Assert.Equal(4, BDD.GetCountAtributos());
            Assert.Equal(2, BDD.GetCountCorreoContacto());
            Assert.Equal(new[] { "Matriz - Cotizaciones", "Matriz - Mostrador" }, BDD.GetAllContactoDistribuidor().Select(x => x.Descripcion));
            Assert.Equal(new DateTime(2026, 11, 30, 10, 0, 0), BDD.GetAllActualizacionTablas().Single(x => x.Tabla == "PARTES").Fecha);
            Assert.True(DateTime.Now - BDD.GetFechaActualizadoDT() < TimeSpan.FromMinutes(1));

            // Part 7 gets a favourite and a cart quantity of 3, and a part with Id 20 is stored
            // locally. Setting the version back to 68 makes the next sync load the parts again,
            // which removes part 20 but keeps part 7's flags.
            BDD.Cambiar_Favorito(7, true);
            BDD.Agregar_Carrito(7, 3);
            BDD.SavePartes(new Partes { Id = 20, NoElite = "ZZ0001", Version = 70 });
            BDD.Actualiza_Version(68);
            await Sincroniza();

            Assert.Null(BDD.GetParteXid(20));
            Assert.True(BDD.GetParteXid(7).Favorito);
            Assert.Equal(3, BDD.GetParteXid(7).Carrito);
            Assert.Equal(12, BDD.GetCountPartes());
        }

        [Fact]
        public async Task UnaTablaSeRefresca_SoloSiSuFechaEsPosteriorOSuCantidadDifiere()
        {
            Telefono.Crea(Telefono.Servidor());
            await Sincroniza();
            var BDD = new LocalData();
            BDD.DeleteAllReferenciaCruzada();
            BDD.DeleteAllCorreoContacto();
            BDD.DeleteAllContactoDistribuidor();
            // Only this table's date is moved back a day, so its stored date is now earlier than
            // the server's.
            var distribuidor = BDD.GetAllActualizacionTablas().Single(x => x.Tabla == "CONTACTODISTRIBUIDOR");
            distribuidor.Fecha = distribuidor.Fecha.AddDays(-1);
            BDD.SaveActualizacionTablas(distribuidor);

            await Sincroniza();

            // The cross references come back because their local count, 0, no longer matches the
            // server's count of 5.
            Assert.Equal(5, BDD.GetCountReferenciaCruzada());
            Assert.Equal(2, BDD.GetCountContactoDistribuidor());
            Assert.Equal(0, BDD.GetCountCorreoContacto());
        }

        [Fact]
        public async Task ServidorCaido_NadaLlegaYLasTablasQuedanComoEstaban()
        {
            // With no argument, the app and the connection probe point at localhost port 1, where
            // nothing listens.
            Telefono.Crea();
            var BDD = new LocalData();
            DateTime fecha = BDD.GetFechaActualizadoDT();

            await Sincroniza();

            Assert.Equal(0, BDD.GetCountPartes());
            Assert.Equal(0, BDD.GetCountReferenciaCruzada());
            // The new database keeps the version and pre-2020 table dates it was created with.
            Assert.Equal(68, BDD.GetVersionActual());
            Assert.Equal(fecha, BDD.GetFechaActualizadoDT());
            Assert.All(BDD.GetAllActualizacionTablas(), x => Assert.True(x.Fecha.Year < 2020));
        }

        [Fact]
        public async Task GetFoto_DaLaDireccionDeUnaImagenQueExiste_YFallaSiNoExiste()
        {
            string servidor = Telefono.Servidor();
            Telefono.Crea(servidor);
            var APP = new ApiService();

            var encontrada = await APP.GetFoto("BA1234-1");
            var faltante = await APP.GetFoto("BA1234-2");

            Assert.True(encontrada.IsSuccess);
            // The address is the ImagesBaseURL that Crea sets, followed by the part name and
            // ".jpg".
            Assert.Equal(servidor + "imagenes/BA1234-1.jpg", encontrada.Result);
            Assert.False(faltante.IsSuccess);
        }
    }
}
