/*
 * Local row pairing a table name with the date it was last updated.
 */
using System;
using SQLite;

namespace CatalogoRalleLix.Models
{
    public class ActualizacionTablas
    {
        [PrimaryKey]
        public int Id { get; set; }
        public string Tabla { get; set; }
        public DateTime Fecha { get; set; }
    }
}
