/*
 * Collects a name, an e-mail address, a subject and comments, checks them, and e-mails them to a
 * contact picked from stored addresses. CargaDatos fills the contact list and pre-fills the name
 * and e-mail from stored personal data. On send, the fields are checked in a fixed order and only
 * the first failure is shown. When every check passes, the name and e-mail are saved back to
 * storage before the mail is handed to the device. The activity flag and the button state are set
 * around the whole operation.
 */
using CatalogoRalleLix.Models;
using CatalogoRalleLix.Services;
using GalaSoft.MvvmLight.Command;
using Plugin.Messaging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace CatalogoRalleLix.ViewModels
{
    public class ViewModelContacto : BaseViewModel
    {
        private string t_EmailText;
        private string t_NombreText;
        private string t_AsuntoText;
        private bool t_ActivityIsRunning;
        private bool b_EnviarIsEnabled;
        private List<Correo_Contacto> Lista_Correos;
        private LocalData BDD;

        public string T_EmailText
        {
            get { return this.t_EmailText; }
            set { SetValue(ref this.t_EmailText, value); }
        }
        public string T_NombreText
        {
            get { return this.t_NombreText; }
            set { SetValue(ref this.t_NombreText, value); }
        }
        public string T_AsuntoText
        {
            get { return this.t_AsuntoText; }
            set { SetValue(ref this.t_AsuntoText, value); }
        }
        /// <summary>
        /// Unlike the other text fields this is an auto-property, so setting it from code raises no
        /// change notification.
        /// </summary>
        public string T_ComentariosText
        {
            get; set;
        }
        public bool T_ActivityIsRunning
        {
            get { return this.t_ActivityIsRunning; }
            set { SetValue(ref this.t_ActivityIsRunning, value); }
        }
        public bool B_EnviarIsEnabled
        {
            get { return this.b_EnviarIsEnabled; }
            set { SetValue(ref this.b_EnviarIsEnabled, value); }
        }
        public ObservableCollection<Correo_Contacto> Contactos
        {
            get; set;
        }
        public Correo_Contacto ContactoSeleccionado
        {
            get; set;
        }


        public ViewModelContacto()
        {
            CargaDatos();
        }

        /// <summary>
        /// Pre-fills only stored values that are not empty, so a blank stored name leaves
        /// T_NombreText null. GetDatos_Personales must return an object.
        /// </summary>
        private void CargaDatos()
        {
            BDD = new LocalData();
            Lista_Correos = BDD.GetAllCorreoContacto();
            Contactos = new ObservableCollection<Correo_Contacto>(Lista_Correos);
            DatosPersonales Datos = BDD.GetDatos_Personales();
            
            if (!string.IsNullOrEmpty(Datos.Correo))
            {
                T_EmailText = Datos.Correo;
            }
            if (!string.IsNullOrEmpty(Datos.Nombre))
            {
                T_NombreText = Datos.Nombre;
            }
            // Written to the field directly at construction, so no notification is raised for it.
            b_EnviarIsEnabled = true;
        }

        public ICommand B_EnviarCommand
        {
            get { return new RelayCommand(B_EnviarTab); }
        }

        /// <summary>
        /// Check order: contact, e-mail length at least 6, e-mail format, name at least 3, subject
        /// at least 5, comments at least 10. For example, a bad e-mail together with an empty
        /// subject reports only the e-mail format.
        /// </summary>
        private async void B_EnviarTab()
        {
            this.T_ActivityIsRunning = true;
            this.B_EnviarIsEnabled = false;
            try
            {
                if (ContactoSeleccionado == null)
                {
                    await Application.Current.MainPage.DisplayAlert("Error", "Seleccione a quién desea contactar.", "Aceptar");
                }
                else if (string.IsNullOrEmpty(T_EmailText) || T_EmailText.Length < 6)
                {
                    await Application.Current.MainPage.DisplayAlert("Error", "El correo debe contener mínimo 6 caracteres", "Aceptar");
                }
                else if (!Formato_de_Correo_Correcto(T_EmailText))
                {
                    await Application.Current.MainPage.DisplayAlert("Error", "El correo no tiene formato correcto.", "Aceptar");
                }
                else if (string.IsNullOrEmpty(T_NombreText) || T_NombreText.Length < 3)
                {
                    await Application.Current.MainPage.DisplayAlert("Error", "El nombre debe contener mínimo 3 caracteres", "Aceptar");
                }
                else if (string.IsNullOrEmpty(T_AsuntoText) || T_AsuntoText.Length < 5)
                {
                    await Application.Current.MainPage.DisplayAlert("Error", "El asunto debe contener mínimo 5 caracteres", "Aceptar");
                }
                else if (string.IsNullOrEmpty(T_ComentariosText) || T_ComentariosText.Length < 10)
                {
                    await Application.Current.MainPage.DisplayAlert("Error", "Los comentarios deben contener mínimo 10 caracteres", "Aceptar");
                }
                else
                {
                    // Personal data is saved as soon as the checks pass, whether or not the device
                    // can then send mail.
                    BDD.Actualiza_Datos_Personales(T_NombreText, T_EmailText);

                    try
                    {
                        IEmailTask MandaCorreo = CrossMessaging.Current.EmailMessenger;
                        if (MandaCorreo.CanSendEmail)
                        {
                            // The body holds the sender's e-mail and name on two lines, then a
                            // blank line, then the comments. The subject is the user's
                            // T_AsuntoText.
                            String Mensaje = "Correo: " + T_EmailText + "\nNombre: " + T_NombreText + "\n\n" + T_ComentariosText;
                            MandaCorreo.SendEmail(ContactoSeleccionado.Correo, T_AsuntoText, Mensaje);
                        }
                        else
                        {
                            await Application.Current.MainPage.DisplayAlert("Enviando", "No es posible enviar Correos Electrónicos por este dispositivo.", "Aceptar");
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
            this.T_ActivityIsRunning = false;
            this.B_EnviarIsEnabled = true;
        }

        private bool Formato_de_Correo_Correcto(string correo)
        {
            bool bandera = true;

            try
            {
                // Rejects spaces, accented vowels, ñ, commas, doubled or misplaced '@' and dots,
                // "www", a trailing '@' and a set of fixed domain fragments.
                if (correo.Contains(" ") || 
                    correo.Contains("á") ||
                    correo.Contains("é") ||
                    correo.Contains("í") ||
                    correo.Contains("ó") ||
                    correo.Contains("ú") ||
                    correo.Contains("Á") ||
                    correo.Contains("É") ||
                    correo.Contains("Í") ||
                    correo.Contains("Ó") ||
                    correo.Contains("Ú") ||
                    correo.Contains("hotmal") ||
                    correo.Contains("@otmal") ||
                    correo.Contains("hotmial") ||
                    correo.Contains("hotmaila") ||
                    correo.Contains("hotmil") ||
                    correo.Contains("htoma") ||
                    correo.Contains("htomai.com") ||
                    correo.Contains("htoma.com") ||
                    correo.Contains("htom.com") ||
                    correo.Contains("homailc") ||
                    correo.Contains("@mail") ||
                    correo.Contains("gmal") ||
                    correo.Contains("gmil") ||
                    correo.Contains("@rodigy") ||
                    correo.Contains("@@") ||
                    correo.Contains(".@") ||
                    correo.Contains(".cm") ||
                    correo.Contains(",") ||
                    correo.Contains("ñ") ||
                    correo.Contains("Ñ") ||
                    correo.Contains("±") ||
                    correo.Contains("Ã") ||
                    correo.Contains("www") ||
                    correo.Contains(".com.com") ||
                    correo.EndsWith("@") ||
                    correo.Contains(" ") ||
                    correo.Contains("@."))
                {
                    bandera = false;
                }
                else if (correo.Split('@').Length != 2)
                {
                    bandera = false;
                }
                else if (correo.Split('@')[1].Split('.').Length < 2)
                {
                    bandera = false;
                }
                else if (correo.Split('@')[1].Length == 0)
                {
                    bandera = false;
                }
            }
            catch
            {
                bandera = false;
            }

            return bandera;
        }
    }
}
