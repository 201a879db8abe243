using CatalogoRalleLix.Models;
using Newtonsoft.Json;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace CatalogoRalleLix.Services
{
    public class ApiService
    {
        //Verificamos que existe conexion a Internet y que google.com esta alcanzable
        public async Task<Response> CheckConnection()
        {
            //determina si el teléfono/tablet tiene conexión a Internet.
            //CrossConnectivity = puede ser reutilizado---- Current.IsConnected permite determinar
            //si existe o no conexion a intenet por el dispositivo movil.
            if (!CrossConnectivity.Current.IsConnected)
            {
                // This returns without the remote probe, so no network call is made when the
                // device is offline.
                return new Response
                {
                    IsSuccess = false,
                    Message = "Por favor active su conexión a internet.",
                };
            }

            //Determina si una ubicación HTTP URL/IP Table/Hostname/etc es alcanzable.
            //IsRemoteReachable verifica si es alcanzable google.com en el puerto 80
            //en menos de 5segundos
            var isReachable = await CrossConnectivity.Current.IsRemoteReachable("google.com", 80, 5000);
           
            // The device can report a network while having no route out. This probe catches that
            // case, with a 5000 ms timeout on port 80.
            if (!isReachable)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = "Revise su conexión a Internet.",
                };
            }
            // Only after both checks pass does this report success. Callers should treat any other
            // result as offline.
            return new Response 
            {
                IsSuccess = true,
                Message = "Ok", 
            };
        }

        //obtener datos de algun servicio
        public async Task<Response> Get<T>( string urlBase, string servicePrefix, string controller)
        {
            //urlbase = la URL del app Api
            //servicePrefix = api
            //controller = el controlador de nuestro web services, Recibe lo que el nombre describe.
            try
            {
                // A new HttpClient is created on every call and disposed at its end, with the
                // response.
                using HttpClient client = new HttpClient();
                // The relative part "servicePrefix+controller" is resolved against this base. The
                // base must end with "/" and the prefix must not start with "/", or segments of
                // the base path are lost.
                client.BaseAddress = new Uri(urlBase);//baseadress es laURL que obtenemos


                //URI  me acomoda la URL para poder acceder a ella
                var url = $"{servicePrefix}{controller}";
                //el HttpResponseMessage responde y JSON a la Uri
                using HttpResponseMessage response = await client.GetAsync(url);
                // The body is read before the status check, so a failed status still waits for the
                // whole body to download.
                var result = await response.Content.ReadAsStringAsync();
                if (!response.IsSuccessStatusCode)
                {
                    return new Response
                    {
                        IsSuccess = false,
                        Message = response.StatusCode.ToString()
                    };
                }
                
                //Fragmento de código fuente: Convierte los valores optenidos en el objeto.
                var obj = JsonConvert.DeserializeObject<T>(result);
                return new Response
                {
                    IsSuccess = true,
                    Message = "Ok",
                    Result = obj
                };

            }
            catch (Exception e)
            {

                return new Response
                {
                    IsSuccess = false,
                    Message = e.Message
                };
            }

        }//public async Task<Response> Get<T>()

        /// <summary>
        /// Same flow as Get&lt;T&gt;, but it deserializes into List&lt;T&gt;. On an HTTP error,
        /// Message holds the response body instead of the status code, so callers may get server
        /// text or an empty string here.
        /// </summary>
        public async Task<Response> GetList<T>(string urlBase,  string servicePrefix, string controller)
                //urlBase obtiene El URL del App.xaml
                //servicePrefix obtiene el api de App.xaml
                //el controlador Obtiene el controlador, lo que haremos en este caso (Actualizar la BD de partes)
        {
            try
            {
                using HttpClient client = new HttpClient();
                client.BaseAddress = new Uri(urlBase);//baseadress = URL 

                var url = $"{servicePrefix}{controller}";
                using HttpResponseMessage response = await client.GetAsync(url);
                var result = await response.Content.ReadAsStringAsync();
                if (!response.IsSuccessStatusCode)
                {
                    // This differs from Get<T> on purpose or not. Any caller showing Message
                    // should expect body content, not a status name.
                    return new Response
                    {
                        IsSuccess = false,
                        Message = result
                    };
                }

                // A body of "null" gives a null list with IsSuccess true, so callers should check
                // Result for null before counting.
                var obj = JsonConvert.DeserializeObject<List<T>>(result); //Convierte en una Lista todos los valores
                return new Response
                {
                    IsSuccess = true,
                    Message = "Ok",
                    Result = obj
                };
            }

            catch (Exception e)
            {

                return new Response
                {
                    IsSuccess = false,
                    Message = e.Message,
                };
                
            }
        }//public async Task<Response> GetList<T>(string urlBase, string prefix, string controller)

        /// <summary>
        /// The wrappers read App resources outside the try in Get/GetList. A missing key throws to
        /// the caller instead of returning a failed Response.
        /// </summary>
        public async Task<Response> GetListadePartes(int version)
        {
            //Debido a que la API tiene el enrutamiento api/Partes/{Version}
            //concatenamos el resource que viene del App.xaml que es PartesVersionApiURL que contiene Parte/ 
            //agregado con el app.codebind = version (lo que tenga en la base de datos local ID versionCatalogo)
            return await GetList<Partes>(Application.Current.Resources["URLBase"].ToString(),
                                                 Application.Current.Resources["ServicePrefix"].ToString(),
                                                 Application.Current.Resources["PartesVersionApiURL"].ToString() + version.ToString());
        }
        //Queremos que de acuerdo con la versión de la app nos despliegue solo una parte, en el caso de que se esté actualizandoe
        public async Task<Response> GetListadePartesSoloUna(int version)
        {
            //Debido a que la API tiene el enrutamiento api/Partes/{Version}
            //concatenamos el resource que viene del App.xaml que es PartesVersionApiURL que contiene Parte/ 
            //agregado con el app.codebind = version (lo que tenga en la base de datos local ID versionCatalogo)
            return await GetList<Partes>(Application.Current.Resources["URLBase"].ToString(),
                                                 Application.Current.Resources["ServicePrefix"].ToString(),
                                                 Application.Current.Resources["PartesVersionSoloUnoApiURL"].ToString() + version.ToString());
        }
        /// <summary>
        /// Same resource-ending rule as GetListadePartes. The version is appended without a
        /// separator.
        /// </summary>
        public async Task<Response> GetListadePartesEliminadas(int version)
        {
            return await GetList<Partes>(Application.Current.Resources["URLBase"].ToString(),
                                 Application.Current.Resources["ServicePrefix"].ToString(),
                                 Application.Current.Resources["PartesEliminadasApiURL"].ToString() + version.ToString());
        }
        public async Task<Response> GetVersionMax()
        {
            // Result unboxes as int.
            return await Get<int>(Application.Current.Resources["URLBase"].ToString(),
                Application.Current.Resources["ServicePrefix"].ToString(),
                Application.Current.Resources["VersionApiURL"].ToString());
        }
        public async Task<Response> GetVersionAPP()
        {
            // Result unboxes as double.
            return await Get<double>(Application.Current.Resources["URLBase"].ToString(),
                Application.Current.Resources["ServicePrefix"].ToString(),
                Application.Current.Resources["VersionAPPApiURL"].ToString());
        }
        public async Task<Response> VersionAPPNuevaDisponible()
        {
            // The resource key is VersionAPP, not a key ending in ApiURL. Result unboxes as bool.
            return await Get<bool>(Application.Current.Resources["URLBase"].ToString(),
                    Application.Current.Resources["ServicePrefix"].ToString(),
                    Application.Current.Resources["VersionAPP"].ToString());

        }
        /// <summary>
        /// This call uses ContactoDistribuidorBaseURL as its base, not URLBase, so the active flag
        /// comes from the distributor host.
        /// </summary>
        public async Task<Response> GetEstaActivaApp()
        {
            return await Get<bool>(Application.Current.Resources["ContactoDistribuidorBaseURL"].ToString(),
                    Application.Current.Resources["ServicePrefix"].ToString(),
                    Application.Current.Resources["APPEstaActivoApiURL"].ToString());
        }
        /// <summary>
        /// Here a "/" is added before the count, so RefCruzApiURL must not end in "/". The same
        /// resource is used without a suffix by GetListaReferenciaCruzada.
        /// </summary>
        public async Task<Response> EsIgualCantReferenciaCruzada(int Cantidad)
        {

            return await Get<bool>(Application.Current.Resources["URLBase"].ToString(),
                    Application.Current.Resources["ServicePrefix"].ToString(),
                    Application.Current.Resources["RefCruzApiURL"].ToString() + "/" + Cantidad.ToString());

        }
        public async Task<Response> GetListaReferenciaCruzada( )
        {
           
            return await GetList<Referencia_Cruzada>(Application.Current.Resources["URLBase"].ToString(),
                                         Application.Current.Resources["ServicePrefix"].ToString(),
                                         Application.Current.Resources["RefCruzApiURL"].ToString() );
        }
        /// <summary>
        /// The same separator rule applies to AtributosApiURL, which is shared with
        /// GetListaCatalogoAtributos.
        /// </summary>
        public async Task<Response> EsIgualCantAtributos(int Cantidad)
        {

            return await Get<bool>(Application.Current.Resources["URLBase"].ToString(),
                    Application.Current.Resources["ServicePrefix"].ToString(),
                    Application.Current.Resources["AtributosApiURL"].ToString() + "/" + Cantidad.ToString());

        }
        public async Task<Response> GetListaCatalogoAtributos()
        {
            return await GetList<CatalogoDeAtributos>(Application.Current.Resources["URLBase"].ToString(),
                                         Application.Current.Resources["ServicePrefix"].ToString(),
                                         Application.Current.Resources["AtributosApiURL"].ToString());
        }
        /// <summary>
        /// The same separator rule applies to AtributosARPApiURL, which is shared with
        /// GetListaAtributosARP.
        /// </summary>
        public async Task<Response> EsIgualCantAtributosARP(int Cantidad)
        {

            return await Get<bool>(Application.Current.Resources["URLBase"].ToString(),
                    Application.Current.Resources["ServicePrefix"].ToString(),
                    Application.Current.Resources["AtributosARPApiURL"].ToString() + "/" + Cantidad.ToString());

        }
        public async Task<Response> GetListaAtributosARP()
        {
            return await GetList<AtributosARP>(Application.Current.Resources["URLBase"].ToString(),
                                         Application.Current.Resources["ServicePrefix"].ToString(),
                                         Application.Current.Resources["AtributosARPApiURL"].ToString());
        }
        public async Task<Response> GetListaContactoDistribuidor()
        {
            // The distributor name is appended unescaped, so ContactoDistribuidorApiURL must end
            // with its own separator.
            return await GetList<ContactoDistribuidor>(Application.Current.Resources["ContactoDistribuidorBaseURL"].ToString(),
                                                       Application.Current.Resources["ServicePrefix"].ToString(),
                                                       Application.Current.Resources["ContactoDistribuidorApiURL"].ToString() + Application.Current.Resources["NombreDistribuidor"].ToString());
        }
        public async Task<Response> GetListaCorreoContacto()
        {
            return await GetList<Correo_Contacto>(Application.Current.Resources["URLBase"].ToString(),
                                         Application.Current.Resources["ServicePrefix"].ToString(),
                                         Application.Current.Resources["CorreoContactoApiURL"].ToString() );
        }
        public async Task<Response> GetListaActualizacionTablas()
        {
            return await GetList<ActualizacionTablas>(Application.Current.Resources["URLBase"].ToString(),
                                         Application.Current.Resources["ServicePrefix"].ToString(),
                                         Application.Current.Resources["ActualizacionTablasApiURL"].ToString());
        }
        /// <summary>
        /// Returns the full image URL on success, not the image data. The body is read as a string
        /// only to complete the request, so the caller loads the image again from that URL.
        /// </summary>
        public async Task<Response> GetFoto(string NombreImagen)
        {

            try
            {
                using HttpClient client = new HttpClient();
                client.BaseAddress = new Uri (Application.Current.Resources["ImagesBaseURL"].ToString() );
              
                // The name is relative to ImagesBaseURL. That base needs a trailing slash, or its
                // last path segment is replaced, and a name starting with "/" drops the base path.
                // For example, a name "A12" gives "A12.jpg" under the base.
                var url = NombreImagen + ".jpg";
                using HttpResponseMessage response = await client.GetAsync(url);
                var result = await response.Content.ReadAsStringAsync();
                if (!response.IsSuccessStatusCode)
                {
                    return new Response
                    {
                        IsSuccess = false,
                        Message = response.StatusCode.ToString()
                    };
                }
              
                return new Response
                {
                    IsSuccess = true,
                    Message = "Ok",
                    Result = Application.Current.Resources["ImagesBaseURL"].ToString() + url
                };
            }

            catch (Exception e)
            {
                return new Response
                {
                    IsSuccess = false,
                    Message = e.Message
                };
                
            }

        }
    }
}
