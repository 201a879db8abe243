using System;
using System.IO;
using CatalogoRalleLix.Interfaces;

namespace CatalogoRalleLix.Inicio
{
    /// <summary>
    /// The SQLite file lives in the app's data folder under the user's local application data.
    /// </summary>
    public class Config : IConfig
    {
        public string GetDatabasePath()
        {
            string carpeta = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "CatalogoRalleLix");
            Directory.CreateDirectory(carpeta);
            return carpeta;
        }
    }
}
