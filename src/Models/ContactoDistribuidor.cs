/*
 * SQLite table row for a distributor contact, keyed by Id, which is also its hash code.
 */
using SQLite;

namespace CatalogoRalleLix.Models
{
	public class ContactoDistribuidor
	{
		[PrimaryKey]
		public int Id { get; set; }

		public string Correo { get; set; }

		public string Whatsapp { get; set; }

		public string Descripcion { get; set; }

		public override int GetHashCode()
		{
			return Id;
		}
	}
}
