using CatalogoRalleLix.Models;
using System.Collections.Generic;


namespace CatalogoRalleLix.Services
{
    /// <summary>
    /// Loaders for PartesHD records over the same labelled ranges, 45001 to 60000, that
    /// CargaInicialdeDatos4 uses for Partes. Each method returns a newly created, empty
    /// List&lt;PartesHD&gt;. With no access modifier, the class is internal.
    /// </summary>
    class CargaInicialdeDatosHD4
    {
        //45001 AL 48000
        public List<PartesHD> CargaPartes45001_48000()
        {
            List<PartesHD> LISTAPARTES = new List<PartesHD>();
            return LISTAPARTES;
        }

        //48001 AL 51000
        public List<PartesHD> CargaPartes48001_51000()
        {
            List<PartesHD> LISTAPARTES = new List<PartesHD>();
            return LISTAPARTES;
        }

        //51001 AL 54000
        public List<PartesHD> CargaPartes51001_54000()
        {
            List<PartesHD> LISTAPARTES = new List<PartesHD>();
            return LISTAPARTES;
        }

        //54001 AL 57000
        public List<PartesHD> CargaPartes54001_57000()
        {
            List<PartesHD> LISTAPARTES = new List<PartesHD>();
            return LISTAPARTES;
        }

        //57001 AL 60000
        public List<PartesHD> CargaPartes57001_60000()
        {
            List<PartesHD> LISTAPARTES = new List<PartesHD>();
            return LISTAPARTES;
        }
    }
}
