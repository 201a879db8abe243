/*
 * Shows the parts saved in the local cart and sends a quote request for them to a chosen
 * distributor contact, either by e-mail or by WhatsApp. The constructor reads the cart and the
 * contact list from LocalData. LoadPartes rebuilds both the bound item list and the count caption,
 * and other view models call it after they change the cart. Both send commands build the same text
 * body from Lista_de_Partes and disable both buttons while they run, re-enabling them at the end
 * whatever the outcome. Borrar empties the cart in storage and then reloads.
 */
using CatalogoRalleLix.Models;
using CatalogoRalleLix.Services;
using GalaSoft.MvvmLight.Command;
using Plugin.Messaging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace CatalogoRalleLix.ViewModels
{
    public class ViewModelCarrito : BaseViewModel
    {
        /// <summary>
        /// Bound list of item view models built from Lista_de_Partes; each reload replaces the
        /// whole collection instead of editing it in place.
        /// </summary>
        private ObservableCollection<ViewModelItemParteCarrito> lista_Partes;
        /// <summary>
        /// Raw cart rows from storage. The send commands build their message from this list, not
        /// from Lista_Partes, so both must be reloaded together to stay in step.
        /// </summary>
        private List<Partes> Lista_de_Partes;
        private List<ContactoDistribuidor> Lista_Contactos;
        private LocalData BDD;
        private bool b_CotizaIsEnabled;
        private bool b_CotizaWTIsEnabled;
        private string tituloListado2;

        public ObservableCollection<ViewModelItemParteCarrito> Lista_Partes
        {
            get { return this.lista_Partes; }
            set { SetValue(ref this.lista_Partes, value); }
        }
        public string TituloListado
        {
            get;set;
        }
        public string TituloListado2
        {
            get { return this.tituloListado2; }
            set { SetValue(ref this.tituloListado2, value); }
        }
        public bool B_CotizaIsEnabled
        {
            get { return this.b_CotizaIsEnabled; }
            set { SetValue(ref this.b_CotizaIsEnabled, value); }
        }
        public bool B_CotizaWTIsEnabled
        {
            get { return this.b_CotizaWTIsEnabled; }
            set { SetValue(ref this.b_CotizaWTIsEnabled, value); }
        }
        public ObservableCollection<ContactoDistribuidor> Contactos
        {
            get; set;
        }
        public ContactoDistribuidor ContactoSeleccionado
        {
            get; set;
        }

        /// <summary>
        /// Parts are loaded before contacts. The button flags are written to their fields directly,
        /// so no change notification is raised for them here.
        /// </summary>
        public ViewModelCarrito(string Titulo = "Carrito de compras")
        {
            BDD = new LocalData();
            TituloListado = Titulo;
            LoadPartes();
            CargaContactos();
            b_CotizaIsEnabled = true;
            b_CotizaWTIsEnabled = true;
        }

        private void CargaContactos()
        {
            Lista_Contactos = BDD.GetAllContactoDistribuidor();
            Contactos = new ObservableCollection<ContactoDistribuidor>(Lista_Contactos);
        }

        /// <summary>
        /// The caption counts rows, not the pieces summed from Carrito. For example, three stored
        /// rows give "Usted tiene 3 piezas en su carrito." whatever their quantities are.
        /// </summary>
        public void LoadPartes()
        {
            Lista_de_Partes = BDD.GetAllPartesCarrito();
            if (Lista_de_Partes.Count > 0)
            {
                TituloListado2 = "Usted tiene " + Lista_de_Partes.Count.ToString() + " piezas en su carrito.";
            }
            else
            {
                TituloListado2 = "Aún no tiene piezas en su carrito";
            }
            Lista_Partes = new ObservableCollection<ViewModelItemParteCarrito>(ToViewModelItemParteCarrito());
        }

        /// <summary>
        /// Lazily projects each stored part into a cart item, copying its fields and adding the
        /// image URL; LoadPartes turns it into a collection straight away.
        /// </summary>
        IEnumerable<ViewModelItemParteCarrito> ToViewModelItemParteCarrito()
        {
            return Lista_de_Partes.Select(x => new ViewModelItemParteCarrito
            {
                Ano = x.Ano,
                Carrito = x.Carrito,
                Descripcion = x.Descripcion,
                Id = x.Id,
                Marca = x.Marca,
                Motor = x.Motor,
                NoElite = x.NoElite,
                Modelo = x.Modelo,
                Numero = x.Numero,
                Observaciones = x.Observaciones,
                Tipo = x.Tipo,
                Version = x.Version,
                Imagen = DameNombreImagen(x.NoElite),
                Favorito = x.Favorito
            });
        }

        /// <summary>
        /// Builds the picture URL from the "ImagesBaseURL" app resource plus the part number cut at
        /// the first parenthesis. For example, "AB12 (CD34)" becomes "AB12" + ".jpg". NoElite must
        /// not be null, or Contains throws.
        /// </summary>
        private string DameNombreImagen(string NoElite)
        {
            string URL;
            string s;

            if (NoElite.Contains("("))
            {
                s = NoElite.Split('(')[0].Trim();
            }
            else
            {
                s = NoElite;
            }

            URL = Application.Current.Resources["ImagesBaseURL"].ToString() + s + ".jpg";
            return URL;
        }

        /// <summary>
        /// Every read of the property creates a new RelayCommand that wraps Cotiza.
        /// </summary>
        public ICommand B_CotizaCommand
        {
            get { return new RelayCommand(Cotiza); }
        }

        /// <summary>
        /// It is async void so that it fits RelayCommand's Action. The checks run in order: a
        /// contact is chosen, the cart is not empty, the device can send mail. Only the first check
        /// that fails is reported.
        /// </summary>
        private async void Cotiza()
        {
            // Both send buttons are disabled, so neither command can start again while this one
            // awaits a dialog.
            this.B_CotizaIsEnabled = false;
            this.B_CotizaWTIsEnabled = false;
            try
            {
                if (ContactoSeleccionado == null)
                {
                    await Application.Current.MainPage.DisplayAlert("Error", "Seleccione a quién desea contactar.", "Aceptar");
                }
                else if (Lista_de_Partes.Count < 1)
                {
                    await Application.Current.MainPage.DisplayAlert("Error", "No cuenta con partes en el carrito", "Aceptar");
                }
                else
                {
                    try
                    {
                        IEmailTask MandaCorreo = CrossMessaging.Current.EmailMessenger;
                        if (MandaCorreo.CanSendEmail)
                        {
                            // Each row adds one line. For example, Carrito 2, Tipo "Filtro",
                            // NoElite "X1", Marca "M", Modelo "N", Ano 2010 and Motor "2.0" give
                            // "\n * 2 piezas de Filtro No. X1 - M/N/2010/2.0\n".
                            string Partes = "Favor de Cotizar lo siguiente: \n";
                            foreach (var item in Lista_de_Partes)
                            {
                                Partes = Partes + "\n * " + item.Carrito.ToString() + " piezas de " + item.Tipo + " No. " + item.NoElite + " - " + item.Marca + "/" + item.Modelo + "/" + item.Ano.ToString() + "/" + item.Motor + "\n";
                            }
                            // Passes the contact's Correo, a fixed subject and the built body to
                            // the messaging plugin's e-mail sender.
                            MandaCorreo.SendEmail(ContactoSeleccionado.Correo, "SOLICITUD DE COTIZACIÓN", Partes);
                        }
                        else
                        {
                            await Application.Current.MainPage.DisplayAlert("Enviando", "No es posible enviar Correos Electrónicos por este dispositivo.", "Aceptar");
                        }
                    }
                    catch
                    {
                        await Application.Current.MainPage.DisplayAlert("Error", "Por el momento no se puede enviar la solicitud, intente más tarde.", "Aceptar");
                    }
                }

            }
            catch (Exception)
            {
            }
            // Reached on every path, including after the outer exception is swallowed, so the
            // buttons always come back enabled.
            this.B_CotizaIsEnabled = true;
            this.B_CotizaWTIsEnabled = true;
        }

        public ICommand B_CotizaWTCommand
        {
            get { return new RelayCommand(CotizaWT); }
        }

        /// <summary>
        /// Same checks and the same message body as Cotiza, but sent through WhatsApp to the
        /// contact's Whatsapp number.
        /// </summary>
        private async void CotizaWT()
        {
            this.B_CotizaIsEnabled = false;
            this.B_CotizaWTIsEnabled = false;
            try
            {
                if (ContactoSeleccionado == null)
                {
                    await Application.Current.MainPage.DisplayAlert("Error", "Seleccione a quién desea contactar.", "Aceptar");
                }
                else if (Lista_de_Partes.Count < 1)
                {
                    await Application.Current.MainPage.DisplayAlert("Error", "No cuenta con partes en el carrito", "Aceptar");
                }
                else
                {
                    try
                    {
                        string Partes = "Favor de Cotizar lo siguiente: \n";
                        foreach (var item in Lista_de_Partes)
                        {
                            Partes = Partes + "\n * " + item.Carrito.ToString() + " piezas de " + item.Tipo + " No. " + item.NoElite + " - " + item.Marca + "/" + item.Modelo + "/" + item.Ano.ToString() + "/" + item.Motor + "\n";
                        }

                        // First tries the whatsapp: scheme, with the number prefixed by "+" and
                        // the message as the text parameter.
                        if (await Launcher.TryOpenAsync(new Uri("whatsapp://send?phone=+" + ContactoSeleccionado.Whatsapp + "&text=" + Partes)))
                        {
                            await Launcher.OpenAsync(new Uri("whatsapp://send?phone=+" + ContactoSeleccionado.Whatsapp + "&text=" + Partes));
                        }
                        else
                        {
                            // When the app scheme cannot be opened, falls back to the wa.me web
                            // link with the same number and text.
                            await Launcher.OpenAsync("https://wa.me/" + ContactoSeleccionado.Whatsapp + "?text=" + Partes);
                        }
                    
                    }
                    catch (Exception ex)
                    {
                        // Unlike Cotiza, this alert also shows the exception message.
                        await Application.Current.MainPage.DisplayAlert("Error", "Por el momento no se puede enviar la solicitud, intente más tarde.\n" + ex.Message, "Aceptar");
                    }
                }

            }
            catch (Exception)
            {
            }
            this.B_CotizaIsEnabled = true;
            this.B_CotizaWTIsEnabled = true;
        }

        public ICommand B_BorrarCommand
        {
            get { return new RelayCommand(Borrar); }
        }

        /// <summary>
        /// Deletes every cart row in storage, then reloads so that the list and the caption show
        /// the empty cart.
        /// </summary>
        private void Borrar()
        {
            BDD.Borrar_Carrito();
            LoadPartes();
        }
    }
}
