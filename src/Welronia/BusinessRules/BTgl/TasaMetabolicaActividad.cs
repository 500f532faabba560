/*
 * Holds named activities, each with two numeric rates, and supplies a fixed catalogue of them
 * through a static factory. Callers get the whole list and pick an entry, reading Nombre for
 * display and Wm2 or Met as values.
 */
using System.Collections.Generic;

namespace Welronia.BusinessRules.BTgl
{
    public class TasaMetabolicaActividad
    {
        public string Nombre { get; set; }
        public int Wm2 { get; set; }
        public double Met { get; set; }

        public TasaMetabolicaActividad(string _nombre, int _wm2, double _met)
        {
            Nombre = _nombre;
            Wm2 = _wm2;
            Met = _met;
        }

        /// <summary>
        /// Builds a fresh list on every call, so a caller that edits or reorders it does not change
        /// what later callers get.
        /// </summary>
        public static List<TasaMetabolicaActividad> GetTasaMetabolicaActividades()
        {
            var tasas = new List<TasaMetabolicaActividad>();

            tasas.Add(new TasaMetabolicaActividad("Reposo, tendido", 46, 0.8));
            tasas.Add(new TasaMetabolicaActividad("Reposo, sentado", 58, 1.0));
            tasas.Add(new TasaMetabolicaActividad("Actividad sedentaria (oficina, domicilio, escuela, laboratorio)", 70, 1.2));
            tasas.Add(new TasaMetabolicaActividad("Actividad ligera, de pie (de compras, laboratorio, industria)", 93, 1.6));
            // Entries are not sorted by Wm2: this row's 116 is above the 110 of the next row.
            tasas.Add(new TasaMetabolicaActividad("Actividad media, de pie (dependiente de comercio, tareas domésticas, trabajo con máquinas)", 116, 2));
            tasas.Add(new TasaMetabolicaActividad("Caminar en llano 2 km/h", 110, 1.9));
            tasas.Add(new TasaMetabolicaActividad("Caminar en llano 3 km/h", 140, 2.4));
            tasas.Add(new TasaMetabolicaActividad("Caminar en llano 4 km/h", 165, 2.8));
            tasas.Add(new TasaMetabolicaActividad("Caminar en llano 5 km/h", 200, 3.4));

            return tasas;
        }
    }
}
