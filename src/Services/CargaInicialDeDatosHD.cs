/*
 * Supplies a starting data version and a set of loaders for PartesHD records, each labelled with a
 * range of part numbers. Every loader shown builds a new list and returns it without adding any
 * item, so each call gives an empty list of its own.
 */
using CatalogoRalleLix.Models;
using System.Collections.Generic;

namespace CatalogoRalleLix.Services
{
    public class CargaInicialdeDatosHD
    {
        /// <summary>
        /// Returns the fixed value 1 as the starting parts version.
        /// </summary>
        public int VersionPartesInicial()
        {
            int recomendado = 1;
            return recomendado;
        }

        //00001 AL 03000
        public List<PartesHD> CargaPartes00001_03000()
        {
            // A fresh list per call means items a caller adds never appear in the result of a
            // later call.
            List<PartesHD> LISTAPARTES = new List<PartesHD>();
            return LISTAPARTES;
        }

        //PARTES 03001 A 06000
        public List<PartesHD> CargaPartes03001_06000()
        {
            List<PartesHD> LISTAPARTES = new List<PartesHD>();

            return LISTAPARTES;
        }

        //PARTES 06001 A 09000
        public List<PartesHD> CargaPartes06001_09000()
        {
            List<PartesHD> LISTAPARTES = new List<PartesHD>();

            return LISTAPARTES;
        }

        //PARTES 09001 A 12000
        public List<PartesHD> CargaPartes09001_12000()
        {
            List<PartesHD> LISTAPARTES = new List<PartesHD>();

            return LISTAPARTES;
        }

        //PARTES 12001 A 15000
        public List<PartesHD> CargaPartes12001_15000()
        {
            List<PartesHD> LISTAPARTES = new List<PartesHD>();

            return LISTAPARTES;
        }
    }
}
