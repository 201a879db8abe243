/*
 * Cross-reference row linking a manufacturer number and name to a No_Elite value. It is stored in
 * SQLite and read from short JSON keys.
 */
using Newtonsoft.Json;
using SQLite;

namespace CatalogoRalleLix.Models
{
	public class Referencia_Cruzada
	{
		[PrimaryKey]
		public int Id { get; set; }

		[JsonProperty(PropertyName = "NoF")]
		public string No_Fabricante { get; set; }

		[JsonProperty(PropertyName = "NmF")]
		public string NombreFabricante { get; set; }

		[JsonProperty(PropertyName = "Co")]
		public string Comentario { get; set; }

		[JsonProperty(PropertyName = "NoE")]
		public string No_Elite { get; set; }

		/// <summary>
		/// This has no JsonProperty, so JSON uses the key "Tipo" for it.
		/// </summary>
		public string Tipo { get; set; }

		public override int GetHashCode()
		{
			return Id;
		}
	}
}
