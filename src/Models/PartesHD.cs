/*
 * Holds one HD catalog part, stored in a SQLite table keyed by Id and serialized with
 * Newtonsoft.Json under two-letter keys. The view models copy these fields into list items and
 * look up photos, attributes and buyer-guide rows from the GYEP value.
 */
using Newtonsoft.Json;
using SQLite;
using System;

namespace CatalogoRalleLix.Models
{
    public class PartesHD
    {
        /// <summary>
        /// Id is the table key, and GetHashCode below returns it.
        /// </summary>
        [PrimaryKey]
        public int Id { get; set; }

        [JsonProperty(PropertyName = "Fa")]
        public string Fabricante { get; set; }

        [JsonProperty(PropertyName = "No")]
        public string Modelo { get; set; }

        [JsonProperty(PropertyName = "An")]
        public int Ano { get; set; }

        [JsonProperty(PropertyName = "Mo")]
        public string Motor { get; set; }

        [JsonProperty(PropertyName = "Gy")]
        public string GYEP { get; set; }

        [JsonProperty(PropertyName = "De")]
        public string Descripcion { get; set; }

        [JsonProperty(PropertyName = "Ub")]
        public string Ubicacion { get; set; }

        [JsonProperty(PropertyName = "Ca")]
        public string Cantidad { get; set; }

        [JsonProperty(PropertyName = "Ob")]
        public string Observaciones { get; set; }

        [JsonProperty(PropertyName = "Ve")]
        public int Version { get; set; }

        /// <summary>
        /// Carrito has no JsonProperty, so Newtonsoft uses the property name itself as its key.
        /// </summary>
        public bool Carrito { get; set; }

        /// <summary>
        /// Parts with the same Id hash alike, but Equals is not overridden, so equality stays by
        /// reference.
        /// </summary>
        public override int GetHashCode()
        {
            return Id;
        }
    }
}
