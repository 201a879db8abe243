/*
 * Adds to this partial class a method returning a fixed number.
 */
using System.Net.Http;

namespace CatalogoRalleLix.Services
{
    public partial class CargaInicialdeDatos
    {
        public int VersionPartesInicial()
        {
            return 88;
        }
    }
}
