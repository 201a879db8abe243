/*
 * SQLite row for a contact email; its JSON keys are the short names "Cor" and "Des", and its hash
 * code is Id.
 */
using Newtonsoft.Json;
using SQLite;

namespace CatalogoRalleLix.Models
{
	public class Correo_Contacto
	{
		[PrimaryKey]
		public int Id { get; set; }

		[JsonProperty(PropertyName = "Cor")]
		public string Correo { get; set; }

		[JsonProperty(PropertyName = "Des")]
		public string Descripcion { get; set; }

		public override int GetHashCode()
		{
			return Id;
		}
	}
}
