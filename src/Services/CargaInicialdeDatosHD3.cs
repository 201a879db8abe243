using CatalogoRalleLix.Models;
using System.Collections.Generic;

namespace CatalogoRalleLix.Services
{
    /// <summary>
    /// Internal class, since no access modifier is given, with loaders for PartesHD records
    /// labelled 30001 to 45000. Every method creates a new List&lt;PartesHD&gt; and returns it
    /// unchanged, so each call gives the caller its own empty list.
    /// </summary>
    class CargaInicialdeDatosHD3
    {
        //PARTES 30001 A 33000
        public List<PartesHD> CargaPartes30001_33000()
        {
            List<PartesHD> LISTAPARTES = new List<PartesHD>();

            return LISTAPARTES;
        }

        //PARTES 33001 A 36000
        public List<PartesHD> CargaPartes33001_36000()
        {
            List<PartesHD> LISTAPARTES = new List<PartesHD>();

            return LISTAPARTES;
        }

        //PARTES 36001 A 39000
        public List<PartesHD> CargaPartes36001_39000()
        {
            List<PartesHD> LISTAPARTES = new List<PartesHD>();

            return LISTAPARTES;
        }

        //PARTES 39001 A 42000
        public List<PartesHD> CargaPartes39001_42000()
        {
            List<PartesHD> LISTAPARTES = new List<PartesHD>();

            return LISTAPARTES;
        }

        //PARTES 42001 A 45000
        public List<PartesHD> CargaPartes42001_45000()
        {
            List<PartesHD> LISTAPARTES = new List<PartesHD>();

            return LISTAPARTES;
        }
    }
}
