/*
 * Holds loaders for Partes records labelled from 60001 to 75000, five blocks of 3000 numbers each.
 * As written, each one constructs a new List<Partes> and hands it back empty, so callers get no
 * records and no shared list.
 */
using CatalogoRalleLix.Models;
using System.Collections.Generic;

namespace CatalogoRalleLix.Services
{
    /// <summary>
    /// No access modifier is given, so this class is internal to its assembly.
    /// </summary>
    class CargaInicialdeDatos5
    {
        //60001 AL 63000
        public List<Partes> CargaPartes60001_63000()
        {
            List<Partes> LISTAPARTES = new List<Partes>();
            return LISTAPARTES;
        }


        //63001 AL 66000
        public List<Partes> CargaPartes63001_66000()
        {
            List<Partes> LISTAPARTES = new List<Partes>();
            return LISTAPARTES;
        }


        //66001 AL 69000
        public List<Partes> CargaPartes66001_69000()
        {
            List<Partes> LISTAPARTES = new List<Partes>();
            return LISTAPARTES;
        }

        //69001 AL 72000
        public List<Partes> CargaPartes69001_72000()
        {
            List<Partes> LISTAPARTES = new List<Partes>();
            return LISTAPARTES;
        }

        //72001 AL 75000
        public List<Partes> CargaPartes72001_75000()
        {
            List<Partes> LISTAPARTES = new List<Partes>();
            return LISTAPARTES;
        }

    }
}
