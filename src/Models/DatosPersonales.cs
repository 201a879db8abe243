/*
 * SQLite row holding a name and an email, keyed by Id, which also serves as its hash code.
 */
using SQLite;

namespace CatalogoRalleLix.Models
{
	public class DatosPersonales
    {
        [PrimaryKey]
        public int Id { get; set; }

        public string Correo { get; set; }

        public string Nombre { get; set; }

        public override int GetHashCode()
        {
            return Id;
        }
    }
}
