/*
 * Groups loaders for Partes records whose labels cover part numbers 45001 to 60000, in blocks of
 * 3000. Each method creates a new List<Partes> and returns it with no entries added, so every call
 * yields an empty, independent list.
 */
using CatalogoRalleLix.Models;
using System.Collections.Generic;

namespace CatalogoRalleLix.Services
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal to its assembly.
    /// </summary>
    class CargaInicialdeDatos4
    {
        //45001 AL 48000
        public List<Partes> CargaPartes45001_48000()
        {
            List<Partes> LISTAPARTES = new List<Partes>();
            return LISTAPARTES;
        }

        //48001 AL 51000
        public List<Partes> CargaPartes48001_51000()
        {
            List<Partes> LISTAPARTES = new List<Partes>();
            return LISTAPARTES;
        }

        //51001 AL 54000
        public List<Partes> CargaPartes51001_54000()
        {
            List<Partes> LISTAPARTES = new List<Partes>();
            return LISTAPARTES;
        }

        //54001 AL 57000
        public List<Partes> CargaPartes54001_57000()
        {
            List<Partes> LISTAPARTES = new List<Partes>();
            return LISTAPARTES;
        }

        //57001 AL 60000
        public List<Partes> CargaPartes57001_60000()
        {
            List<Partes> LISTAPARTES = new List<Partes>();
            return LISTAPARTES;
        }
    }
}
