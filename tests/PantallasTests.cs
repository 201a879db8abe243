using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CatalogoRalleLix.Services;
using CatalogoRalleLix.ViewModels;
using CatalogoRalleLix.Views;
using Xamarin.Forms;
using Xunit;

namespace CatalogoRalleLix.Pruebas
{
    /// <summary>
    /// Each screen's job, from its menu entry through its view models, on the catalogue that the
    /// start-up's sync filled from the server replacement.
    /// </summary>
    public class PantallasTests
    {
        [Fact]
        public async Task Menus_CadaEntradaAbreSuPagina_YSitioWebAbreElSitio()
        {
            MainViewModel main = await Telefono.ConCatalogo();
            var paginas = new[] { typeof(PageFiltros), typeof(PageBusqueda), typeof(PageReferenciaCruzada), typeof(PageListaPartes), typeof(PageCarrito) };

            // Both the flyout's list and the main page's list are checked, and the same index must
            // open the same page in each.
            foreach (var menus in new[] { main.Menus, main.Principal.MenusPrincipal })
            {
                for (int i = 0; i < paginas.Length; i++)
                {
                    // Opened before each command, so the assert below proves that navigating
                    // closes the flyout.
                    App.Master.IsPresented = true;
                    menus[i].NavigateCommand.Execute(null);
                    Assert.IsType(paginas[i], App.Navigator.CurrentPage);
                    Assert.False(App.Master.IsPresented);
                    // Popped to the root so every entry is pushed from the same starting page.
                    await App.Navigator.PopToRootAsync();
                }
                // The sixth entry leaves PagePortada in front and opens the web site; run once per
                // list, it gives the two launcher lines counted below.
                menus[5].NavigateCommand.Execute(null);
                Assert.IsType<PagePortada>(App.Navigator.CurrentPage);
            }
            new ViewModelMenuItem { PageName = "PageContacto" }.NavigateCommand.Execute(null);

            Assert.IsType<PageContacto>(App.Navigator.CurrentPage);
            Assert.NotNull(main.Contacto);
            // Splitting on the printed line and subtracting one counts its occurrences.
            Assert.Equal(2, Telefono.Salida.ToString().Split("[launcher] Abre: http://www.catalogo-partes.example/").Length - 1);
        }

        [Fact]
        public async Task Catalogo_MarcaModeloAnoYMotor_AbrenLasPartesDelVehiculo()
        {
            MainViewModel main = await Telefono.ConCatalogo();
            main.Menus[0].NavigateCommand.Execute(null);

            Assert.Equal("Seleccione una Marca", main.FiltroMarcas.Etiqueta_Filtro);
            // Each brand appears once, and the order of this array is the order the list must
            // show.
            Assert.Equal(new[] { "CHEVROLET", "FORD", "NISSAN", "VOLKSWAGEN" }, main.FiltroMarcas.Lista_Filtros.Select(x => x.Mostrar));
            Elige(main.FiltroMarcas, "NISSAN");
            Assert.Equal("Seleccione un Modelo de NISSAN", main.FiltroModelos.Etiqueta_Filtro);
            Elige(main.FiltroModelos, "TSURU");
            Assert.Equal("Para el TSURU NISSAN\nSeleccione el año del vehículo", main.FiltroAños.Etiqueta_Filtro);
            // Years are listed one by one, while the buyer's guide gives the same vehicle as
            // "98-00, 2004".
            Assert.Equal(new[] { "1998", "1999", "2000", "2004" }, main.FiltroAños.Lista_Filtros.Select(x => x.Mostrar));
            Elige(main.FiltroAños, "1998");
            Assert.Equal("Para el TSURU NISSAN 1998\nSeleccione el Motor", main.FiltroMotor.Etiqueta_Filtro);
            // Choosing the motor, the last level, navigates to the parts list instead of another
            // filter.
            Elige(main.FiltroMotor, "1.6L");

            var pagina = Assert.IsType<PageListaPartes>(App.Navigator.CurrentPage);
            Assert.Equal("NISSAN/TSURU/1998/1.6L", main.ListaPartes.TituloListado2);
            Assert.Equal(new[] { "BA1234 (XY 5678)", "DF2040" }, main.ListaPartes.Lista_Partes.Select(x => x.NoElite));
            // TemplatedItems builds each row from the ListView's ItemTemplate, so the assert
            // checks what a row shows, not only the bound objects.
            var lista = ((StackLayout)pagina.Content).Children.OfType<ListView>().Single();
            Assert.Equal(new[] { "BA1234 (XY 5678)|BALATAS|BALATA DELANTERA SEMIMETALICA", "DF2040|DISCOS|DISCO DE FRENO DELANTERO" },
                lista.TemplatedItems.Select(fila => string.Join("|", Etiquetas(((ViewCell)fila).View))));
        }

        /// <summary>
        /// The texts of the labels in a row, in the order the row shows them.
        /// </summary>
        static IEnumerable<string> Etiquetas(Element elemento)
        {
            // Walks the logical tree depth first, so labels come out in the order their layouts
            // hold them.
            return elemento is Label etiqueta
                ? new[] { etiqueta.Text }
                : ((IElementController)elemento).LogicalChildren.SelectMany(Etiquetas);
        }

        static void Elige(ViewModelFiltros filtros, string mostrar)
        {
            // Single throws when no row or more than one row shows that text, so a duplicate entry
            // also fails the test.
            filtros.Lista_Filtros.Single(x => x.Mostrar == mostrar).SelectFiltroCommand.Execute(null);
        }

        [Fact]
        public async Task Busqueda_CuatroCaracteresOMas_ListaCadaParteUnaVez()
        {
            MainViewModel main = await Telefono.ConCatalogo();
            main.Menus[1].NavigateCommand.Execute(null);
            ViewModelBusqueda busqueda = main.Busqueda;

            // Lower case finds an upper-case code, so the search ignores case.
            Busca(busqueda, "ba12");
            // A part stored for several vehicles must appear only once.
            Assert.Equal(new[] { "BA1234 (XY 5678)" }, busqueda.Lista_Partes.Select(x => x.NoElite));
            // The image address is built on the server's base address, so images come from the
            // same replacement.
            Assert.Equal(Telefono.Servidor() + "imagenes/BA1234.jpg", busqueda.Lista_Partes[0].Imagen);
            Assert.False(busqueda.AvisoSinResultados);
            Busca(busqueda, "ba1");
            Assert.Equal(new[] { "Error: La busqueda debe contener mínimo 4 caracteres" }, Telefono.Alertas());
            // A rejected search keeps the previous result instead of clearing it.
            Assert.Single(busqueda.Lista_Partes);
            Busca(busqueda, "ZZ99");
            // An accepted search with no match empties the list and raises the warning flag.
            Assert.Empty(busqueda.Lista_Partes);
            Assert.True(busqueda.AvisoSinResultados);
        }

        static void Busca(ViewModelBusqueda busqueda, string texto)
        {
            busqueda.Filter = texto;
            busqueda.SearchCommand.Execute(null);
        }

        [Fact]
        public async Task ReferenciaCruzada_ListaLasReferencias_YAbreLaParteElegida()
        {
            MainViewModel main = await Telefono.ConCatalogo();
            main.Menus[2].NavigateCommand.Execute(null);
            ViewModelReferenciaCruzada referencia = main.ReferenciaCruzada;

            // The empty filter and the three-character one each give their own alert, in that
            // order.
            referencia.SearchCommand.Execute(null);
            referencia.Filter = "615";
            referencia.SearchCommand.Execute(null);
            Assert.Equal(new[] { "Error: Introduzca lo que quiere buscar.", "Error: La busqueda debe contener mínimo 4 caracteres" }, Telefono.Alertas());
            referencia.Filter = "61520";
            referencia.SearchCommand.Execute(null);
            Assert.Equal(new[] { "61520 BALATAS -", "61520-B DISCOS -" }, referencia.Lista_ReferenciaCruzada.Select(x => x.No_Fabricante + " " + x.Tipo + " " + x.Comentario));
            // The second reference opens its own part, so the tabbed page shows that part and not
            // the first hit.
            referencia.Lista_ReferenciaCruzada[1].SelectReferenciaCommand.Execute(null);

            var detalles = Assert.IsType<PageDetallesParteTabbed>(App.Navigator.CurrentPage);
            Assert.Equal(new[] { typeof(PageDetallesParte), typeof(PageGuiaDelComprador) }, detalles.Children.Select(x => x.GetType()));
            Assert.Equal("DF2040", main.Detalles.ParteSeleccionada.NoElite);
            referencia.Filter = "61599";
            referencia.SearchCommand.Execute(null);
            // A filter of valid length with no match only raises the warning flag; no alert is
            // added.
            Assert.True(referencia.AvisoSinResultados);
        }

        static async Task<ViewModelDetalles> AbreDetalles(MainViewModel main, string parte)
        {
            // A fresh menu item navigates without touching MainViewModel's lists, so this helper
            // works from any page.
            new ViewModelMenuItem { PageName = "PageBusqueda" }.NavigateCommand.Execute(null);
            Busca(main.Busqueda, parte);
            main.Busqueda.Lista_Partes[0].SelectParteCommand.Execute(null);
            Assert.IsType<PageDetallesParteTabbed>(App.Navigator.CurrentPage);
            // Waits for Carousel_Enabled before the caller reads the lists.
            await Telefono.Espera(() => main.Detalles.Carousel_Enabled);
            return main.Detalles;
        }

        [Fact]
        public async Task Detalles_GuiaDelComprador_AtributosEImagenes()
        {
            MainViewModel main = await Telefono.ConCatalogo();
            ViewModelDetalles detalles = await AbreDetalles(main, "BA1234");

            Assert.Equal(new[] { "FORD FOCUS 2.0L 2010", "NISSAN TSURU 1.6L 98-00, 2004" }, detalles.Lista_Guia_Comprador.Select(x => x.Marca + " " + x.Modelo + " " + x.Motor + " " + x.Anos));
            // Attributes keep the order in which the catalogue defines them.
            Assert.Equal(new[] { "Largo (mm) 120", "Ancho (mm) 45", "Espesor (mm) 17", "Material SEMIMETALICA" }, detalles.Lista_Atributos.Select(x => x.Atributo + " " + x.Valor));
            Assert.Equal(new[] { "BA1234", "BA1234-1" }, detalles.Lista_Imagenes.Select(x => x.Titulo));
            Assert.EndsWith("imagenes/BA1234-1.jpg", detalles.Lista_Imagenes[1].URL);

            detalles = await AbreDetalles(main, "FA0150");
            // A part with no attributes or images gets one placeholder row in each list instead of
            // an empty list.
            Assert.Equal("No hay atributos para este elemento.", detalles.Lista_Atributos.Single().Atributo);
            Assert.Equal("ic_noimage", detalles.Lista_Imagenes.Single().URL);
        }

        [Fact]
        public async Task Detalles_FavoritoEnTodasLasFilas_YLaCantidadVaAlCarrito()
        {
            MainViewModel main = await Telefono.ConCatalogo();
            ViewModelDetalles detalles = await AbreDetalles(main, "BA1234");
            var BDD = new LocalData();

            detalles.B_FavoritosCommand.Execute(null);
            // The part is stored in five rows, one per vehicle, and marking it as a favorite marks
            // all five.
            Assert.Equal(5, BDD.GetAllPartes().Count(x => x.Favorito && x.NoElite == "BA1234 (XY 5678)"));
            // The search list already open reflects the change without searching again.
            Assert.Equal("ic_Fav_on", main.Busqueda.Lista_Partes[0].ImagenFavorito);
            detalles.B_MenosCommand.Execute(null);
            // Minus at 1 stays at 1, so the quantity never drops below one.
            Assert.Equal(1, detalles.T_Cantidad);
            detalles.B_MasCommand.Execute(null);
            detalles.B_MasCommand.Execute(null);
            detalles.B_CarritoCommand.Execute(null);

            // Two presses of plus from 1 give 3; adding it to the cart stores 3 on the selected
            // row and resets the counter to 1.
            Assert.Equal(3, BDD.GetParteXid(detalles.ParteSeleccionada.Id).Carrito);
            Assert.Equal(1, detalles.T_Cantidad);
            Assert.Equal(new[] { "Agregado: Se agregó el producto al carrito de compras." }, Telefono.Alertas());
            detalles.B_FavoritosCommand.Execute(null);
            // Toggling again clears the mark on every row, leaving no favorites at all.
            Assert.Empty(BDD.GetAllPartesFavoritas());
        }

        [Fact]
        public async Task Favoritos_ListaCadaParteFavoritaYCuentaLasPiezas()
        {
            MainViewModel main = await Telefono.ConCatalogo();
            main.Menus[3].NavigateCommand.Execute(null);
            // With no favorites, the second title says so.
            Assert.Equal("Aún no tiene piezas Favoritas", main.ListaPartes.TituloListado2);
            var BDD = new LocalData();
            BDD.Cambiar_Favorito(1, true);
            BDD.Cambiar_Favorito(7, true);

            // Opened again after LocalData changed, because the list is reloaded when the entry
            // opens.
            main.Menus[3].NavigateCommand.Execute(null);

            Assert.Equal("FAVORITOS", main.ListaPartes.TituloListado);
            Assert.Equal("Usted tiene 2 piezas Favoritas", main.ListaPartes.TituloListado2);
            // Ids 1 and 7 are two different parts, so two pieces are counted.
            Assert.Equal(new[] { "BA1234 (XY 5678)", "BW7788" }, main.ListaPartes.Lista_Partes.Select(x => x.NoElite));
        }

        [Fact]
        public async Task Carrito_CotizaPorCorreoYWhatsApp_BorraUnaParteYLoVacia()
        {
            MainViewModel main = await Telefono.ConCatalogo();
            var BDD = new LocalData();
            BDD.Agregar_Carrito(1, 2);
            BDD.Agregar_Carrito(7, 1);
            main.Menus[4].NavigateCommand.Execute(null);
            ViewModelCarrito carrito = main.Carrito;
            Assert.Equal("Usted tiene 2 piezas en su carrito.", carrito.TituloListado2);

            // Quoting before choosing a contact only gives the alert; nothing is composed.
            carrito.B_CotizaCommand.Execute(null);
            carrito.ContactoSeleccionado = carrito.Contactos[0];
            carrito.B_CotizaCommand.Execute(null);
            carrito.B_CotizaWTCommand.Execute(null);
            string salida = Telefono.Salida.ToString();
            Assert.Contains("[correo] Para: cotizaciones@matriz.example\n[correo] Asunto: SOLICITUD DE COTIZACIÓN\n", salida);
            // Each cart row becomes one line: quantity, type, code and the vehicle the row belongs
            // to.
            Assert.Contains("[correo]  * 2 piezas de BALATAS No. BA1234 (XY 5678) - NISSAN/TSURU/1998/1.6L\n", salida);
            Assert.Contains("[correo]  * 1 piezas de BOMBAS No. BW7788 - FORD/FOCUS/2010/2.0L\n", salida);
            Assert.Contains("[launcher] Abre: https://wa.me/5215512345678?text=Favor de Cotizar lo siguiente: \n\n * 2 piezas de BALATAS", salida);

            // Deletes only that row; the other part stays in the cart.
            carrito.Lista_Partes.Single(x => x.Id == 1).B_Borrar1Command.Execute(null);
            Assert.Equal(new[] { "BW7788" }, carrito.Lista_Partes.Select(x => x.NoElite));
            carrito.B_BorrarCommand.Execute(null);
            Assert.Equal("Aún no tiene piezas en su carrito", carrito.TituloListado2);
            carrito.B_CotizaWTCommand.Execute(null);
            // Only two alerts: the first quote without a contact and the WhatsApp quote on an
            // empty cart; the other quotes went through.
            Assert.Equal(new[] { "Error: Seleccione a quién desea contactar.", "Error: No cuenta con partes en el carrito" }, Telefono.Alertas());
        }

        [Fact]
        public async Task Contacto_ValidaEnOrden_GuardaNombreYCorreo_YComponeElCorreo()
        {
            MainViewModel main = await Telefono.ConCatalogo();
            new ViewModelMenuItem { PageName = "PageContacto" }.NavigateCommand.Execute(null);
            ViewModelContacto contacto = main.Contacto;

            contacto.B_EnviarCommand.Execute(null);
            contacto.ContactoSeleccionado = contacto.Contactos[1];
            // Example: a five-character address fails on length, the next three fail on format,
            // and the valid last one lets the name check raise its alert.
            foreach (string correo in new[] { "a@b.m", "juan@@correo.mx", "juan@correo", "ju@an@co.mx", "a@b.mx" })
            {
                contacto.T_EmailText = correo;
                contacto.B_EnviarCommand.Execute(null);
            }
            contacto.T_NombreText = "Juan Pérez";
            contacto.B_EnviarCommand.Execute(null);
            contacto.T_AsuntoText = "Precios";
            contacto.B_EnviarCommand.Execute(null);
            contacto.T_ComentariosText = "Quiero el precio de las balatas.";
            contacto.B_EnviarCommand.Execute(null);

            // Each press reports only the first rule that fails, so the alerts follow the order of
            // the checks. The last press, with every field valid, raises none and sends the mail.
            Assert.Equal(new[]
            {
                "Error: Seleccione a quién desea contactar.",
                "Error: El correo debe contener mínimo 6 caracteres",
                "Error: El correo no tiene formato correcto.",
                "Error: El correo no tiene formato correcto.",
                "Error: El correo no tiene formato correcto.",
                "Error: El nombre debe contener mínimo 3 caracteres",
                "Error: El asunto debe contener mínimo 5 caracteres",
                "Error: Los comentarios deben contener mínimo 10 caracteres",
            }, Telefono.Alertas());
            Assert.Contains("[correo] Para: soporte@catalogo-partes.example\n[correo] Asunto: Precios\n[correo] Correo: a@b.mx\n[correo] Nombre: Juan Pérez\n", Telefono.Salida.ToString());
            // A new view model starts with the saved email and name, so the contact details
            // persist between visits.
            var siguiente = new ViewModelContacto();
            Assert.Equal("a@b.mx", siguiente.T_EmailText);
            Assert.Equal("Juan Pérez", siguiente.T_NombreText);
        }
    }
}
