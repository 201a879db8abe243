/*
 * Part record stored as an SQLite row and read from JSON through two- or three-letter keys, such
 * as "Ma" for Marca and "Gy" for NoElite. Favorito and Carrito carry no key mapping.
 */
using Newtonsoft.Json;
using SQLite;

namespace CatalogoRalleLix.Models
{
	public class Partes
	{
		[PrimaryKey]
		public int Id { get; set; }

		[JsonProperty(PropertyName = "Ma")]
		public string Marca { get; set; }

		[JsonProperty(PropertyName = "No")]
		public string Modelo { get; set; }

		[JsonProperty(PropertyName = "An")]
		public int Ano { get; set; }

		[JsonProperty(PropertyName = "Mo")]
		public string Motor { get; set; }

		[JsonProperty(PropertyName = "De")]
		public string Descripcion { get; set; }

		[JsonProperty(PropertyName = "Gy")]
		public string NoElite { get; set; }

		[JsonProperty(PropertyName = "Nu")]
		public string Numero { get; set; }

		[JsonProperty(PropertyName = "Ob")]
		public string Observaciones { get; set; }

		[JsonProperty(PropertyName = "Ti")]
		public string Tipo { get; set; }

		[JsonProperty(PropertyName = "Ve")]
		public int Version { get; set; }

		/// <summary>
		/// This has no JsonProperty, so Json.NET reads and writes it under the name Favorito
		/// itself.
		/// </summary>
		public bool Favorito { get; set; }

		public int Carrito { get; set; }

		/// <summary>
		/// Parts with the same Id hash alike in hash-based collections.
		/// </summary>
		public override int GetHashCode()
		{
			return Id;
		}
	}
}
