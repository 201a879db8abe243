/*
 * Keeps the app's local SQLite catalogue: parts with their vehicle fields, cross-references, part
 * attributes and their catalogue, contact lists, user details and a single settings row. The
 * constructor opens the database file, and OpenOrCreateDB creates missing tables and seeds the
 * single-row tables that the settings methods read back. Most methods run one query inside
 * try/catch and return an empty list, zero, null or a fixed fallback instead of throwing. Part
 * rows carry Marca, Modelo, Ano and Motor, so one part number can fill many rows; several reads
 * collapse these by NoElite, Tipo and Descripcion, and GetFiltros and GetGuiaComprador turn them
 * into drill-down choices and year ranges.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CatalogoRalleLix.Interfaces;
using CatalogoRalleLix.Models;
using SQLite;
using Xamarin.Forms;

namespace CatalogoRalleLix.Services
{
    class CargaInicialdeDatos3
    {
        public CargaInicialdeDatos3()
        {
            
        }
    }


    class LocalData : IDisposable
    {
        /// <summary>
        /// The one connection used by all the methods below. It stays null if the constructor
        /// failed, and each method that uses it then lands in its catch and returns its fallback.
        /// </summary>
        SQLiteConnection _bdd;

        /// <summary>
        /// The path joins the platform folder from the IConfig service with the file name held in
        /// the app resource "BDDName". The false argument to SQLiteConnection turns off storing
        /// DateTime as ticks, so dates are kept as text. An error anywhere in this block is caught
        /// and leaves the connection missing or only partly prepared.
        /// </summary>
        public LocalData()
        {
            try
            {
                var config = DependencyService.Get<IConfig>();
                var name = Application.Current.Resources["BDDName"].ToString();
                string databasePath = Path.Combine(config.GetDatabasePath(), name);
                _bdd = new SQLiteConnection(databasePath, false);
                OpenOrCreateDB();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// CreateTable creates only tables that do not exist yet, so this can run on every start
        /// without touching existing rows. Seeding happens only when a table is completely empty,
        /// so a table with any row is left as it is.
        /// </summary>
        void OpenOrCreateDB()
        {
            _bdd.CreateTable<Propiedades>();
            _bdd.CreateTable<Referencia_Cruzada>();
            _bdd.CreateTable<Partes>();
            _bdd.CreateTable<ContactoDistribuidor>();
            _bdd.CreateTable<Correo_Contacto>();
            _bdd.CreateTable<DatosPersonales>();
            _bdd.CreateTable<CatalogoDeAtributos>();
            _bdd.CreateTable<AtributosARP>();           
            _bdd.CreateTable<ActualizacionTablas>();

            // The settings row gets Id 1. Every settings method reads it back with FirstOrDefault,
            // so they only take effect once this row exists. Its update date starts one day in the
            // past.
            if (_bdd.Table<Propiedades>().Count() == 0)
            {
                var propiedades = new Propiedades
                {
                    Id = 1,
                    VersionActual = 68,
                    FechaActualizacion = DateTime.Now.AddDays(-1),
                    AppActiva = true
                };
                _bdd.InsertOrReplace(propiedades);
            }
            // Uses Id 1, the same key that Actualiza_Datos_Personales writes, so a later save
            // replaces this row instead of adding a second one.
            if (_bdd.Table<DatosPersonales>().Count() == 0)
            {
                var datosPersonales = new DatosPersonales
                {
                    Id = 1,
                    Correo = "",
                    Nombre = ""
                };
                _bdd.InsertOrReplace(datosPersonales);
            }
            // Seeds six tracking rows with Ids 1 to 6, each naming one data set and dated ten
            // years before the first run. SaveActualizacionTablas replaces rows by Id, so updating
            // a date means keeping these Ids.
            if (_bdd.Table<ActualizacionTablas>().Count() == 0)
            {
                var actPartes = new ActualizacionTablas
                {
                    Id = 1,
                    Tabla = "PARTES",
                    Fecha = DateTime.Now.AddYears(-10),
                };
                _bdd.InsertOrReplace(actPartes);

                var actRefCruz = new ActualizacionTablas
                {
                    Id = 2,
                    Tabla = "REFERENCIACRUZADA",
                    Fecha = DateTime.Now.AddYears(-10),
                };
                _bdd.InsertOrReplace(actRefCruz);

                var actAtributos = new ActualizacionTablas
                {
                    Id = 3,
                    Tabla = "ATRIBUTOS",
                    Fecha = DateTime.Now.AddYears(-10),
                };
                _bdd.InsertOrReplace(actAtributos);

                var actCatAbitubos = new ActualizacionTablas
                {
                    Id = 4,
                    Tabla = "CATALOGOATRIBUTOS",
                    Fecha = DateTime.Now.AddYears(-10),
                };
                _bdd.InsertOrReplace(actCatAbitubos);

                var actCorreosContacto = new ActualizacionTablas
                {
                    Id = 5,
                    Tabla = "CORREOSCONTACTO",
                    Fecha = DateTime.Now.AddYears(-10),
                };
                _bdd.InsertOrReplace(actCorreosContacto);

                var actContacDistrib = new ActualizacionTablas
                {
                    Id = 6,
                    Tabla = "CONTACTODISTRIBUIDOR",
                    Fecha = DateTime.Now.AddYears(-10),
                };
                _bdd.InsertOrReplace(actContacDistrib);

            }
        }

        /// <summary>
        /// On an empty table FirstOrDefault gives null, and reading VersionActual from null throws.
        /// Both that case and a missing connection return 0.
        /// </summary>
        public int GetVersionActual()
        {
            try
            {
                return _bdd.Table<Propiedades>().FirstOrDefault().VersionActual;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Read-modify-write of the single settings row: it sets the version and stamps the current
        /// time, and InsertOrReplace writes it back under the same Id. With no row, the null access
        /// throws and nothing is written.
        /// </summary>
        public void Actualiza_Version(int version)
        {
            try
            {
                var propiedades = _bdd.Table<Propiedades>().FirstOrDefault();
                propiedades.VersionActual = version;
                propiedades.FechaActualizacion = DateTime.Now;
                _bdd.InsertOrReplace(propiedades);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Changes only the update date and keeps the stored version.
        /// </summary>
        public void Actualiza_FechaActualizacion(DateTime Fecha_act_Nueva)
        {
            try
            {
                var propiedades = _bdd.Table<Propiedades>().FirstOrDefault();
                propiedades.FechaActualizacion = Fecha_act_Nueva;
                _bdd.InsertOrReplace(propiedades);
            }
            catch (Exception)
            {
            }
        }

        public void Actualiza_AppActiva(bool AppActiva)
        {
            try
            {
                var propiedades = _bdd.Table<Propiedades>().FirstOrDefault();
                propiedades.AppActiva = AppActiva;
                _bdd.InsertOrReplace(propiedades);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Falls back to true, so a missing row or connection reports the app as active.
        /// </summary>
        public bool GetAppActiva()
        {
            try
            {
                return _bdd.Table<Propiedades>().FirstOrDefault().AppActiva;
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// Writes the stored date as day/month/year and 24-hour time after the "Actualizado: "
        /// prefix, and returns "-" when the row cannot be read.
        /// </summary>
        public string GetFechaActualizado()
        {
            try
            {
                var propiedades = _bdd.Table<Propiedades>().FirstOrDefault();
                return "Actualizado: " + propiedades.FechaActualizacion.ToString("dd/MM/yyyy HH:mm");
            }
            catch (Exception)
            {
                return "-";
            }
        }

        /// <summary>
        /// The fallback matches the seeded value: one day before now.
        /// </summary>
        public DateTime GetFechaActualizadoDT()
        {
            try
            {
                return _bdd.Table<Propiedades>().FirstOrDefault().FechaActualizacion;
            }
            catch (Exception)
            {
                return DateTime.Now.AddDays(-1);
            }
        }

        /// <summary>
        /// Joins the "VersionAPP" resource and the stored database version with "bd" and no spaces.
        /// A missing resource or row gives "-".
        /// </summary>
        public string GetVersion_Sistema_BD()
        {
            try
            {
                var propiedades = _bdd.Table<Propiedades>().FirstOrDefault();
                return "Versión: " + Application.Current.Resources["VersionAPP"].ToString() + "bd" + propiedades.VersionActual.ToString();
            }
            catch (Exception)
            {
                return "-";
            }
        }

        // GUARDAR Y OBTENER LOS DATOS PERSONALES DEL USUARIO

        public void Actualiza_Datos_Personales(string Nombre, string Correo)
        {
            // Builds a new row with Id 1 instead of editing the stored one. Both fields are always
            // replaced together, and the table keeps a single row.
            try
            {
                var datosPersonales = new DatosPersonales
                {
                    Id = 1,
                    Nombre = Nombre,
                    Correo = Correo
                };
                _bdd.InsertOrReplace(datosPersonales);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the seeded or last saved row, or null when the table is empty or cannot be read.
        /// </summary>
        public DatosPersonales GetDatos_Personales()
        {
            try
            {
                return _bdd.Table<DatosPersonales>().FirstOrDefault();
            }
            catch (Exception)
            {
                return null;
            }
        }


        // OBTENER Y GUARDAR FECHAS DE ACTUALIZACIONES DE LAS TABLAS

        public List<ActualizacionTablas> GetAllActualizacionTablas()
        {
            try
            {
                return _bdd.Table<ActualizacionTablas>().ToList();
            }
            catch
            {
                return new List<ActualizacionTablas>();
            }
        }

        /// <summary>
        /// InsertOrReplace matches on Id: an existing Id overwrites that row, and a new Id adds a
        /// row.
        /// </summary>
        public void SaveActualizacionTablas(ActualizacionTablas actualizacionTablas)
        {
            try
            {
                _bdd.InsertOrReplace(actualizacionTablas);
            }
            catch
            {
            }
        }

        // OBTENER Y GUARDAR LISTADO DE PARTES FABRICANTE (SHOWROOM), Y LOS FAVORITOS

        public List<Partes> GetAllPartes()
        {
            try
            {
                return _bdd.Table<Partes>().ToList();
            }
            catch (Exception)
            {
                return new List<Partes>();
            }
        }

        /// <summary>
        /// Matches the uppercased search text anywhere in NoElite and sorts by NoElite. It then
        /// keeps only the first row of each NoElite, Tipo and Descripcion combination. Example:
        /// three rows with the same part number, type and description that differ only in Modelo
        /// come back as one, the first in query order. A null search text throws and gives an empty
        /// list.
        /// </summary>
        public List<Partes> GetAllPartesPorBusqueda(string No_de_Parte)
        {
            try
            {
                string sql = "SELECT * FROM Partes WHERE NoElite LIKE ? ORDER BY NoElite";

                List<Partes> list = _bdd.Query<Partes>(sql, "%" + No_de_Parte.ToUpper() + "%").ToList();
                List<Partes> listado = new List<Partes>();

                foreach (var lst in list)
                {
                    // The inner scan checks every kept row and does not stop early, so the work
                    // grows with results times kept rows.
                    bool switchSw = true;
                    foreach (var lst2 in listado)
                    {
                        if (lst2.NoElite == lst.NoElite && lst2.Tipo == lst.Tipo && lst2.Descripcion == lst.Descripcion)
                            switchSw = false;
                    }
                    if (switchSw)
                        listado.Add(lst);
                }

                return listado;
            }
            catch (Exception)
            {
                return new List<Partes>();
            }
        }

        /// <summary>
        /// Exact match on all four vehicle fields, which a Filtros returned by GetFiltros at Nivel
        /// 4 carries. Rows are not collapsed here.
        /// </summary>
        public List<Partes> GetAllPartesFiltradas(Filtros Filtro_Definitivo)
        {
            try
            {
                return _bdd.Table<Partes>().Where(x=> x.Marca == Filtro_Definitivo.Marca && x.Modelo == Filtro_Definitivo.Modelo && x.Ano == Filtro_Definitivo.Ano && x.Motor == Filtro_Definitivo.Motor).ToList();
            }
            catch (Exception)
            {
                return new List<Partes>();
            }
        }

        /// <summary>
        /// Collapses rows the same way as the search, because Cambiar_Favorito sets the flag on
        /// every row of a part.
        /// </summary>
        public List<Partes> GetAllPartesFavoritas()
        {
            try
            {
                string sql = "SELECT * FROM Partes WHERE Favorito = 1 ORDER BY NoElite";
                
                List<Partes> list = _bdd.Query<Partes>(sql).ToList();
                List<Partes> listado = new List<Partes>();

                foreach (var lst in list)
                {
                    bool switchSw = true;
                    foreach (var lst2 in listado)
                    {
                        if (lst2.NoElite == lst.NoElite && lst2.Tipo == lst.Tipo && lst2.Descripcion == lst.Descripcion)
                            switchSw = false;
                    }
                    if (switchSw)
                        listado.Add(lst);
                }

                return listado;
            }
            catch
            {
                return new List<Partes>();
            }
        }

        /// <summary>
        /// Cart counts live on single rows by Id, so no collapsing is done.
        /// </summary>
        public List<Partes> GetAllPartesCarrito()
        {
            try
            {
                return _bdd.Table<Partes>().Where(x => x.Carrito > 0).ToList();
            }
            catch
            {
                return new List<Partes>();
            }
        }

        public void SavePartes(Partes parte)
        {
            try
            {
                _bdd.InsertOrReplace(parte);
            }
            catch
            {

            }
        }

        /// <summary>
        /// InsertAll issues plain inserts, so a row whose primary key is already stored makes the
        /// batch fail. DeleteAllPartes empties the table for a full reload.
        /// </summary>
        public bool SaveAllPartes(List<Partes> Listado_Partes)
        {
            try
            {
                // The true argument runs the whole list in one transaction, so a failing row
                // leaves none of the batch saved and false is returned.
                _bdd.InsertAll(Listado_Partes, true);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Removes every part row, along with the favourite flags and cart counts stored on those
        /// rows.
        /// </summary>
        public void DeleteAllPartes()
        {
            try
            {
                _bdd.DeleteAll<Partes>();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Deletes by primary key; an unknown key deletes nothing.
        /// </summary>
        public void DeleteParte(int Id)
        {
            try
            {
                _bdd.Delete<Partes>(Id);
            }
            catch
            {

            }
        }

        public Partes GetParteXid(int Id)
        {
            try
            {
                return _bdd.Table<Partes>().FirstOrDefault(x => x.Id == Id);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the first row whose NoElite equals the input as given. Unlike GetPrimerId, the
        /// input is not uppercased.
        /// </summary>
        public Partes GetPrimerParte(string No_de_Parte)
        {
            try
            {
                return _bdd.Table<Partes>().Where(x => x.NoElite == No_de_Parte).FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Uppercases all three inputs before the exact match. If nothing matches, FirstOrDefault
        /// gives null and reading .Id throws; a null argument also throws. Both cases return 0.
        /// </summary>
        public int GetPrimerId(string No_de_Parte, string Tipo, string Descripcion)
        {
            try
            {
                return _bdd.Table<Partes>().Where(x => x.NoElite == No_de_Parte.ToUpper() && x.Tipo == Tipo.ToUpper() && x.Descripcion == Descripcion.ToUpper() ).FirstOrDefault().Id;
            }
            catch
            {
                return 0;
            }
        }

        public int GetCountPartes()
        {
            try
            {
                return _bdd.Table<Partes>().Count();
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Get throws for an unknown Id, and then nothing changes. Otherwise the flag is written to
        /// every row sharing this part's NoElite, Tipo and Descripcion, so the collapsed lists
        /// agree whichever row they keep. The bool is bound as 1 or 0 to match the Favorito = 1
        /// filter, and null fields are bound as empty strings.
        /// </summary>
        public void Cambiar_Favorito(int Id, bool Favorito)
        {
            try
            {
                Partes parte = _bdd.Get<Partes>(Id);
                
                string sql = "UPDATE Partes SET Favorito = ? WHERE NoElite = ? AND Tipo = ? AND Descripcion = ?";

                _bdd.Execute(sql, Convert.ToInt32(Favorito), parte.NoElite ?? "", parte.Tipo ?? "", parte.Descripcion ?? "");
            }
            catch
            {

            }
        }

        /// <summary>
        /// Adds to the count on this one row only, and a negative amount subtracts. Example:
        /// Carrito 2 with Cant_a_Carrito 3 becomes 5. An unknown Id makes Get throw, and nothing is
        /// saved.
        /// </summary>
        public void Agregar_Carrito(int Id, int Cant_a_Carrito)
        {
            try
            {
                Partes parte = _bdd.Get<Partes>(Id);
                parte.Carrito += Cant_a_Carrito;
                _bdd.InsertOrReplace(parte);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Sets the count to zero but keeps the row, so GetAllPartesCarrito no longer returns it.
        /// </summary>
        public void Borrar_del_Carrito(int Id)
        {
            try
            {
                Partes parte = _bdd.Get<Partes>(Id);
                parte.Carrito = 0;
                _bdd.InsertOrReplace(parte);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Zeroes each cart row with its own read and write, with no transaction.
        /// Borrar_del_Carrito catches its own errors, so a row that fails stays unchanged while the
        /// loop goes on.
        /// </summary>
        public void Borrar_Carrito()
        {
            try
            {
                List<Partes> listado = GetAllPartesCarrito();
                foreach (var parte in listado)
                {
                    Borrar_del_Carrito(parte.Id);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// The input's Nivel picks the next column to list. Each returned item carries Nivel plus
        /// one and the choices made so far, so passing an item back goes one step deeper. Example:
        /// Nivel 0 lists the distinct Marca values as Nivel 1 items; passing one back lists its
        /// Modelo values as Nivel 2 items; then come Ano and finally Motor, as Nivel 4 items
        /// holding all four fields. Nivel 4 or higher returns an empty list.
        /// </summary>
        public List<Filtros> GetFiltros(Filtros Filtro_Nuevo)
        {
            List<Filtros> filtros = new List<Filtros>();
           
            int nivel = Filtro_Nuevo.Nivel;
            if(nivel < 4)
            {
                try
                {
                    List<Partes> list = new List<Partes>();
                    string sql = "";
                    // Level 0 has no placeholders, so it binds an empty parameter array.
                    object[] parametros = new object[0];

                    switch (nivel)
                    {
                        case 0:
                            sql = "SELECT DISTINCT Marca FROM  Partes ORDER BY Marca";
                            break;
                        case 1:
                            sql = "SELECT DISTINCT Modelo FROM  Partes WHERE Marca = ? ORDER BY Modelo";
                            parametros = new object[] { Filtro_Nuevo.Marca ?? "" };
                            break;
                        case 2:
                            sql = "SELECT DISTINCT Ano FROM  Partes WHERE Marca = ? AND Modelo = ? ORDER BY Ano";
                            parametros = new object[] { Filtro_Nuevo.Marca ?? "", Filtro_Nuevo.Modelo ?? "" };
                            break;
                        case 3:
                            sql = "SELECT DISTINCT Motor FROM  Partes WHERE Marca = ? AND Modelo = ? AND Ano = ?  ORDER BY Motor";
                            // Ano is numeric, so it needs no null fallback.
                            parametros = new object[] { Filtro_Nuevo.Marca ?? "", Filtro_Nuevo.Modelo ?? "", Filtro_Nuevo.Ano };
                            break;
                    }
                    // Each SELECT DISTINCT returns one column, which fills Partes objects whose
                    // other properties keep their default values.
                    list = _bdd.Query<Partes>(sql, parametros).ToList();
                    // Item Ids count from 0 within this result and are not database keys.
                    int id = 0;
                    foreach (var item in list)
                    {
                        switch (nivel)
                        {
                            case 0:
                                filtros.Add(new Filtros { Id = id, Nivel = 1, Mostrar = item.Marca, Marca = item.Marca });
                                break;
                            case 1:
                                filtros.Add(new Filtros { Id = id, Nivel = 2, Mostrar = item.Modelo, 
                                    Marca = Filtro_Nuevo.Marca, Modelo = item.Modelo });
                                break;
                            case 2:
                                filtros.Add(new Filtros { Id = id, Nivel = 3, Mostrar = item.Ano.ToString(), 
                                    Marca = Filtro_Nuevo.Marca, Modelo = Filtro_Nuevo.Modelo, Ano = item.Ano });
                                break;
                            case 3:
                                filtros.Add(new Filtros { Id = id, Nivel = 4, Mostrar = item.Motor,  
                                    Marca = Filtro_Nuevo.Marca, Modelo = Filtro_Nuevo.Modelo, Ano = Filtro_Nuevo.Ano, Motor = item.Motor});
                                break;
                        }
                        id++;
                    }
                }
                catch
                {

                }
            }
            return filtros;
        }

        /// <summary>
        /// Builds one entry per Marca, Modelo and Motor, listing its years as runs. GROUP BY
        /// returns each vehicle and Tipo once, and ORDER BY keeps one vehicle's rows together in
        /// rising year order, which the merging below relies on. Example: years 1, 2, 3 and 5 for
        /// one vehicle give "01-03, 0005".
        /// </summary>
        public List<ResultadoGuiaComprador> GetGuiaComprador(string NoElite)
        {
            List<ResultadoGuiaComprador> auto = new List<ResultadoGuiaComprador>();

            List<Partes> list = new List<Partes>();
            string sql = "";

            try
            {
                sql = "SELECT Marca, Modelo, Ano, Motor, Tipo FROM Partes WHERE NoElite = ? GROUP BY Marca, Modelo, Ano, Motor, Tipo ORDER BY Marca, Modelo, Motor, Ano";
                // A null NoElite throws here, and the method then returns an empty list.
                list = _bdd.Query<Partes>(sql, NoElite.ToUpper()).ToList();
            }
            catch
            {

            }

            // resultado is the entry being built; min and max bound its current unbroken run of
            // years.
            ResultadoGuiaComprador resultado = null;
            Int32 id = 0;
            int min = 0, max = 0;
            if (list.Count > 0)
            {
                foreach (var item in list)
                {
                    if (resultado == null)
                    {
                        resultado = new ResultadoGuiaComprador { Id = id, Marca = item.Marca, 
                            Modelo = item.Modelo, Motor = item.Motor, Anos = "" };
                        min = max = item.Ano;
                    }
                    else
                    {
                        // Rows differing only in Tipo hit here with the same year, which stays in
                        // the open run.
                        if (item.Marca == resultado.Marca && item.Modelo == resultado.Modelo && item.Motor == resultado.Motor)
                        {
                            // The next year extends the run, and a repeated year leaves it as it
                            // is. Any larger gap closes the run into Anos and starts a new run at
                            // this year.
                            if (max + 1 == item.Ano || max == item.Ano)
                            {
                                max = item.Ano;
                            }
                            else
                            {
                                if (resultado.Anos.Length > 0)
                                {
                                    resultado.Anos += ", ";
                                }
                                // A run over several years is written as two two-digit years, and
                                // a single year as four digits. D4 pads the number to four
                                // characters and Substring(2, 2) keeps the last two, so 3 becomes
                                // "0003" and then "03".
                                if (min != max)
                                {
                                    resultado.Anos += min.ToString("D4").Substring(2, 2) + "-" + max.ToString("D4").Substring(2, 2);
                                }
                                else
                                {
                                    resultado.Anos += min.ToString("D4");
                                }
                                min = max = item.Ano;
                            }
                        }
                        else
                        {
                            // A different vehicle closes the open run, stores the finished entry
                            // and starts a new entry with this row's year.
                            if (resultado.Anos.Length > 0)
                            {
                                resultado.Anos += ", ";
                            }
                            if (min != max)
                            {
                                resultado.Anos += min.ToString("D4").Substring(2, 2) + "-" + max.ToString("D4").Substring(2, 2);
                            }
                            else
                            {
                                resultado.Anos += min.ToString("D4");
                            }
                            auto.Add(resultado);
                            resultado = new ResultadoGuiaComprador
                            {
                                Id = id,
                                Marca = item.Marca,
                                Modelo = item.Modelo,
                                Motor = item.Motor,
                                Anos = ""
                            };
                            min = max = item.Ano;
                        }
                    }
                }
                // The last entry is still open when the loop ends. list.Count > 0 guarantees
                // resultado is set, so it is closed and added here.
                if (resultado.Anos.Length > 0)
                {
                    resultado.Anos += ", ";
                }
                if (min != max)
                {
                    resultado.Anos += min.ToString("D4").Substring(2, 2) + "-" + max.ToString("D4").Substring(2, 2);
                }
                else
                {
                    resultado.Anos += min.ToString("D4");
                }
                auto.Add(resultado);
            }
            return auto;
        }

        // OBTENER Y GUARDAR LISTADO DE REFERENCIA CRUZADA

        public List<Referencia_Cruzada> GetReferenciaCruzada(string No_Fabricante)
        {
            // Finds cross-references whose No_Fabricante contains the uppercased input and keeps
            // only those whose No_Elite has a part row. That part's Id and Tipo are copied onto
            // each kept item in memory, with "-" for an empty Comentario. The changed items are
            // returned, not saved.
            try
            {
                No_Fabricante = No_Fabricante.ToUpper();
                List<Referencia_Cruzada> listado = _bdd.Table<Referencia_Cruzada>().Where(x => x.No_Fabricante.Contains(No_Fabricante)).ToList();
                List<Referencia_Cruzada> lst_final = new List<Referencia_Cruzada>();

                foreach (var item in listado)
                {
                    // One part lookup per match, through GetPrimerParte's exact NoElite
                    // comparison.
                    Partes parte = GetPrimerParte(item.No_Elite);
                    if(parte != null)
                    {
                        item.Id = parte.Id;
                        item.Tipo = parte.Tipo;
                        if(string.IsNullOrEmpty(item.Comentario))
                            item.Comentario = "-";
                        lst_final.Add(item);
                    }
                }

                return lst_final;
            }
            catch (Exception)
            {
                return new List<Referencia_Cruzada>();
            }
        }

        public bool SaveAllReferenciaCruzada(List<Referencia_Cruzada> Listado_Referencia_Cruzada)
        {
            try
            {
                _bdd.InsertAll(Listado_Referencia_Cruzada, true);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public int GetCountReferenciaCruzada()
        {
            try
            {
                return _bdd.Table<Referencia_Cruzada>().Count();
            }
            catch
            {
                return 0;
            }
        }

        public void DeleteAllReferenciaCruzada()
        {
            try
            {
                _bdd.DeleteAll<Referencia_Cruzada>();
            }
            catch
            {

            }
        }


        // OBTENER Y GUARDAR LISTADO DE ARP

        public CatalogoDeAtributos GetAtributos(int Id)
        {
            // Resolves one attribute name by Id and returns null when it is absent.
            // GetAtributosARP uses that null to drop values without a catalogue entry.
            try
            {
                return _bdd.Table<CatalogoDeAtributos>().FirstOrDefault(x => x.Id == Id);
            }
            catch
            {
                return null;
            }
        }

        public bool SaveAllAtributos(List<CatalogoDeAtributos> Listado_Atributos)
        {
            try
            {
                _bdd.InsertAll(Listado_Atributos, true);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public int GetCountAtributos()
        {
            try
            {
                return _bdd.Table<CatalogoDeAtributos>().Count();
            }
            catch
            {
                return 0;
            }
        }

        public void DeleteAllAtributos()
        {
            try
            {
                _bdd.DeleteAll<CatalogoDeAtributos>();
            }
            catch
            {

            }
        }


        /// <summary>
        /// An input containing "(" is split into a main number (the trimmed text before it) and an
        /// alternate (the last space-separated word inside the parentheses), and either one may
        /// match. Example: "AB12 (XY 34)" gives "AB12" and "34". LIKE is used without wildcards, so
        /// it compares the whole value, ignoring ASCII case.
        /// </summary>
        public List<AtributosARP> GetAtributosARP(string NoElite)
        {
            try
            {
                string sql = "";
                object[] parametros;

                if (NoElite.Contains("("))
                {
                    string[] elite = NoElite.Split('(');
                    NoElite = elite[0].Trim();
                    // The alternate starts as the main number, so the query still runs if reading
                    // the parentheses fails.
                    string noAlterno = NoElite;
                    try
                    {
                        string[] alterno = elite[1].Replace("(", "").Replace(")", "").Split(' ');
                        noAlterno = alterno[alterno.Length - 1];
                    }
                    catch(Exception)
                    {
                        // no hace nada
                    }
                    sql = "SELECT * FROM AtributosARP WHERE NoElite LIKE ? OR NoElite Like ? ORDER BY Id_Atributo";
                    parametros = new object[] { NoElite, noAlterno };
                }
                else
                {
                    sql = "SELECT * FROM AtributosARP WHERE NoElite LIKE ? ORDER BY Id_Atributo";
                    parametros = new object[] { NoElite };
                }

                // Names each value with one catalogue lookup per row. Values whose Id_Atributo has
                // no catalogue row are left out.
                List<AtributosARP> list = _bdd.Query<AtributosARP>(sql, parametros).ToList();
                List<AtributosARP> listado = new List<AtributosARP>();

                var obtNombre = new CatalogoDeAtributos();

                foreach (var lst in list)
                {
                    obtNombre = GetAtributos(lst.Id_Atributo);
                    if (obtNombre != null)
                    {
                        lst.Atributo = obtNombre.Nombre_Atributo;
                        listado.Add(lst);
                    }
                }

                return listado;
            }
            catch
            {
                return new List<AtributosARP>();
            }
        }

        /// <summary>
        /// Numbers the items 1 to n in list order, replacing any incoming Id and changing the
        /// caller's objects in place. Example: three items get Ids 1, 2 and 3. Because numbering
        /// restarts at 1 on every call, a second batch without DeleteAllAtributosARP in between
        /// collides on the key, and the call returns false.
        /// </summary>
        public bool SaveAllAtributosARP(List<AtributosARP> Listado_AtributosARP)
        {
            int id = 0;
            foreach (var item in Listado_AtributosARP)
            {
                id++;
                item.Id = id;
            }
            try
            {
                _bdd.InsertAll(Listado_AtributosARP, true);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public int GetCountAtributosARP()
        {
            try
            {
                return _bdd.Table<AtributosARP>().Count();
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Clears all attribute values, so the next SaveAllAtributosARP can number from 1 again.
        /// </summary>
        public void DeleteAllAtributosARP()
        {
            try
            {
                _bdd.DeleteAll<AtributosARP>();
            }
            catch
            {

            }
        }


        // OBTENER Y GUARDAR LISTADO DE CORREOS PARA CONTACTO

        public List<Correo_Contacto> GetAllCorreoContacto()
        {
            try
            {
                return _bdd.Table<Correo_Contacto>().ToList();
            }
            catch
            {
                return new List<Correo_Contacto>();
            }
        }

        /// <summary>
        /// One-transaction batch insert, as for parts; a key that is already stored fails the whole
        /// batch.
        /// </summary>
        public bool SaveAllCorreoContacto(List<Correo_Contacto> Listado_Correo_Contacto)
        {
            try
            {
                _bdd.InsertAll(Listado_Correo_Contacto, true);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Inserts or overwrites by primary key.
        /// </summary>
        public void SaveCorreoContacto(Correo_Contacto correo_Contacto)
        {
            try
            {
                _bdd.InsertOrReplace(correo_Contacto);
            }
            catch
            {

            }
        }

        public int GetCountCorreoContacto()
        {
            try
            {
                return _bdd.Table<Correo_Contacto>().Count();
            }
            catch
            {
                return 0;
            }
        }

        public void DeleteAllCorreoContacto()
        {
            try
            {
                _bdd.DeleteAll<Correo_Contacto>();
            }
            catch
            {

            }
        }

        // OBTENER Y GUARDAR LISTADO DE CONTACTO DE DISTRIBUIDOR

        public List<ContactoDistribuidor> GetAllContactoDistribuidor()
        {
            try
            {
                return _bdd.Table<ContactoDistribuidor>().ToList();
            }
            catch
            {
                return new List<ContactoDistribuidor>();
            }
        }

        public bool SaveAllContactoDistribuidor(List<ContactoDistribuidor> Listado_ContactoDistribuidor)
        {
            try
            {
                _bdd.InsertAll(Listado_ContactoDistribuidor, true);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Inserts or overwrites by primary key.
        /// </summary>
        public void SaveContactoDistribuidor(ContactoDistribuidor contactoDistribuidor)
        {
            try
            {
                _bdd.InsertOrReplace(contactoDistribuidor);
            }
            catch
            {

            }
        }

        public int GetCountContactoDistribuidor()
        {
            try
            {
                return _bdd.Table<ContactoDistribuidor>().Count();
            }
            catch
            {
                return 0;
            }
        }

        public void DeleteAllContactoDistribuidor()
        {
            try
            {
                _bdd.DeleteAll<ContactoDistribuidor>();
            }
            catch
            {

            }
        }


        /// <summary>
        /// Closes the connection when one was opened; the null check covers a constructor that
        /// failed before creating it.
        /// </summary>
        public void Dispose()
        {
            _bdd?.Dispose();
        }
    
    }
}
