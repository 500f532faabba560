/*
 * Supplies a fixed catalogue of clothing descriptions, each paired with a numeric value, through
 * one static factory that builds and returns a new list on every call. Entries are plain mutable
 * name and value pairs. Nothing here looks entries up, sums them or validates them, so any such
 * use happens in the caller, working on the returned list.
 */
using System;
using System.Collections.Generic;

namespace Welronia.BusinessRules.BTgl
{
    /// <summary>
    /// Has no base type or interface in common with the seat catalogue class beyond object, even
    /// though both hold the same Nombre and Valor pair, so code that accepts one cannot take the
    /// other.
    /// </summary>
    public class AislamientoTermicoRopa
    {
        /// <summary>
        /// Free text that acts as the only identifier of an entry. Values repeat across entries:
        /// 0.04 appears for two underwear lines, and 0.45 for both the single-row and double-row
        /// jackets. Valor therefore cannot be used to find a single entry.
        /// </summary>
        public String Nombre { get; set; } 
        
        public Double Valor { get; set; }

        /// <summary>
        /// Stores both arguments as given, with no check for null, empty or negative input.
        /// </summary>
        public AislamientoTermicoRopa(String _nombre, Double _valor)
        {
            Nombre = _nombre;
            Valor = _valor;
        }

        /// <summary>
        /// A fresh list and fresh objects are created on each call, so changes a caller makes to
        /// the returned list or its entries never reach later callers; each call allocates all 47
        /// entries again.
        /// </summary>
        public static List<AislamientoTermicoRopa> GetAislamientoTermicoRopa()
        {
            List<AislamientoTermicoRopa> lista = new List<AislamientoTermicoRopa>();

            // Entries are grouped by kind of garment (underwear, shirts, trousers, socks and
            // footwear, skirts and dresses, jerseys, jackets) rather than sorted by value. The
            // returned order is exactly this insertion order, so any positional index depends on
            // it.
            lista.Add(new AislamientoTermicoRopa("Bragas y sujetador", 0.04));
            lista.Add(new AislamientoTermicoRopa("Combinación (nilón)", 0.16));
            lista.Add(new AislamientoTermicoRopa("Calzoncillos cortos (algodón)", 0.04));
            lista.Add(new AislamientoTermicoRopa("Calzonzillos largos (algodón)", 0.10));
            lista.Add(new AislamientoTermicoRopa("Camiseta sin mangas (algodón, poliéster)", 0.05));
            lista.Add(new AislamientoTermicoRopa("Camiseta de manga corta (algodón)", 0.09));
            lista.Add(new AislamientoTermicoRopa("Camiseta de manga larga (algodón)", 0.12));
            lista.Add(new AislamientoTermicoRopa("Camisas/Blusas: sin mangas", 0.17));
            lista.Add(new AislamientoTermicoRopa("Camisas/Blusas de manga corta (poliéster/algodón)", 0.23));
            lista.Add(new AislamientoTermicoRopa("Camisas/Blusas: ligera de manga larga ", 0.18));
            lista.Add(new AislamientoTermicoRopa("Camisas/Blusas: normal de manga larga", 0.26));
            lista.Add(new AislamientoTermicoRopa("Camisas/Blusas: gruesa de manga larga", 0.33));
            lista.Add(new AislamientoTermicoRopa("Pantalones: cortos", 0.07));
            lista.Add(new AislamientoTermicoRopa("Pantalones: cortos (tipo Bermudas)", 0.10));
            lista.Add(new AislamientoTermicoRopa("Pantalones: largos ligeros", 0.18));
            lista.Add(new AislamientoTermicoRopa("Pantalones: largos normales", 0.23));
            lista.Add(new AislamientoTermicoRopa("Pantalones: largos gruesos", 0.27));
            lista.Add(new AislamientoTermicoRopa("Pantalones: largos de trabajo con peto", 0.29));
            lista.Add(new AislamientoTermicoRopa("Monos de trabajo ", 0.5));
            // Socks, stockings and footwear carry the smallest values in the list, from 0.02 up to
            // 0.1 for boots.
            lista.Add(new AislamientoTermicoRopa("Calcetines", 0.02));
            lista.Add(new AislamientoTermicoRopa("Calcetines gruesos, tobilleros", 0.05));
            lista.Add(new AislamientoTermicoRopa("Calcetines largos, finos", 0.03));
            lista.Add(new AislamientoTermicoRopa("Calcetines largos, gruesos", 0.06));
            lista.Add(new AislamientoTermicoRopa("Medias (panty)", 0.02));
            lista.Add(new AislamientoTermicoRopa("Zapatos, suela fina", 0.02));
            lista.Add(new AislamientoTermicoRopa("Zapatos, suela gruesa", 0.04));
            lista.Add(new AislamientoTermicoRopa("Botas", 0.1));
            lista.Add(new AislamientoTermicoRopa("Sandalias", 0.02));
            lista.Add(new AislamientoTermicoRopa("Faldas ligeras (hasta las rodillas) (algodón, poliéster)", 0.14));
            lista.Add(new AislamientoTermicoRopa("Faldas gruesas (hasta las rodillas) (lana, algodón, poliéster)", 0.22));
            lista.Add(new AislamientoTermicoRopa("Falda larga (algodón, lana, poléster)", 0.25));
            lista.Add(new AislamientoTermicoRopa("Vestido ligero sin mangas (algodón, poliéster)", 0.25));
            lista.Add(new AislamientoTermicoRopa("Vestido tipo camisero, manga corta (algodón, poliéster)", 0.29));
            lista.Add(new AislamientoTermicoRopa("Vestido grueso, manga larga (lana, poliéster, algodón)", 0.4));
            lista.Add(new AislamientoTermicoRopa("Chaleco sin mangas", 0.13));
            lista.Add(new AislamientoTermicoRopa("Jersey manga larga, cuello en V (acrílico)", 0.25));
            lista.Add(new AislamientoTermicoRopa("Jersey manga larga, cuello redondo (lana, nilón)", 0.36));
            lista.Add(new AislamientoTermicoRopa("Jersey manga larga, cuello en V, chaqueta (acrílico)", 0.23));
            lista.Add(new AislamientoTermicoRopa("Jersey manga larga, cuello redondo, chaqueta (lana, nilón)", 0.30));
            lista.Add(new AislamientoTermicoRopa("Jersey manga larga, cuello alto (lana, poliéster)", 0.26));
            // At 0.54, this is the largest value in the list.
            lista.Add(new AislamientoTermicoRopa("Jersey manga larga, cuello alto, grueso", 0.54));
            lista.Add(new AislamientoTermicoRopa("Chaleco (algodón, lana, poliéster)", 0.12));
            lista.Add(new AislamientoTermicoRopa("Americana, una fila de botones (algodón)", 0.37));
            lista.Add(new AislamientoTermicoRopa("Americana, una fila de botones (lana, poliéster)", 0.45));
            lista.Add(new AislamientoTermicoRopa("Americana cruzada, dos filas de botones (lana, poléster)", 0.45));
            lista.Add(new AislamientoTermicoRopa("Bata (algodón, poliéster)", 0.33));
            // New items added after this line appear at the end of the returned order, so existing
            // positions stay the same.
            lista.Add(new AislamientoTermicoRopa("Cazadora de trabajo (algodón, poliéster)", 0.23));

            return lista;
        }
    }
}
