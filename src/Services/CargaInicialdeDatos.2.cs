/*
 * Adds a public parameterless constructor that does nothing to this partial class.
 */
namespace CatalogoRalleLix.Services
{
    public partial class CargaInicialdeDatos
    {
        public CargaInicialdeDatos()
        {
        }
    }
}
