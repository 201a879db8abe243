/*
 * One attribute value of a part, read from short JSON keys; Atributo is filled in on read from the
 * attribute catalogue name.
 */
using SQLite;
using Newtonsoft.Json;

namespace CatalogoRalleLix.Models
{
    public class AtributosARP
    {
        [PrimaryKey]
        public int Id { get; set; }

        [JsonProperty(PropertyName = "GY")]
        public string NoElite { get; set; }

        [JsonProperty(PropertyName = "Va")]
        public string Valor { get; set; }

        [JsonProperty(PropertyName = "IdA")]
        public int Id_Atributo { get; set; }

        public string Atributo { get; set; }

        /// <summary>
        /// The hash is the primary key; Equals stays reference-based, so equal Ids alone do not
        /// make instances equal.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Id;
        }
    }
}
