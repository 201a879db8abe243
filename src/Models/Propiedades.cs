/*
 * SQLite row for app-wide state: the current version number, the last update time and whether the
 * app is active, hashed by Id.
 */
using System;
using SQLite;

namespace CatalogoRalleLix.Models
{
	public class Propiedades
    {
        [PrimaryKey]
        public int Id { get; set; }

        public int VersionActual { get; set; }

        public DateTime FechaActualizacion { get; set; }

        public bool AppActiva { get; set; }

        public override int GetHashCode()
        {
            return Id;
        }
    }
}
