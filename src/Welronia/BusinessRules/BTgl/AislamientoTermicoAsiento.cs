/*
 * Supplies a fixed catalogue of seat descriptions, each paired with a numeric value, through a
 * static factory that builds a new list on every call.
 */
using System;
using System.Collections.Generic;

namespace Welronia.BusinessRules.BTgl
{
    public class AislamientoTermicoAsiento
    {
        public String Nombre { get; set; } 

        public Double Valor { get; set; }

        public AislamientoTermicoAsiento(String _nombre, Double _valor)
        {
            Nombre = _nombre;
            Valor = _valor;
        }

        /// <summary>
        /// Entries come back in insertion order, with values rising from 0 to 0.15; callers index
        /// or search the returned list themselves.
        /// </summary>
        public static List<AislamientoTermicoAsiento> GetAislamientoTermicoAsiento()
        {
            List<AislamientoTermicoAsiento> lista = new List<AislamientoTermicoAsiento>();

            lista.Add(new AislamientoTermicoAsiento("Silla metálica con asiento de rejilla", 0));
            lista.Add(new AislamientoTermicoAsiento("Taburete de madera", 0.01));
            lista.Add(new AislamientoTermicoAsiento("Silla normal de oficina", 0.1));
            lista.Add(new AislamientoTermicoAsiento("Sillón de ejecutivo", 0.15));

            return lista;
        }



    }
}
