/*
 * Holds a checklist of garments plus a seat choice for data binding, and turns the ticked garments
 * into one clothing thermal-resistance figure. Each garment is a bool property. Its setter stores
 * the value, then raises PropertyChanged for ResistenciaTermicaDelVestido and for itself, so a
 * bound view rereads the total. That total has no stored value: GetSelectedClothesIsolation
 * recomputes it on every read by adding a fixed increment for each ticked garment. The seat is
 * looked up by its display text, not its index. Validate only requires that at least one garment
 * is ticked, and reports a failure through Message.
 */
using System;
using System.ComponentModel;
using System.Linq;

using Welronia.BusinessRules.BTgl;

namespace Welronia.Apps.BTgl.Models
{
    /// <summary>
    /// Every setter in the class follows one guard-then-notify pattern. Assigning a value equal to
    /// the current one returns early and raises nothing. Assigning a new value stores it before any
    /// event is raised.
    /// </summary>
    public class TermicIsolationTask : ITask, INotifyPropertyChanged
    {
        #region Picker Selection Properties
        /// <summary>
        /// Backing field for a garment flag. All garment flags start false, so a new task has no
        /// garments ticked, GetSelectedClothesCount returns 0, and Validate fails until at least
        /// one flag is set to true.
        /// </summary>
        bool bragasYSujetador = false;
        public bool BragasYSujetador
        {
            get { return bragasYSujetador; }
            set
            {
                // The equality guard stops redundant notifications. Setting true on a flag that is
                // already true returns here, so bound controls get no event and do not reread the
                // total.
                if (Object.Equals(bragasYSujetador, value))
                    return;
                bragasYSujetador = value;
                // The total is announced before the flag's own name. The field was already
                // assigned above, so a listener reacting to either name reads the new value.
                // Garment setters must keep raising this name, because the total has no field of
                // its own to notify from.
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("BragasYSujetador");
            }
        }

        /// <summary>
        /// Garment flags are independent of one another. Nothing here stops two undergarments being
        /// ticked together, and each ticked one adds its own increment to the total; this one adds
        /// 0.16.
        /// </summary>
        bool combinacion = false;
        public bool Combinacion
        {
            get { return combinacion; }
            set
            {
                if (Object.Equals(combinacion, value))
                    return;
                combinacion = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("Combinacion");
            }
        }

        bool calzonzillosCortos = false;
        public bool CalzonzillosCortos
        {
            get { return calzonzillosCortos; }
            set
            {
                if (Object.Equals(calzonzillosCortos, value))
                    return;
                calzonzillosCortos = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("CalzonzillosCortos");
            }
        }

        /// <summary>
        /// Short and long underpants are separate flags adding 0.04 and 0.10. Ticking both gives
        /// 0.14, not the larger of the two.
        /// </summary>
        bool calzoncillosLargos = false;
        public bool CalzoncillosLargos
        {
            get { return calzoncillosLargos; }
            set
            {
                if (Object.Equals(calzoncillosLargos, value))
                    return;
                calzoncillosLargos = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("CalzoncillosLargos");
            }
        }

        bool camisetaSinMangas = false;
        public bool CamisetaSinMangas
        {
            get { return camisetaSinMangas; }
            set
            {
                if (Object.Equals(camisetaSinMangas, value))
                    return;
                camisetaSinMangas = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("CamisetaSinMangas");
            }
        }

        bool camisetaDeMangaCorta = false;
        public bool CamisetaDeMangaCorta
        {
            get { return camisetaDeMangaCorta; }
            set
            {
                if (Object.Equals(camisetaDeMangaCorta, value))
                    return;
                camisetaDeMangaCorta = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("CamisetaDeMangaCorta");
            }
        }

        bool camisetaDeMangaLarga = false;
        public bool CamisetaDeMangaLarga
        {
            get { return camisetaDeMangaLarga; }
            set
            {
                if (Object.Equals(camisetaDeMangaLarga, value))
                    return;
                camisetaDeMangaLarga = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("CamisetaDeMangaLarga");
            }
        }

        bool camisaSinMangas = false;
        public bool CamisaSinMangas
        {
            get { return camisaSinMangas; }
            set
            {
                if (Object.Equals(camisaSinMangas, value))
                    return;
                camisaSinMangas = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("CamisaSinMangas");
            }
        }

        bool camisaDeMangaCorta = false;
        public bool CamisaDeMangaCorta
        {
            get { return camisaDeMangaCorta; }
            set
            {
                if (Object.Equals(camisaDeMangaCorta, value))
                    return;
                camisaDeMangaCorta = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("CamisaDeMangaCorta");
            }
        }

        /// <summary>
        /// The three long-sleeved shirt weights are separate flags adding 0.18, 0.26 and 0.33.
        /// Choosing one weight does not clear the others, so ticking two of them sums both
        /// increments.
        /// </summary>
        bool camisaLigeraDeMangaLarga = false;
        public bool CamisaLigeraDeMangaLarga
        {
            get { return camisaLigeraDeMangaLarga; }
            set
            {
                if (Object.Equals(camisaLigeraDeMangaLarga, value))
                    return;
                camisaLigeraDeMangaLarga = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("CamisaLigeraDeMangaLarga");
            }
        }

        bool camisaNormalDeMangaLarga = false;
        public bool CamisaNormalDeMangaLarga
        {
            get { return camisaNormalDeMangaLarga; }
            set
            {
                if (Object.Equals(camisaNormalDeMangaLarga, value))
                    return;
                camisaNormalDeMangaLarga = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("CamisaNormalDeMangaLarga");
            }
        }

        bool camisaGruesaDeMangaLarga = false;
        public bool CamisaGruesaDeMangaLarga
        {
            get { return camisaGruesaDeMangaLarga; }
            set
            {
                if (Object.Equals(camisaGruesaDeMangaLarga, value))
                    return;
                camisaGruesaDeMangaLarga = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("CamisaGruesaDeMangaLarga");
            }
        }

        bool pantalonesCortos = false;
        public bool PantalonesCortos
        {
            get { return pantalonesCortos; }
            set
            {
                if (Object.Equals(pantalonesCortos, value))
                    return;
                pantalonesCortos = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("PantalonesCortos");
            }
        }

        bool pantalonesCortosBermudas = false;
        public bool PantalonesCortosBermudas
        {
            get { return pantalonesCortosBermudas; }
            set
            {
                if (Object.Equals(pantalonesCortosBermudas, value))
                    return;
                pantalonesCortosBermudas = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("PantalonesCortosBermudas");
            }
        }

        /// <summary>
        /// The long-trouser flags step up in increment: 0.18, 0.23, 0.27, then 0.29 for the bib
        /// version. Any combination of them is summed.
        /// </summary>
        bool pantalonesLargosLigeros = false;
        public bool PantalonesLargosLigeros
        {
            get { return pantalonesLargosLigeros; }
            set
            {
                if (Object.Equals(pantalonesLargosLigeros, value))
                    return;
                pantalonesLargosLigeros = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("PantalonesLargosLigeros");
            }
        }

        bool pantalonesLargosNormales = false;
        public bool PantalonesLargosNormales
        {
            get { return pantalonesLargosNormales; }
            set
            {
                if (Object.Equals(pantalonesLargosNormales, value))
                    return;
                pantalonesLargosNormales = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("PantalonesLargosNormales");
            }
        }

        bool pantalonesLargosGruesos = false;
        public bool PantalonesLargosGruesos
        {
            get { return pantalonesLargosGruesos; }
            set
            {
                if (Object.Equals(pantalonesLargosGruesos, value))
                    return;
                pantalonesLargosGruesos = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("PantalonesLargosGruesos");
            }
        }

        bool pantalonesLargosConPeto = false;
        public bool PantalonesLargosConPeto
        {
            get { return pantalonesLargosConPeto; }
            set
            {
                if (Object.Equals(pantalonesLargosConPeto, value))
                    return;
                pantalonesLargosConPeto = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("PantalonesLargosConPeto");
            }
        }

        /// <summary>
        /// Adds 0.50 to the total. Only JerseyMangaLargaCuelloAltoGrueso, at 0.54, adds more in
        /// GetSelectedClothesIsolation.
        /// </summary>
        bool monosDeTrabajo = false;
        public bool MonosDeTrabajo
        {
            get { return monosDeTrabajo; }
            set
            {
                if (Object.Equals(monosDeTrabajo, value))
                    return;
                monosDeTrabajo = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("MonosDeTrabajo");
            }
        }

        bool faldasLigeras = false;
        public bool FaldasLigeras
        {
            get { return faldasLigeras; }
            set
            {
                if (Object.Equals(faldasLigeras, value))
                    return;
                faldasLigeras = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("FaldasLigeras");
            }
        }

        bool faldasGruesas = false;
        public bool FaldasGruesas
        {
            get { return faldasGruesas; }
            set
            {
                if (Object.Equals(faldasGruesas, value))
                    return;
                faldasGruesas = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("FaldasGruesas");
            }
        }

        bool faldaLarga = false;
        public bool FaldaLarga
        {
            get { return faldaLarga; }
            set
            {
                if (Object.Equals(faldaLarga, value))
                    return;
                faldaLarga = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("FaldaLarga");
            }
        }

        bool vestidoLigeroSinMangas = false;
        public bool VestidoLigeroSinMangas
        {
            get { return vestidoLigeroSinMangas; }
            set
            {
                if (Object.Equals(vestidoLigeroSinMangas, value))
                    return;
                vestidoLigeroSinMangas = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("VestidoLigeroSinMangas");
            }
        }

        bool vestidoCamiseroMangaCorta = false;
        public bool VestidoCamiseroMangaCorta
        {
            get { return vestidoCamiseroMangaCorta; }
            set
            {
                if (Object.Equals(vestidoCamiseroMangaCorta, value))
                    return;
                vestidoCamiseroMangaCorta = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("VestidoCamiseroMangaCorta");
            }
        }

        bool vestidoGruesoMangaLarga = false;
        public bool VestidoGruesoMangaLarga
        {
            get { return vestidoGruesoMangaLarga; }
            set
            {
                if (Object.Equals(vestidoGruesoMangaLarga, value))
                    return;
                vestidoGruesoMangaLarga = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("VestidoGruesoMangaLarga");
            }
        }

        /// <summary>
        /// Distinct from the Chaleco flag further down. ChalecoSinMangas adds 0.13 and Chaleco adds
        /// 0.12, and both are counted and summed if both are ticked.
        /// </summary>
        bool chalecoSinMangas = false;
        public bool ChalecoSinMangas
        {
            get { return chalecoSinMangas; }
            set
            {
                if (Object.Equals(chalecoSinMangas, value))
                    return;
                chalecoSinMangas = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("ChalecoSinMangas");
            }
        }

        bool jerseyMangaLargaCuelloV = false;
        public bool JerseyMangaLargaCuelloV
        {
            get { return jerseyMangaLargaCuelloV; }
            set
            {
                if (Object.Equals(jerseyMangaLargaCuelloV, value))
                    return;
                jerseyMangaLargaCuelloV = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("JerseyMangaLargaCuelloV");
            }
        }

        bool jerseyMangaLargaCuelloRedondo = false;
        public bool JerseyMangaLargaCuelloRedondo
        {
            get { return jerseyMangaLargaCuelloRedondo; }
            set
            {
                if (Object.Equals(jerseyMangaLargaCuelloRedondo, value))
                    return;
                jerseyMangaLargaCuelloRedondo = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("JerseyMangaLargaCuelloRedondo");
            }
        }

        bool jerseyMangaLargaCuelloVChaqueta = false;
        public bool JerseyMangaLargaCuelloVChaqueta
        {
            get { return jerseyMangaLargaCuelloVChaqueta; }
            set
            {
                if (Object.Equals(jerseyMangaLargaCuelloVChaqueta, value))
                    return;
                jerseyMangaLargaCuelloVChaqueta = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("JerseyMangaLargaCuelloVChaqueta");
            }
        }

        bool jerseyMangaLargaCuelloRedondoChaqueta = false;
        public bool JerseyMangaLargaCuelloRedondoChaqueta
        {
            get { return jerseyMangaLargaCuelloRedondoChaqueta; }
            set
            {
                if (Object.Equals(jerseyMangaLargaCuelloRedondoChaqueta, value))
                    return;
                jerseyMangaLargaCuelloRedondoChaqueta = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("JerseyMangaLargaCuelloRedondoChaqueta");
            }
        }

        bool jerseyMangaLargaCuelloAlto = false;
        public bool JerseyMangaLargaCuelloAlto
        {
            get { return jerseyMangaLargaCuelloAlto; }
            set
            {
                if (Object.Equals(jerseyMangaLargaCuelloAlto, value))
                    return;
                jerseyMangaLargaCuelloAlto = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("JerseyMangaLargaCuelloAlto");
            }
        }

        /// <summary>
        /// Carries the largest single increment, 0.54. Ticking it alone already lifts the total
        /// above most two-garment combinations of lighter items.
        /// </summary>
        bool jerseyMangaLargaCuelloAltoGrueso = false;
        public bool JerseyMangaLargaCuelloAltoGrueso
        {
            get { return jerseyMangaLargaCuelloAltoGrueso; }
            set
            {
                if (Object.Equals(jerseyMangaLargaCuelloAltoGrueso, value))
                    return;
                jerseyMangaLargaCuelloAltoGrueso = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("JerseyMangaLargaCuelloAltoGrueso");
            }
        }

        bool chaleco = false;
        public bool Chaleco
        {
            get { return chaleco; }
            set
            {
                if (Object.Equals(chaleco, value))
                    return;
                chaleco = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("Chaleco");
            }
        }

        bool americanaAlgodon = false;
        public bool AmericanaAlgodon
        {
            get { return americanaAlgodon; }
            set
            {
                if (Object.Equals(americanaAlgodon, value))
                    return;
                americanaAlgodon = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("AmericanaAlgodon");
            }
        }

        bool americanaLana = false;
        public bool AmericanaLana
        {
            get { return americanaLana; }
            set
            {
                if (Object.Equals(americanaLana, value))
                    return;
                americanaLana = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("AmericanaLana");
            }
        }

        /// <summary>
        /// AmericanaLana and AmericanaCruzada both add 0.45. Swapping one for the other leaves
        /// ResistenciaTermicaDelVestido unchanged, although both setters still raise the total's
        /// name.
        /// </summary>
        bool americanaCruzada = false;
        public bool AmericanaCruzada
        {
            get { return americanaCruzada; }
            set
            {
                if (Object.Equals(americanaCruzada, value))
                    return;
                americanaCruzada = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("AmericanaCruzada");
            }
        }

        bool bata = false;
        public bool Bata
        {
            get { return bata; }
            set
            {
                if (Object.Equals(bata, value))
                    return;
                bata = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("Bata");
            }
        }

        bool cazadoraDeTrabajo = false;
        public bool CazadoraDeTrabajo
        {
            get { return cazadoraDeTrabajo; }
            set
            {
                if (Object.Equals(cazadoraDeTrabajo, value))
                    return;
                cazadoraDeTrabajo = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("CazadoraDeTrabajo");
            }
        }

        /// <summary>
        /// The sock, stocking and shoe flags carry the smallest increments. They range from 0.02 to
        /// 0.10, where Botas is the highest, so they move the total the least.
        /// </summary>
        bool calcetines = false;
        public bool Calcetines
        {
            get { return calcetines; }
            set
            {
                if (Object.Equals(calcetines, value))
                    return;
                calcetines = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("Calcetines");
            }
        }

        bool calcetinesGruesos = false;
        public bool CalcetinesGruesos
        {
            get { return calcetinesGruesos; }
            set
            {
                if (Object.Equals(calcetinesGruesos, value))
                    return;
                calcetinesGruesos = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("CalcetinesGruesos");
            }
        }

        bool calcetinesLargosFinos = false;
        public bool CalcetinesLargosFinos
        {
            get { return calcetinesLargosFinos; }
            set
            {
                if (Object.Equals(calcetinesLargosFinos, value))
                    return;
                calcetinesLargosFinos = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("CalcetinesLargosFinos");
            }
        }

        bool calcetinesLargosGruesos = false;
        public bool CalcetinesLargosGruesos
        {
            get { return calcetinesLargosGruesos; }
            set
            {
                if (Object.Equals(calcetinesLargosGruesos, value))
                    return;
                calcetinesLargosGruesos = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("CalcetinesLargosGruesos");
            }
        }

        bool mediasPanty = false;
        public bool MediasPanty
        {
            get { return mediasPanty; }
            set
            {
                if (Object.Equals(mediasPanty, value))
                    return;
                mediasPanty = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("MediasPanty");
            }
        }

        bool zapatosSuelaFina = false;
        public bool ZapatosSuelaFina
        {
            get { return zapatosSuelaFina; }
            set
            {
                if (Object.Equals(zapatosSuelaFina, value))
                    return;
                zapatosSuelaFina = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("ZapatosSuelaFina");
            }
        }

        bool zapatosSuelaGruesa = false;
        public bool ZapatosSuelaGruesa
        {
            get { return zapatosSuelaGruesa; }
            set
            {
                if (Object.Equals(zapatosSuelaGruesa, value))
                    return;
                zapatosSuelaGruesa = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("ZapatosSuelaGruesa");
            }
        }

        bool botas = false;
        public bool Botas
        {
            get { return botas; }
            set
            {
                if (Object.Equals(botas, value))
                    return;
                botas = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("Botas");
            }
        }

        bool sandalias = false;
        public bool Sandalias
        {
            get { return sandalias; }
            set
            {
                if (Object.Equals(sandalias, value))
                    return;
                sandalias = value;
                OnPropertyChanged("ResistenciaTermicaDelVestido");
                OnPropertyChanged("Sandalias");
            }
        }
        #endregion

        #region CheckBox Properties validations

        /// <summary>
        /// The seated-work flags only store and raise their own names. They do not raise
        /// ResistenciaTermicaDelVestido, and no method in this class reads them for the count, the
        /// total or Validate.
        /// </summary>
        bool trabajoSentado = false;
        public bool TrabajoSentado
        {
            get { return trabajoSentado; }
            set
            {
                if (Object.Equals(trabajoSentado, value))
                    return;
                trabajoSentado = value;
                OnPropertyChanged("TrabajoSentado");
            }
        }

        /// <summary>
        /// Kept in its own field, not derived from TrabajoSentado. Keeping the two flags opposite
        /// is left to whoever sets them; the constructor only sets this one to true.
        /// </summary>
        bool noTrabajoSentado = false;
        public bool NoTrabajoSentado
        {
            get { return noTrabajoSentado; }
            set
            {
                if (Object.Equals(noTrabajoSentado, value))
                    return;
                noTrabajoSentado = value;
                OnPropertyChanged("NoTrabajoSentado");
            }
        }

        /// <summary>
        /// Changing the index raises only TipoAsientoIndex. The seat lookup depends on
        /// TipoAsientoText, so an index change on its own does not refresh
        /// AislamientoTermicoAsiento.
        /// </summary>
        int tipoAsientoIndex = 0;
        public int TipoAsientoIndex
        {
            get { return tipoAsientoIndex; }
            set
            {
                if (Object.Equals(tipoAsientoIndex, value))
                    return;
                tipoAsientoIndex = value;
                OnPropertyChanged("TipoAsientoIndex");
            }
        }

        /// <summary>
        /// Starts null and stays null until a text is assigned.
        /// </summary>
        string tipoAsientoText;
        public string TipoAsientoText
        {
            get { return tipoAsientoText; }
            set
            {
                // The comparison is ordinal, so a difference in case or accents counts as a
                // change. Because the lookup below matches names on this text, the exact
                // characters matter.
                if (String.Equals(tipoAsientoText, value, StringComparison.Ordinal))
                    return;
                tipoAsientoText = value;
                // Raising AislamientoTermicoAsiento tells bindings to rerun the seat lookup for
                // the new text. The text's own name is raised after it.
                OnPropertyChanged("AislamientoTermicoAsiento");
                OnPropertyChanged("TipoAsientoText");
            }
        }

        /// <summary>
        /// A derived value with no field behind it. It is only as current as TipoAsientoText, and
        /// only that property's setter announces a change to it.
        /// </summary>
        public AislamientoTermicoAsiento AislamientoTermicoAsiento
        {
            get
            {
                // Calls GetAislamientoTermicoAsiento on every read and takes the first entry whose
                // Nombre equals the current text. With no match it yields the default value
                // instead of throwing. If names are duplicated, the first entry in list order
                // wins.
                return AislamientoTermicoAsiento.GetAislamientoTermicoAsiento()
                                                .Where(t => t.Nombre == TipoAsientoText)
                                                .FirstOrDefault();
            }
        }

        /// <summary>
        /// Has no backing field: each read recomputes the sum. This is why every garment setter
        /// raises this property's name.
        /// </summary>
        public double ResistenciaTermicaDelVestido
        {
            get { return GetSelectedClothesIsolation(); }
        }
        #endregion
        /// <summary>
        /// Builds a task with no garments ticked, the "not seated" choice set, and seat index 0.
        /// </summary>
        public TermicIsolationTask()
        {
            // These assignments run before any handler can be attached, so PropertyChanged is
            // still null and the notifications reach no one.
            Name = "Aislamiento térmico de la ropa";
            // _message starts null. The ordinal check treats String.Empty as different from null,
            // so Message ends up stored as an empty string rather than null.
            Message = String.Empty;

            // Defaults the seated-work choice to "not seated"; TrabajoSentado stays false.
            NoTrabajoSentado = true;
            // The field is already 0, so the setter's guard returns at once. This call only
            // restates the default.
            TipoAsientoIndex = 0;
        }

        /// <summary>
        /// Id can only be set from inside this class. Its setter uses the same guard-then-notify
        /// pattern as the other properties.
        /// </summary>
        private int _id;
        public int Id
        {
            get { return _id; }
            private set
            {
                if (Object.Equals(_id, value))
                    return;

                _id = value;
                OnPropertyChanged("Id");
            }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                // Same ordinal guard as Message. A null name and an empty name count as different
                // values.
                if (String.Equals(_name, value, StringComparison.Ordinal))
                    return;

                _name = value;
                OnPropertyChanged("Name");
            }
        }

        private string _message;
        public string Message
        {
            get { return _message; }
            set
            {
                if (String.Equals(_message, value, StringComparison.Ordinal))
                    return;

                _message = value;
                OnPropertyChanged("Message");
            }
        }

        /// <summary>
        /// Starts false. Its setter follows the same guard and raises only its own name.
        /// </summary>
        private bool _collectionIsSingleTask = false;
        public bool CollectionIsSingleTask
        {
            get { return _collectionIsSingleTask; }
            set
            {
                if (Object.Equals(_collectionIsSingleTask, value))
                    return;

                _collectionIsSingleTask = value;
                OnPropertyChanged("CollectionIsSingleTask");
            }
        }

        /// <summary>
        /// Returns true when at least one garment is ticked and clears Message. Otherwise it puts
        /// the error text in Message and returns false.
        /// </summary>
        public bool Validate()
        {
            String message = String.Empty;
            bool validated = true;

            // Only the garment count is checked. The seat fields and seated-work flags do not
            // affect the result, and neither does the value of the total.
            if (GetSelectedClothesCount() < 1)
            {
                message = "* No se ha seleccionado ninguna prenda, por favor introduzca todos los datos.";
                validated = false;
            }

            // A passing check clears any earlier error text. After each call, Message holds either
            // empty text or the error from that same call.
            Message = validated ? String.Empty : message;
            return validated;
        }

        /// <summary>
        /// Must test the same flags as GetSelectedClothesIsolation. A flag present in only one of
        /// them would either let a form pass Validate without changing the total, or change the
        /// total without counting for validation.
        /// </summary>
        private int GetSelectedClothesCount()
        {
            int count = 0;
            // Each ticked flag adds exactly 1. For example, with a short-sleeved T-shirt and socks
            // ticked, the count is 2 and Validate passes.
            if (BragasYSujetador) count++;
            if (Combinacion) count++;
            if (CalzonzillosCortos) count++;
            if (CalzoncillosLargos) count++;
            if (CamisetaSinMangas) count++;
            if (CamisetaDeMangaCorta) count++;
            if (CamisetaDeMangaLarga) count++;
            if (CamisaSinMangas) count++;
            if (CamisaDeMangaCorta) count++;
            if (CamisaLigeraDeMangaLarga) count++;
            if (CamisaNormalDeMangaLarga) count++;
            if (CamisaGruesaDeMangaLarga) count++;
            if (PantalonesCortos) count++;
            if (PantalonesCortosBermudas) count++;
            if (PantalonesLargosLigeros) count++;
            if (PantalonesLargosNormales) count++;
            if (PantalonesLargosGruesos) count++;
            if (PantalonesLargosConPeto) count++;
            if (MonosDeTrabajo) count++;
            if (FaldasLigeras) count++;
            if (FaldasGruesas) count++;
            if (FaldaLarga) count++;
            if (VestidoLigeroSinMangas) count++;
            if (VestidoCamiseroMangaCorta) count++;
            if (VestidoGruesoMangaLarga) count++;
            if (ChalecoSinMangas) count++;
            if (JerseyMangaLargaCuelloV) count++;
            if (JerseyMangaLargaCuelloRedondo) count++;
            if (JerseyMangaLargaCuelloVChaqueta) count++;
            if (JerseyMangaLargaCuelloRedondoChaqueta) count++;
            if (JerseyMangaLargaCuelloAlto) count++;
            if (JerseyMangaLargaCuelloAltoGrueso) count++;
            if (Chaleco) count++;
            if (AmericanaAlgodon) count++;
            if (AmericanaLana) count++;
            if (AmericanaCruzada) count++;
            if (Bata) count++;
            if (CazadoraDeTrabajo) count++;
            if (Calcetines) count++;
            if (CalcetinesGruesos) count++;
            if (CalcetinesLargosFinos) count++;
            if (CalcetinesLargosGruesos) count++;
            if (MediasPanty) count++;
            if (ZapatosSuelaFina) count++;
            if (ZapatosSuelaGruesa) count++;
            if (Botas) count++;
            if (Sandalias) count++;

            // The count is always between 0 and the number of garment flags. Validate only
            // compares it with 1.
            return count;
        }


        /// <summary>
        /// Adds a fixed increment for each ticked garment and returns the sum, reading the flags
        /// afresh on each call. For example, CamisetaDeMangaCorta 0.09 + PantalonesLargosNormales
        /// 0.23 + Calcetines 0.02 + ZapatosSuelaFina 0.02 gives 0.36.
        /// </summary>
        public double GetSelectedClothesIsolation()
        {
            // Starts at 0.0, so with nothing ticked the method returns 0.0. Validate would reject
            // that same state.
            double resistencia = 0.0d;

            // Checks are independent ifs, not else-ifs, so every ticked flag contributes. The
            // order of the checks does not change which increments are added.
            if (BragasYSujetador) resistencia += 0.04d;
            if (Combinacion) resistencia += 0.16d;
            if (CalzonzillosCortos) resistencia += 0.04d;
            if (CalzoncillosLargos) resistencia += 0.10d;
            if (CamisetaSinMangas) resistencia += 0.05d;
            if (CamisetaDeMangaCorta) resistencia += 0.09d;
            if (CamisetaDeMangaLarga) resistencia += 0.12d;
            if (CamisaSinMangas) resistencia += 0.17d;
            if (CamisaDeMangaCorta) resistencia += 0.23d;
            if (CamisaLigeraDeMangaLarga) resistencia += 0.18d;
            if (CamisaNormalDeMangaLarga) resistencia += 0.26d;
            if (CamisaGruesaDeMangaLarga) resistencia += 0.33d;
            if (PantalonesCortos) resistencia += 0.07d;
            if (PantalonesCortosBermudas) resistencia += 0.10d;
            if (PantalonesLargosLigeros) resistencia += 0.18d;
            if (PantalonesLargosNormales) resistencia += 0.23d;
            if (PantalonesLargosGruesos) resistencia += 0.27d;
            if (PantalonesLargosConPeto) resistencia += 0.29d;
            // MonosDeTrabajo adds 0.50 by itself. Ticking it together with PantalonesLargosConPeto
            // gives 0.79, because combinations are never capped or merged.
            if (MonosDeTrabajo) resistencia += 0.50d;
            if (FaldasLigeras) resistencia += 0.14d;
            if (FaldasGruesas) resistencia += 0.22d;
            if (FaldaLarga) resistencia += 0.25d;
            if (VestidoLigeroSinMangas) resistencia += 0.25d;
            if (VestidoCamiseroMangaCorta) resistencia += 0.29d;
            if (VestidoGruesoMangaLarga) resistencia += 0.40d;
            if (ChalecoSinMangas) resistencia += 0.13d;
            if (JerseyMangaLargaCuelloV) resistencia += 0.25d;
            if (JerseyMangaLargaCuelloRedondo) resistencia += 0.36d;
            if (JerseyMangaLargaCuelloVChaqueta) resistencia += 0.23d;
            if (JerseyMangaLargaCuelloRedondoChaqueta) resistencia += 0.30d;
            if (JerseyMangaLargaCuelloAlto) resistencia += 0.26d;
            if (JerseyMangaLargaCuelloAltoGrueso) resistencia += 0.54d;
            if (Chaleco) resistencia += 0.12d;
            if (AmericanaAlgodon) resistencia += 0.37d;
            if (AmericanaLana) resistencia += 0.45d;
            if (AmericanaCruzada) resistencia += 0.45d;
            if (Bata) resistencia += 0.33d;
            if (CazadoraDeTrabajo) resistencia += 0.23d;
            if (Calcetines) resistencia += 0.02d;
            if (CalcetinesGruesos) resistencia += 0.05d;
            if (CalcetinesLargosFinos) resistencia += 0.03d;
            if (CalcetinesLargosGruesos) resistencia += 0.06d;
            if (MediasPanty) resistencia += 0.02d;
            if (ZapatosSuelaFina) resistencia += 0.02d;
            if (ZapatosSuelaGruesa) resistencia += 0.04d;
            if (Botas) resistencia += 0.10d;
            if (Sandalias) resistencia += 0.02d;

            // The increments are added as binary doubles, so a sum such as 0.36 can differ from
            // its decimal form in the last digits. Compare results with a tolerance or round them
            // before display.
            return resistencia;
        }


        #region INotifyPropertyChanged implementation

        /// <summary>
        /// Applied to the compiler-generated delegate field, this keeps subscribed handlers out of
        /// binary serialization of the task.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Virtual, so a derived class can change how notifications are raised. Each property
        /// setter routes through this method.
        /// </summary>
        public virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers, the event is null and nothing happens. Otherwise handlers
            // receive this task as the sender and the property name as a plain string.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
