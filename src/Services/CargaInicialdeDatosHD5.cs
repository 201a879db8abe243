/*
 * Internal class with three loaders for PartesHD records, labelled from 60001 to an upper bound
 * written 68XXX. Each returns a new, empty List<PartesHD>.
 */
using CatalogoRalleLix.Models;
using System.Collections.Generic;

namespace CatalogoRalleLix.Services
{
    class CargaInicialdeDatosHD5
    {

        //60001 AL 63000
        public List<PartesHD> CargaPartes60001_63000()
        {
            List<PartesHD> LISTAPARTES = new List<PartesHD>();
            return LISTAPARTES;
        }

        //63001 AL 66000
        public List<PartesHD> CargaPartes63001_66000()
        {
            List<PartesHD> LISTAPARTES = new List<PartesHD>();
            return LISTAPARTES;
        }

        //66001 AL 68XXX
        public List<PartesHD> CargaPartes66001_68XXX()
        {
            List<PartesHD> LISTAPARTES = new List<PartesHD>();
            return LISTAPARTES;
        }
    }
}
