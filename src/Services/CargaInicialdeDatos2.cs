/*
 * Gives the partial class a public parameterless constructor that sets no state.
 */
namespace CatalogoRalleLix.Services
{
    partial class CargaInicialdeDatos2
    {
        public CargaInicialdeDatos2()
        {
        }
    }
}
