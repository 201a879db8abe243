/*
 * Plain pair of a title and a URL string, with no storage or JSON attributes.
 */
namespace CatalogoRalleLix.Models
{
	public class Imagenes_Parte
    {
        public string Titulo { get; set; }
         
        public string  URL { get; set; }
    }
}
