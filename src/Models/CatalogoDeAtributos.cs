/*
 * Attribute catalogue row: the Id keys a name read from JSON key "Nm", and the hash code is the
 * Id.
 */
using SQLite;
using Newtonsoft.Json;

namespace CatalogoRalleLix.Models
{
    public class CatalogoDeAtributos
    {
        [PrimaryKey]
        public int Id { get; set; }

        [JsonProperty(PropertyName = "Nm")]
        public string Nombre_Atributo { get; set; }

        public override int GetHashCode()
        {
            return this.Id;
        }
    }


}
