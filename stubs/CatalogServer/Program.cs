// Working replacement for the app's servers, which can't be had here: the catalogue API at
// URLBase, the distributor's API at ContactoDistribuidorBaseURL and the images at ImagesBaseURL.
// It answers every route that ApiService calls from the data file datos.json and the images
// folder beside it. AppActiva stands for a licence server: it always refuses.
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace CatalogServer
{
    public static class Servidor
    {
        public static void Main(string[] args)
        {
            Crea(args).Run();
        }

        /// <summary>
        /// Listens on http://localhost:5080 unless --urls says otherwise.
        /// </summary>
        public static WebApplication Crea(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            if (string.IsNullOrEmpty(builder.Configuration["urls"]))
            {
                builder.WebHost.UseUrls("http://localhost:5080");
            }
            builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
            var app = builder.Build();

            JsonObject datos = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "datos.json"))).AsObject();
            JsonArray partes = datos["partes"].AsArray();
            JsonArray eliminadas = datos["eliminadas"].AsArray();
            JsonArray referencias = datos["referenciaCruzada"].AsArray();
            JsonArray catalogo = datos["catalogoAtributos"].AsArray();
            JsonArray atributos = datos["atributosARP"].AsArray();
            JsonObject distribuidores = datos["distribuidores"].AsObject();
            double versionApp = datos["versionApp"].GetValue<double>();
            string imagenes = Path.Combine(AppContext.BaseDirectory, "imagenes");

            app.MapGet("api/Partes/VersionMax", () => partes.Concat(eliminadas).Max(Version));
            app.MapGet("api/Partes/{v:int}", (int v) => partes.Where(p => Version(p) > v));
            app.MapGet("api/Partes/SoloUno/{v:int}", (int v) => partes.Where(p => Version(p) > v).Take(1));
            app.MapGet("api/Partes/Eliminadas/{v:int}", (int v) => eliminadas.Where(p => Version(p) > v));
            app.MapGet("api/VersionAPP", () => versionApp);
            app.MapGet("api/{version:double}", (double version) => versionApp > version);
            app.MapGet("api/ReferenciaCruzada", () => referencias);
            app.MapGet("api/ReferenciaCruzada/{n:int}", (int n) => n == referencias.Count);
            app.MapGet("api/CatalogoAtributos", () => catalogo);
            app.MapGet("api/CatalogoAtributos/{n:int}", (int n) => n == catalogo.Count);
            app.MapGet("api/AtributosARP", () => atributos);
            app.MapGet("api/AtributosARP/{n:int}", (int n) => n == atributos.Count);
            app.MapGet("api/CorreoContacto", () => datos["correosContacto"]);
            app.MapGet("api/ActualizacionTablas", () => datos["actualizacionTablas"]);
            app.MapGet("distribuidor/api/ContactoDistribuidor/{nombre}", (string nombre) => distribuidores[nombre] ?? new JsonArray());
            app.MapGet("distribuidor/api/AppActiva", () => false);
            app.MapGet("imagenes/{archivo}", (string archivo) =>
            {
                string ruta = Path.Combine(imagenes, Path.GetFileName(archivo));
                return archivo.EndsWith(".jpg") && File.Exists(ruta) ? Results.File(ruta, "image/jpeg") : Results.NotFound();
            });
            return app;
        }

        static int Version(JsonNode parte)
        {
            return parte["Ve"].GetValue<int>();
        }
    }
}
