/*
 * Backs the detail screen for one PartesHD. The constructor stores the part, then fills three
 * bindable collections: photos found through ApiService, plus attribute rows and buyer-guide rows
 * that LocalData returns for the part's GYEP. Photo loading is async void, so the constructor
 * finishes before the images arrive. Cargando_Enabled and Carousel_Enabled bracket that wait, and
 * a placeholder image is used when nothing is found. Two commands switch which tab is visible and
 * swap the highlight color and icon names between the tab headers, keeping one tab active at a
 * time.
 */
using CatalogoRalleLix.Models;
using CatalogoRalleLix.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace CatalogoRalleLix.ViewModels
{
    public class ViewModelDetallesHD : BaseViewModel
    {
        /// <summary>
        /// Starts as an empty collection, so bindings see no rows until CargaGuiaComprador replaces
        /// it.
        /// </summary>
        ObservableCollection<ResultadoGuiaComprador> lista_Guia_Comprador = new ObservableCollection<ResultadoGuiaComprador>();
        List<ResultadoGuiaComprador> Guia_Comprador;

        public ObservableCollection<ResultadoGuiaComprador> Lista_Guia_Comprador
        {
            get { return lista_Guia_Comprador; }
            set { SetValue(ref lista_Guia_Comprador, value); }
        }

        ObservableCollection<AtributosARP> lista_Atributos;
        public ObservableCollection<AtributosARP> Lista_Atributos
        {
            get { return lista_Atributos; }
            set { SetValue(ref lista_Atributos, value); }
        }


        /// <summary>
        /// Height for the attribute list, set in CargaAtributos at 35 per row.
        /// </summary>
        int _tamListaAtributos;
        public int TamListaAtributos
        {
            get { return _tamListaAtributos; }
            set { SetValue(ref _tamListaAtributos, value); }
        }

        List<AtributosARP> atributos;

        /// <summary>
        /// The setter writes the field directly and does not go through SetValue like the other
        /// properties.
        /// </summary>
        PartesHD _ParteSeleccionada;
        public PartesHD ParteSeleccionada
        {
            get {
            return _ParteSeleccionada
                    ;
            }
            set { _ParteSeleccionada = value; }
        }

        LocalData BDD;
        ObservableCollection<Imagenes_Parte> lista_Imagenes;
        public ObservableCollection<Imagenes_Parte> Lista_Imagenes
        {
            get { return lista_Imagenes; }
            set { SetValue(ref lista_Imagenes, value); }
        }

        List<Imagenes_Parte> imagenes = null;

        bool carousel_Enabled = false;

        public bool Carousel_Enabled
        {
            get { return carousel_Enabled; }
            set { SetValue(ref carousel_Enabled, value); }

        }

        bool cargando_Enabled = false;
        public bool Cargando_Enabled
        {
            get { return cargando_Enabled; }
            set { SetValue(ref cargando_Enabled, value); }

        }

        bool mostrar_indicadorview = false;
        public bool Mostrar_indicadorview
        {
            get { return mostrar_indicadorview; }
            set { SetValue(ref mostrar_indicadorview, value); }

        }

        bool tab_Detalles = true;
        public bool Tab_Detalles
        {
            get { return tab_Detalles; }
            set { SetValue(ref tab_Detalles, value); }
        }

        bool tab_GuiaComprador = false;
        public bool Tab_GuiaComprador
        {
            get { return tab_GuiaComprador; }
            set { SetValue(ref tab_GuiaComprador, value); }
        }

        /// <summary>
        /// Default highlight for the active Detalles tab. The constructor replaces it with the app
        /// resource Naranja when that resource exists.
        /// </summary>
        Color colorTabDetalles = Color.FromArgb("FF9300");
        public Color ColorTabDetalles
        {
            get { return colorTabDetalles; }
            set { SetValue(ref colorTabDetalles, value); }
        }

        Color colorTabGuiaComprador = Colors.White;

        public Color ColorTabGuiaComprador
        {
            get { return colorTabGuiaComprador; }
            set { SetValue(ref colorTabGuiaComprador, value); }
        }

        string imagenTabDetalles = "ic_info_outline_nar.png";

        public string ImagenTabDetalles
        {
            get { return imagenTabDetalles; }
            set { SetValue(ref imagenTabDetalles, value); }
        }

        string imagenTabGuia = "ic_import_contacts.png";

        public string ImagenTabGuia
        {
            get { return imagenTabGuia; }
            set { SetValue(ref imagenTabGuia, value); }
        }

        public ViewModelDetallesHD(PartesHD parteSeleccionada)
        {
            ParteSeleccionada = parteSeleccionada;
            Carousel_Enabled = false;
            Mostrar_indicadorview = false;
            // Writes the backing field rather than the property, since nothing is bound yet during
            // construction.
            if (App.Current.Resources.TryGetValue("Naranja", out object Naranja))
            {
                colorTabDetalles = (Color)Naranja;
            }

            BDD = new LocalData();

            // Carga_Imagenes runs until its first await and then returns, so attributes and
            // buyer-guide rows load while photo requests are still pending.
            Carga_Imagenes();
            CargaAtributos();
            CargaGuiaComprador();
        }

        async void Carga_Imagenes()
        {
            Cargando_Enabled = true;
            Carousel_Enabled = false;

            // A new list for each load. The carousel gets it only at the end, wrapped in a fresh
            // ObservableCollection.
            imagenes = new List<Imagenes_Parte>();


            try
            {
                // Inside this block the local name App refers to the ApiService instance, not the
                // App class.
                ApiService App = new ApiService();

                // Candidate names are tried in order. Each lookup that succeeds with a result adds
                // one image, titled with the name that was tried.
                var imgs = CargaPosiblesImagenes();

                foreach (var img in imgs)
                {
                    // Requests are awaited one after another, so the wait grows with the candidate
                    // count, which is 4 or 8.
                    var fm = await App.GetFoto(img);

                    if (fm.IsSuccess && fm.Result != null)
                    {
                        imagenes.Add(new Imagenes_Parte
                        {
                            Titulo = img,
                            URL = fm.Result.ToString()
                        });
                    }

                }
            }
            catch (Exception ex)
            {

            }

            // Ensures the carousel always has at least one item. The placeholder is a local image
            // name, not a fetched URL.
            if (imagenes.Count == 0)
            {
                imagenes.Add(new Imagenes_Parte
                {
                    Titulo = "Default",
                    URL = "ic_noimage.jpg"
                });
            }

            // The position indicator is shown only when there is more than one image to page
            // through.
            if (imagenes.Count > 1)
            {
                Mostrar_indicadorview = true;
            }

            Lista_Imagenes = new ObservableCollection<Imagenes_Parte>(imagenes);
            Carousel_Enabled = true;
            Cargando_Enabled = false;
        }



        /// <summary>
        /// Builds photo names from GYEP. Example: "ABC 1 (X Y-2)" splits at "(" into "ABC 1 " and
        /// "X Y-2)". The second piece loses its brackets, and its last space-separated word "Y-2"
        /// becomes pt2. The result is ABC 1, ABC 1-1, ABC 1-2, ABC 1-3, Y-2, Y-2-1, Y-2-2, Y-2-3.
        /// </summary>
        List<string> CargaPosiblesImagenes()
        {
            List<string> posibles = new List<string>();

            string nombrefoto = "";

            string pt1 = "";
            string pt2 = "";

            // GYEP must be non-null here; Contains on null throws before any name is built.
            if (ParteSeleccionada.GYEP.Contains("("))
            {
                string[] espliter = ParteSeleccionada.GYEP.Split('(');
                if (espliter.Length > 1)
                {
                    try
                    {
                        // Only the text between the first and second "(" is used. If its last word
                        // is empty, as with a trailing space, pt2 stays empty.
                        string[] PN = espliter[1].Replace("(", "").Replace(")", "").Split(' ');
                        pt2 = PN[PN.Length - 1];
                    }
                    catch (Exception ex)
                    {
                    }
                }
                pt1 = espliter[0].Trim();
            }
            else
            {
                pt1 = ParteSeleccionada.GYEP;
            }

            posibles.Add(pt1);

            for (int i = 1; i <= 3; i++)
            {
                nombrefoto = pt1 + "-" + i;
                posibles.Add(nombrefoto);
            }

            // The second set of names is added only when a non-empty pt2 was found.
            if (pt2 != "")
            {
                posibles.Add(pt2);
                for (int i = 1; i <= 3; i++)
                {
                    nombrefoto = pt2 + "-" + i;
                    posibles.Add(nombrefoto);
                }
            }

            return posibles;
        }

        void CargaGuiaComprador()
        {

            // Buyer-guide rows are looked up by the full GYEP string, brackets included, unlike
            // the photo names.
            Guia_Comprador = BDD.GetGuiaCompradorHD(ParteSeleccionada.GYEP);

            Lista_Guia_Comprador = new ObservableCollection<ResultadoGuiaComprador>(Guia_Comprador);
        }

        void CargaAtributos()
        {
            atributos = BDD.GetAtributosARP(ParteSeleccionada.GYEP);

            // With no attributes, a single message row is added so the list is not blank. Its
            // height then comes to 35.
            if (atributos.Count == 0)
            {
                atributos.Add(new AtributosARP
                {
                    Id = 1,
                    NoElite = ParteSeleccionada.GYEP,
                    Atributo = "No hay atributos para este elemento.",
                    Valor = "",
                });

            }


            Lista_Atributos = new ObservableCollection<AtributosARP>(atributos);
            // Reserves 35 units per row, so 4 attributes give 140.
            TamListaAtributos = Lista_Atributos.Count * 35;
        }

        /// <summary>
        /// Each read of this property creates a new Command instance.
        /// </summary>
        public ICommand B_TabsDetallesCommand
        {
            get
            {
                return new Command(ClicTabDetalles);
            }
        }

        void ClicTabDetalles()
        {
            // Acts only when the buyer-guide tab is active, so tapping the tab that is already
            // active changes nothing.
            if (Tab_GuiaComprador)
            {
                Tab_GuiaComprador = false;
                Tab_Detalles = true;

                // The highlight color moves to Detalles before the other tab is reset to white.
                // This keeps whatever color the constructor chose. In the reverse order, both tabs
                // would end up white.
                ColorTabDetalles = ColorTabGuiaComprador;
                ColorTabGuiaComprador = Colors.White;

                ImagenTabDetalles = "ic_info_outline_nar.png";
                ImagenTabGuia = "ic_import_contacts.png";
            }
        }

        public ICommand B_TabsGuiaCommand
        {
            get
            {
                return new Command(ClicTabGuia);
            }
        }

        void ClicTabGuia()
        {
            // Mirrors ClicTabDetalles: it acts only when Detalles is active, and moves the
            // highlight to the guide tab before whitening Detalles.
            if (tab_Detalles)
            {
                Tab_Detalles = false;
                Tab_GuiaComprador = true;

                ColorTabGuiaComprador = ColorTabDetalles;
                ColorTabDetalles = Colors.White;

                ImagenTabDetalles = "ic_info_outline.png";
                ImagenTabGuia = "ic_import_contacts_nar.png";
            }
        }
    }
}
