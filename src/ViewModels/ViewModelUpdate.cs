/*
 * Runs the start-up sync and picks the first real screen. Actualizar acts only when a day or more
 * has passed since the last complete sync: it checks the connection, stores the server's
 * activation answer and, for an active app, calls ActualizaDatos. ActualizaDatos brings the parts
 * in by version number and the other tables by date or row count, through ApiService into
 * LocalData. The update date in LocalData is both the once-a-day gate and the mark that a sync
 * finished, since it only moves when everything arrived. IsRunning stays true until MainsPage is
 * shown or the inactive message is left on screen.
 */
using CatalogoRalleLix.Models;
using CatalogoRalleLix.Services;
using CatalogoRalleLix.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace CatalogoRalleLix.ViewModels
{
    /// <summary>
    /// Start-up screen: once a day checks the connection and the app's activation, syncs the local
    /// catalogue from the server, then opens the main page; an inactive app stays here.
    /// </summary>
    public class ViewModelUpdate : BaseViewModel
    {
        private bool isRunning;
        private string mensaje;

        public bool IsRunning
        {
            get { return this.isRunning; }
            set { SetValue(ref this.isRunning, value); }
        }
        public string Mensaje
        {
            get { return this.mensaje; }
            set { SetValue(ref this.mensaje, value); }
        }

        /// <summary>
        /// Being async void, it can't be awaited; callers follow it only through Mensaje and
        /// IsRunning.
        /// </summary>
        public async void Actualizar()
        {
            IsRunning = true;
            var BDD = new LocalData();
            var APP = new ApiService();

            // A partial sync never moves the date, so it is tried again at the next start. A
            // complete sync within the last 24 hours skips straight to the stored activation flag.
            if (DateTime.Now - BDD.GetFechaActualizadoDT() >= TimeSpan.FromDays(1))
            {
                Mensaje = "Verificando la conexión a internet...";
                var conexion = await APP.CheckConnection();
                if (!conexion.IsSuccess)
                {
                    // Without a connection the app goes on with the local catalogue.
                    Mensaje = conexion.Message;
                }
                else
                {
                    Mensaje = "Verificando la activación de la aplicación...";
                    var activa = await APP.GetEstaActivaApp();
                    // An unanswered check keeps the flag stored earlier, so a failing server
                    // neither enables nor disables the app.
                    if (activa.IsSuccess)
                    {
                        BDD.Actualiza_AppActiva((bool)activa.Result);
                    }
                    // Read back from LocalData rather than from the answer, so it also covers a
                    // check that failed.
                    if (BDD.GetAppActiva())
                    {
                        await ActualizaDatos();
                        var nuevaVersion = await APP.VersionAPPNuevaDisponible();
                        if (nuevaVersion.IsSuccess && (bool)nuevaVersion.Result)
                        {
                            // Awaited, so the main page is only set after the user closes the
                            // alert.
                            await Application.Current.MainPage.DisplayAlert("Nueva versión", "Hay una nueva versión de la aplicación disponible.", "Aceptar");
                        }
                    }
                }
            }

            // Also reached when the day gate or the connection check skipped everything, so an app
            // stored as inactive stays here offline too; MainPage is left as it is.
            if (!BDD.GetAppActiva())
            {
                Mensaje = "La aplicación no está activa. Contacte a su distribuidor.";
                IsRunning = false;
                return;
            }

            MainViewModel main = MainViewModel.GetInstance();
            // Read after the sync, so the menu shows what ActualizaDatos may have just written.
            main.Fecha_Actualizacion = BDD.GetFechaActualizado();
            main.Version_Sistema_BD = BDD.GetVersion_Sistema_BD();
            Application.Current.MainPage = new MainsPage();
            // Cleared last, after MainPage changed, so whoever waits on IsRunning sees the new
            // page.
            IsRunning = false;
        }

        /// <summary>
        /// Downloads the parts newer than the local version and every table whose server date is
        /// later or whose count differs; a download that fails leaves its table as it was.
        /// </summary>
        public async Task ActualizaDatos()
        {
            var BDD = new LocalData();
            var APP = new ApiService();

            // Parts are synced by version number: only rows newer than the locally stored version
            // are asked for.
            Mensaje = "Actualizando PARTES...";
            bool partesLlegaron = false;
            var versionMax = await APP.GetVersionMax();
            if (versionMax.IsSuccess)
            {
                int max = (int)versionMax.Result;
                int actual = BDD.GetVersionActual();
                // Example: local version 40 and server maximum 40 give true with nothing
                // downloaded. A maximum of 45 downloads the parts and deletions above 40 and, once
                // both are saved, stores 45. If the maximum can't be read, the flag stays false.
                partesLlegaron = max <= actual;
                if (!partesLlegaron)
                {
                    var partes = await APP.GetListadePartes(actual);
                    var eliminadas = await APP.GetListadePartesEliminadas(actual);
                    // The version moves only when both lists arrived and were saved, so a failed
                    // run asks again from the same version.
                    if (partes.IsSuccess && eliminadas.IsSuccess && GuardaPartes(BDD, (List<Partes>)partes.Result, (List<Partes>)eliminadas.Result))
                    {
                        BDD.Actualiza_Version(max);
                        partesLlegaron = true;
                    }
                }
            }

            // Starts false when the parts failed, so that run can't advance the update date even
            // if every table arrives.
            bool todoLlego = partesLlegaron;
            var tablas = await APP.GetListaActualizacionTablas();
            if (!tablas.IsSuccess)
            {
                todoLlego = false;
            }
            else
            {
                var tablasServidor = (List<ActualizacionTablas>)tablas.Result;
                // Driven by the local list: a table the server doesn't list is skipped and keeps
                // its date, and a table only the server lists is ignored.
                foreach (var local in BDD.GetAllActualizacionTablas())
                {
                    var servidor = tablasServidor.FirstOrDefault(x => x.Tabla == local.Tabla);
                    if (servidor == null)
                    {
                        continue;
                    }
                    // The || stops early: the row count is asked only when the dates match, so a
                    // later server date alone triggers a refresh.
                    bool refrescar = servidor.Fecha > local.Fecha || !await CantidadIgual(APP, BDD, local.Tabla);
                    if (!refrescar)
                    {
                        continue;
                    }
                    Mensaje = "Actualizando " + local.Tabla + "...";
                    // PARTES is not downloaded again here; its row counts as arrived when the
                    // version step above succeeded.
                    bool llego = local.Tabla == "PARTES" ? partesLlegaron : await ActualizaTabla(APP, BDD, local.Tabla);
                    if (llego)
                    {
                        // Takes the server's date, not the clock's, so the next comparison is
                        // against the value the server gives.
                        local.Fecha = servidor.Fecha;
                        BDD.SaveActualizacionTablas(local);
                    }
                    todoLlego = todoLlego && llego;
                }
            }

            if (todoLlego)
            {
                BDD.Actualiza_FechaActualizacion(DateTime.Now);
            }
        }

        /// <summary>
        /// Into an empty table the parts go in one batch; otherwise each part is saved keeping the
        /// Favorito and Carrito of the part already stored. False when that batch was not saved.
        /// </summary>
        private bool GuardaPartes(LocalData BDD, List<Partes> partes, List<Partes> eliminadas)
        {
            // With no parts stored there are no Favorito or Carrito marks to keep, so one batch
            // save is enough.
            if (BDD.GetCountPartes() == 0)
            {
                if (!BDD.SaveAllPartes(partes))
                {
                    // Returning before the deletions means a failed batch applies nothing, and the
                    // caller doesn't advance the version.
                    return false;
                }
            }
            else
            {
                foreach (var parte in partes)
                {
                    Partes guardada = BDD.GetParteXid(parte.Id);
                    if (guardada != null)
                    {
                        parte.Favorito = guardada.Favorito;
                        parte.Carrito = guardada.Carrito;
                    }
                    BDD.SavePartes(parte);
                }
            }
            // Deletions run after the saves, so a part in both lists ends up deleted.
            foreach (var eliminada in eliminadas)
            {
                BDD.DeleteParte(eliminada.Id);
            }
            return true;
        }

        /// <summary>
        /// Asks the server whether it holds as many rows as the local table; tables without that
        /// question, or a question not answered, count as equal.
        /// </summary>
        private async Task<bool> CantidadIgual(ApiService APP, LocalData BDD, string tabla)
        {
            Response response;
            switch (tabla)
            {
                case "REFERENCIACRUZADA":
                    // Each question sends the local count and gets back whether the server's count
                    // matches.
                    response = await APP.EsIgualCantReferenciaCruzada(BDD.GetCountReferenciaCruzada());
                    break;
                case "ATRIBUTOS":
                    response = await APP.EsIgualCantAtributosARP(BDD.GetCountAtributosARP());
                    break;
                case "CATALOGOATRIBUTOS":
                    response = await APP.EsIgualCantAtributos(BDD.GetCountAtributos());
                    break;
                default:
                    return true;
            }
            // An unsuccessful answer gives true, so an unanswered count never forces a refresh on
            // its own.
            return !response.IsSuccess || (bool)response.Result;
        }

        /// <summary>
        /// Each case starts its download at once, while the delete and save are passed as delegates
        /// that run only after it succeeds.
        /// </summary>
        private async Task<bool> ActualizaTabla(ApiService APP, LocalData BDD, string tabla)
        {
            switch (tabla)
            {
                case "REFERENCIACRUZADA":
                    return await Reemplaza<Referencia_Cruzada>(APP.GetListaReferenciaCruzada(), BDD.DeleteAllReferenciaCruzada, BDD.SaveAllReferenciaCruzada);
                case "ATRIBUTOS":
                    return await Reemplaza<AtributosARP>(APP.GetListaAtributosARP(), BDD.DeleteAllAtributosARP, BDD.SaveAllAtributosARP);
                case "CATALOGOATRIBUTOS":
                    return await Reemplaza<CatalogoDeAtributos>(APP.GetListaCatalogoAtributos(), BDD.DeleteAllAtributos, BDD.SaveAllAtributos);
                case "CORREOSCONTACTO":
                    return await Reemplaza<Correo_Contacto>(APP.GetListaCorreoContacto(), BDD.DeleteAllCorreoContacto, BDD.SaveAllCorreoContacto);
                case "CONTACTODISTRIBUIDOR":
                    return await Reemplaza<ContactoDistribuidor>(APP.GetListaContactoDistribuidor(), BDD.DeleteAllContactoDistribuidor, BDD.SaveAllContactoDistribuidor);
                // Any other name gives true, so the caller records the server date with nothing
                // downloaded.
                default:
                    return true;
            }
        }

        /// <summary>
        /// Once the download arrived, the table's rows are replaced by the downloaded ones; true only
        /// when they were saved.
        /// </summary>
        private static async Task<bool> Reemplaza<T>(Task<Response> descarga, Action borraTodo, Func<List<T>, bool> guardaTodo)
        {
            Response response = await descarga;
            if (response.IsSuccess)
            {
                // The old rows go before the save, so if guardaTodo returns false they are already
                // gone and the table's date stays behind for the next sync.
                borraTodo();
                return guardaTodo((List<T>)response.Result);
            }
            return response.IsSuccess;
        }
    }
}
