/*
 * Backs a part's detail screen: its pictures, buyer's guide, attributes, favourite flag and a
 * quantity to add to the cart. The constructor starts loading the images without awaiting them,
 * then sets the favourite icon and reads the guide and attributes from LocalData, so those lists
 * are usually filled before the pictures arrive. Favourite and cart changes are written to storage
 * and then pushed to the search, part-list and cart view models held by MainViewModel so that
 * their lists reload.
 */
using CatalogoRalleLix.Models;
using CatalogoRalleLix.Services;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace CatalogoRalleLix.ViewModels
{
    public class ViewModelDetalles : BaseViewModel
    {
        private ObservableCollection<ResultadoGuiaComprador> lista_Guia_Comprador;
        private List<ResultadoGuiaComprador> Guia_Comprador;
        private ObservableCollection<AtributosARP> lista_Atributos;
        private List<AtributosARP> atributos;
        private LocalData BDD;
        private string imagenFavorito;
        private ObservableCollection<Imagenes_Parte> lista_Imagenes;
        private List<Imagenes_Parte> imagenes;
        private bool carousel_Enabled;
        private bool cargando_Enabled;
        private bool cargando_Imagenes;
        /// <summary>
        /// Quantity to add to the cart. It starts at 1, and Menos never takes it below 1.
        /// </summary>
        private int t_Cantidad;

        public ObservableCollection<ResultadoGuiaComprador> Lista_Guia_Comprador
        {
            get { return this.lista_Guia_Comprador; }
            set { SetValue(ref this.lista_Guia_Comprador, value); }
        }
        public ObservableCollection<AtributosARP> Lista_Atributos
        {
            get { return this.lista_Atributos; }
            set { SetValue(ref this.lista_Atributos, value); }
        }
        public Partes ParteSeleccionada
        {
            get; set;
        }
        public string ImagenFavorito
        {
            get { return this.imagenFavorito; }
            set { SetValue(ref this.imagenFavorito, value); }
        }
        public int T_Cantidad
        {
            get { return this.t_Cantidad; }
            set { SetValue(ref this.t_Cantidad, value); }
        }
        public ObservableCollection<Imagenes_Parte> Lista_Imagenes
        {
            get { return this.lista_Imagenes; }
            set { SetValue(ref this.lista_Imagenes, value); }
        }
        public bool Carousel_Enabled
        {
            get { return this.carousel_Enabled; }
            set { SetValue(ref this.carousel_Enabled, value); }
        }
        public bool Cargando_Enabled
        {
            get { return this.cargando_Enabled; }
            set { SetValue(ref this.cargando_Enabled, value); }
        }
        public bool Cargando_Imagenes
        {
            get { return this.cargando_Imagenes; }
            set { SetValue(ref this.cargando_Imagenes, value); }
        }

        /// <summary>
        /// Carga_Imagenes is async void, so the constructor carries on after its first await.
        /// parteSeleccionada must not be null, since its fields are read at once.
        /// </summary>
        public ViewModelDetalles(Partes parteSeleccionada)
        {
            ParteSeleccionada = parteSeleccionada;
            Carousel_Enabled = false;
            Cargando_Imagenes = false;
            T_Cantidad = 1;
            BDD = new LocalData();
            Carga_Imagenes();
            if (ParteSeleccionada.Favorito)
            {
                ImagenFavorito = "ic_Fav_on";
            }
            else
            {
                ImagenFavorito = "ic_Fav_off";
            }
            CargaGuiaComprador();
            CargaAtributos();
        }

        /// <summary>
        /// Tries each candidate name from CargaPosiblesImagenes one after another through
        /// ApiService.GetFoto and keeps only the successful ones. For example, 8 candidates with 2
        /// hits give 2 slides.
        /// </summary>
        private async void Carga_Imagenes()
        {
            Cargando_Enabled = true;
            Cargando_Imagenes = true;
            Carousel_Enabled = false;
            imagenes = new List<Imagenes_Parte>();
            try
            {
                var APP = new ApiService();
                List<string> Posibles_Imagenes = CargaPosiblesImagenes();               

                foreach (string img in Posibles_Imagenes)
                {
                    var response = await APP.GetFoto(img);
                    if (response.IsSuccess)
                    {
                        imagenes.Add(new Imagenes_Parte
                        {
                            Titulo = img,
                            URL = response.Result.ToString()
                        });
                    }
                }
            }
            catch (Exception)
            {
            }
            // If no picture was found, or an exception stopped the loop before any was added, a
            // single placeholder slide using "ic_noimage" is shown.
            if (imagenes.Count == 0)
            {
                imagenes.Add(new Imagenes_Parte
                {
                    Titulo = "Default",
                    URL = "ic_noimage"
                });
            }
            // The bound list is set once, after all the requests. Only then is the carousel
            // enabled and the loading flags cleared.
            Lista_Imagenes = new ObservableCollection<Imagenes_Parte>(imagenes);
            Carousel_Enabled = true;
            Cargando_Imagenes = false;
            Cargando_Enabled = false;
        }

        /// <summary>
        /// Candidate names are the main number followed by "-1" to "-3", then the same for the last
        /// word inside parentheses, then the same for Numero when it is longer than one character.
        /// For example, NoElite "A10 (B20)" with Numero "X" gives A10, A10-1 to A10-3, B20 and
        /// B20-1 to B20-3, and "X" is skipped.
        /// </summary>
        private List<string> CargaPosiblesImagenes()
        {
            var ltRetorno = new List<string>();
            string s;
            string NoElite;
            string NoElite2 = "";

            if (ParteSeleccionada.NoElite.Contains("("))
            {
                string[] Ne = ParteSeleccionada.NoElite.Split('(');
                if(Ne.Length > 1)
                {
                    try
                    {
                        // Takes the last space-separated word after the first '('. For example,
                        // "OEM B20)" becomes "OEM B20" and then yields "B20".
                        string[] Ne2 = Ne[1].Replace("(", "").Replace(")", "").Split(' ');
                        NoElite2 = Ne2[ Ne2.Length - 1];
                    }
                    catch (Exception)
                    {

                    }
                }          
                NoElite = Ne[0].Trim();
            }
            else
            {
                NoElite = ParteSeleccionada.NoElite;
            }


            ltRetorno.Add(NoElite);
            for (int i = 1; i <= 3; i++)
            {
                s = NoElite + "-" + i.ToString();
                ltRetorno.Add(s);
            }
            if ( NoElite2 != "")
            {
                ltRetorno.Add(NoElite2);
                for (int i = 1; i <= 3; i++)
                {
                    s = NoElite2 + "-" + i.ToString();
                    ltRetorno.Add(s);
                }
            }

            // Numero must not be null here, or reading Length throws.
            if (ParteSeleccionada.Numero.Length > 1)
            {
                s = ParteSeleccionada.Numero;
                ltRetorno.Add(s);
                for (int i = 1; i <= 3; i++)
                {
                    s = ParteSeleccionada.Numero + "-" + i.ToString();
                    ltRetorno.Add(s);
                }
            }
            return ltRetorno;
        }

        private void CargaGuiaComprador()
        {
            Guia_Comprador = BDD.GetGuiaComprador(ParteSeleccionada.NoElite);
            Lista_Guia_Comprador = new ObservableCollection<ResultadoGuiaComprador>(Guia_Comprador);
        }

        /// <summary>
        /// Adds a placeholder row when storage returns none, so the attribute list is never empty.
        /// </summary>
        private void CargaAtributos()
        {
            atributos = BDD.GetAtributosARP(ParteSeleccionada.NoElite);
            if (atributos.Count == 0)
            {
                atributos.Add(new AtributosARP
                {
                    Id = 1,
                    NoElite = ParteSeleccionada.NoElite,
                    Atributo = "No hay atributos para este elemento.",
                    Valor = ""
                }) ;
            }
            Lista_Atributos = new ObservableCollection<AtributosARP>(atributos);
        }

        public ICommand B_FavoritosCommand
        {
            get { return new RelayCommand(CambiaFavoritos); }
        }

        
        /// <summary>
        /// Flips the flag on the passed-in part object itself and in storage. It then reloads the
        /// search and part lists, if they exist, so that their favourite icons match.
        /// </summary>
        private void CambiaFavoritos()
        {
            ParteSeleccionada.Favorito = !ParteSeleccionada.Favorito;
            BDD.Cambiar_Favorito(ParteSeleccionada.Id, ParteSeleccionada.Favorito);
            if (ParteSeleccionada.Favorito)
            {
                ImagenFavorito = "ic_Fav_on";
            }
            else
            {
                ImagenFavorito = "ic_Fav_off";
            }
            MainViewModel mv = MainViewModel.GetInstance();
            if (mv.Busqueda != null) { mv.Busqueda.LoadPartes(); }
            if (mv.ListaPartes != null) { mv.ListaPartes.LoadPartes(); }   
            
        }

        public ICommand B_MasCommand
        {
            get { return new RelayCommand(Mas); }
        }

        private void Mas()
        {
            T_Cantidad = T_Cantidad + 1;
        }

        public ICommand B_MenosCommand
        {
            get { return new RelayCommand(Menos); }
        }

        /// <summary>
        /// Keeps the quantity at 1 or more.
        /// </summary>
        private void Menos()
        {
            if (T_Cantidad>1)
            {
                T_Cantidad = T_Cantidad - 1;
            }
        }

        public ICommand B_CarritoCommand
        {
            get { return new RelayCommand(AgregaCarrito); }
        }

        /// <summary>
        /// Adds T_Cantidad of the part, resets the quantity to 1 and shows a notice without
        /// awaiting it. A storage exception skips the reset and the notice, but the cart reload
        /// below runs either way.
        /// </summary>
        private void AgregaCarrito()
        {
            try
            {
                BDD.Agregar_Carrito(ParteSeleccionada.Id, T_Cantidad);
                T_Cantidad = 1;
                Application.Current.MainPage.DisplayAlert("Agregado", "Se agregó el producto al carrito de compras.", "Aceptar");
            }
            catch
            {

            }
            MainViewModel mv = MainViewModel.GetInstance();
            if (mv.Carrito != null) { mv.Carrito.LoadPartes(); }
        }
    }
}
