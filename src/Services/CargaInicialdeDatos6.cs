using CatalogoRalleLix.Models;
using System.Collections.Generic;

namespace CatalogoRalleLix.Services
{
    /// <summary>
    /// Offers loaders for Partes records labelled from 75001 up to an upper bound written as 857xx.
    /// Each method returns a newly created List&lt;Partes&gt; holding no items. The class is
    /// internal because it has no access modifier.
    /// </summary>
    class CargaInicialdeDatos6
    {
        //75001 AL 78000
        public List<Partes> CargaPartes75001_78000()
        {
            List<Partes> LISTAPARTES = new List<Partes>();
            return LISTAPARTES;
        }

        //78001 AL 81000
        public List<Partes> CargaPartes78001_81000()
        {
            List<Partes> LISTAPARTES = new List<Partes>();
            return LISTAPARTES;
        }

        //81001 AL 84000
        public List<Partes> CargaPartes81001_84000()
        {
            List<Partes> LISTAPARTES = new List<Partes>();
            return LISTAPARTES;
        }

        //84001 AL 857xx
        public List<Partes> CargaPartes84001_857xx()
        {
            List<Partes> LISTAPARTES = new List<Partes>();
            return LISTAPARTES;
        }
    }
}
