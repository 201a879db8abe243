using CatalogoRalleLix.Models;
using System.Collections.Generic;

namespace CatalogoRalleLix.Services
{
    /// <summary>
    /// Public class of loaders for PartesHD records, labelled from 15001 to 30000 in blocks of
    /// 3000. Each method allocates a new List&lt;PartesHD&gt; and returns it with nothing added, so
    /// every call produces an empty list that no other call shares.
    /// </summary>
    public class CargaInicialdeDatosHD2
    {
        //PARTES 15001 A 18000
        public List<PartesHD> CargaPartes15001_18000()
        {
            List<PartesHD> LISTAPARTES = new List<PartesHD>();

            return LISTAPARTES;
        }

        //PARTES 18001 A 21000
        public List<PartesHD> CargaPartes18001_21000()
        {
            List<PartesHD> LISTAPARTES = new List<PartesHD>();

            return LISTAPARTES;
        }

        //PARTES 21001 A 24000
        public List<PartesHD> CargaPartes21001_24000()
        {
            List<PartesHD> LISTAPARTES = new List<PartesHD>();

            return LISTAPARTES;
        }

        //PARTES 24001 A 27000
        public List<PartesHD> CargaPartes24001_27000()
        {
            List<PartesHD> LISTAPARTES = new List<PartesHD>();

            return LISTAPARTES;
        }

        //PARTES 27001 A 30000
        public List<PartesHD> CargaPartes27001_30000()
        {
            List<PartesHD> LISTAPARTES = new List<PartesHD>();

            return LISTAPARTES;
        }
    }
}
