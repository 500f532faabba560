/*
 * Computes thermal comfort indices for an occupant: a whole-body predicted mean vote (PMV) and
 * predicted percentage dissatisfied (PPD), plus local discomfort percentages for draught, vertical
 * air temperature difference, floor temperature and radiant asymmetry. The whole-body figures come
 * from metabolic rate, clothing, air and radiant temperature, air speed and humidity. Callers
 * construct BienestarTermico with a calculator type and feed inputs through one of the Set
 * methods. They then read the results, text bands, numeric levels, a traffic-light colour or an
 * HTML report. SetIncomodidadGlobal stores its inputs and at once runs CalculateXNXF, which fills
 * the private intermediate properties and PMV/PPD; the local indices are instead recomputed from
 * the stored inputs on every read. Double.NaN marks an input the caller did not supply, and
 * several formulas choose their path by testing for it.
 */
using System;

namespace Welronia.BusinessRules.BTgl
{
    //http://webstore.iec.ch/preview/info_isoiso7730{ed3.0}en.pdf
    //http://es.fluke.com/fluke/eses/Blog/Termograf%C3%ADa%20Infrarroja/Dos_medidas_lo_que_ahora_obtenemors_de_nistros_termometros_de_infrarrojos.htm?pid=61997

    //Propiedades Calculo Confort térmico Global
    public class BienestarTermico
    {
        /// <summary>
        /// Chooses which result Semaforo, SemaforoMensaje and GetResultadoLocalHTML produce; the
        /// Set methods do not check it, so any inputs can be stored regardless of its value.
        /// </summary>
        public EnumTipoCalculador TipoCalculador { get; set; }
        /// <summary>
        /// Supplies the metabolic rate through Wm2 for CalculateXNXF and the label through Nombre
        /// for the global report, so it must be non-null before either runs.
        /// </summary>
        public TasaMetabolicaActividad TasaMetabolica { get; private set; }
        //En este caso se usa la potencia mecanica en W/m2, se puedo utilizar el del MET
        public double PotenciaMecanicaEfectivaWM2 { get; private set; }
        /// <summary>
        /// Read only when PotenciaMecanicaEfectivaWM2 is NaN, and then scaled by 58.15 W/m² per
        /// met; for example 0.5 met becomes 29.075 W/m².
        /// </summary>
        public double PotenciaMecanicaEfectivaMet { get; private set; }
        /// <summary>
        /// Set true by SetIncomodidadGlobal whenever a seat object is passed and false otherwise;
        /// the calculation reads the seat itself rather than this flag.
        /// </summary>
        public bool PersonaSentada { get; private set; }
        //Aislamiento ropa ICL
        public double AislamientoRopa { get; private set; }
        /// <summary>
        /// Null means no seat; otherwise its Valor is added to the clothing insulation in clo
        /// before the unit conversion.
        /// </summary>
        public AislamientoTermicoAsiento AislamientoAsiento { get; private set; }
        public double TemperaturaAire { get; private set; }
        public double TemperaturaRadianteMedia { get; private set; }
        public double VelocidadRelativaAire { get; private set; }
        /// <summary>
        /// One of three alternative humidity inputs, with PresionParcialVaporAgua in Pa and
        /// TemperaturaHumeda; CalculateXNXF expects the two it does not use to be NaN.
        /// </summary>
        public double HumedadRelativaAire { get; private set; }
        public double PresionParcialVaporAgua { get; private set; }
        public double TemperaturaHumeda { get; private set; }
        public double TemperaturaGlobo { get; private set; }

        //Constantes calculadas        
        private double M { get; set; }//Tasa metabólica
        private double W { get; set; }//Potencia efectiva mecánica
        /// <summary>
        /// Net metabolic heat, M − W, which drives HL1, HL2 and the final PMV.
        /// </summary>
        private double MW { get; set; }
        /// <summary>
        /// Sensitivity coefficient that turns the heat imbalance into the PMV scale.
        /// </summary>
        private double TS { get; set; }
        /// <summary>
        /// Vapour pressure in Pa used by the skin diffusion and respiration terms; it keeps its
        /// previous value when no humidity branch in CalculateXNXF matches.
        /// </summary>
        private double PA { get; set; }
        private double RH { get { return HumedadRelativaAire; } }
        /// <summary>
        /// With no mean radiant temperature given, it is estimated from the globe reading as tg +
        /// 1.9·√v·(tg − ta); with tg 24 °C, ta 22 °C and v 0.25 m/s this gives 24 + 1.9·0.5·2 =
        /// 25.9 °C.
        /// </summary>
        private double TRM { get { if (!Double.IsNaN(TemperaturaRadianteMedia)) return TemperaturaRadianteMedia; else return TemperaturaGlobo + 1.9 * Math.Sqrt(VelocidadRelativaAire) * (TemperaturaGlobo - TemperaturaAire); } }
        /// <summary>
        /// Clothing plus seat insulation, converted from clo to m²·K/W.
        /// </summary>
        private double ICL { get; set; }
        /// <summary>
        /// First guess of the clothing surface temperature, in Kelvin, that seeds the iteration.
        /// </summary>
        private double TCLA { get; set; }
        /// <summary>
        /// Forced convection coefficient, which depends only on air speed and so is fixed for the
        /// whole iteration.
        /// </summary>
        private double HCF { get; set; }
        private double FCL { get; set; }//Factor termográfico cuerpo ropa
        /// <summary>
        /// XF and XN hold the previous and the new estimate of the clothing surface temperature in
        /// Kelvin divided by 100; the iteration stops when they agree.
        /// </summary>
        private double XF { get; set; }
        private double XN { get; set; }
        /// <summary>
        /// The convection coefficient actually used, the larger of the forced and the natural one.
        /// </summary>
        private double HC { get; set; }
        /// <summary>
        /// Natural convection coefficient, recomputed on each pass from the gap between clothing
        /// and air temperature.
        /// </summary>
        private double HCN { get; set; }
        /// <summary>
        /// Converged clothing surface temperature in °C, used by the convective loss HL6.
        /// </summary>
        private double TCL { get; set; }

        /// <summary>
        /// Air and mean radiant temperatures in Kelvin, using an offset of 273.
        /// </summary>
        private double TAA { get; set; }
        private double TRA { get; set; }

        /// <summary>
        /// Products of the clothing terms, precomputed once so that each pass of the loop only
        /// recalculates the convection coefficient and the fourth power of XF.
        /// </summary>
        private double P1 { get; set; }
        private double P2 { get; set; }
        private double P3 { get; set; }
        private double P4 { get; set; }
        private double P5 { get; set; }

        /// <summary>
        /// The six heat-loss terms subtracted from MW, in order: skin vapour diffusion, sweating,
        /// latent respiration, dry respiration, radiation and convection.
        /// </summary>
        private double HL1 { get; set; }
        private double HL2 { get; set; }
        private double HL3 { get; set; }
        private double HL4 { get; set; }
        private double HL5 { get; set; }
        private double HL6 { get; set; }

        /// <summary>
        /// Runs the whole-body heat balance and returns true after setting PMV and PPD, or false if
        /// the clothing temperature does not converge; on that path PMV and PPD keep their earlier
        /// values. Vapour pressure comes from relative humidity, from a given pressure or from the
        /// wet-bulb temperature, whichever is the one input not NaN. If more than one is given, no
        /// branch runs and PA stays as it was. Every other input is read from the properties stored
        /// by SetIncomodidadGlobal.
        /// </summary>
        public bool CalculateXNXF()
        {
            //PACalculation
            if (Double.IsNaN(TemperaturaHumeda) && Double.IsNaN(PresionParcialVaporAgua))
            {
                // RH is a percentage. FNPS gives the saturation pressure in kPa, and ×10
                // turns % × kPa into Pa. Example: at 20 °C saturation is about 2.34 kPa, so 50 %
                // gives about 1170 Pa.
                PA = RH * 10 * FNPS(TemperaturaAire);
            }
            else if (Double.IsNaN(TemperaturaHumeda) && Double.IsNaN(HumedadRelativaAire))
            {
                // The given pressure is taken as already in Pa, the unit that HL1 and HL3 expect.
                PA = PresionParcialVaporAgua;
            }
            else if (Double.IsNaN(PresionParcialVaporAgua) && Double.IsNaN(HumedadRelativaAire))
            {
                // Vapour pressure from the wet-bulb reading, with a psychrometric correction of
                // 0.0667 kPa per degree of wet-bulb depression; ×1000 turns kPa into Pa.
                PA = 1000 * (Math.Exp(16.653 - 4030.18 / (TemperaturaHumeda + 235)) - 0.0667 * (TemperaturaAire - TemperaturaHumeda));
            }
            // 0.155 converts clo to m²·K/W; 1.0 clo of clothing and a 0.1 clo seat give 0.155 ×
            // 1.1 = 0.1705.
            ICL = 0.155 * (AislamientoRopa + (AislamientoAsiento != null ? AislamientoAsiento.Valor : 0));

            //Metabolismo
            M = TasaMetabolica.Wm2;
            // A NaN in the W/m² input selects the met input instead.
            if (Double.IsNaN(PotenciaMecanicaEfectivaWM2))
                W = PotenciaMecanicaEfectivaMet * 58.15;
            else
                W = PotenciaMecanicaEfectivaWM2;
            // With a metabolic rate of 58.15 W/m² and no mechanical work, MW is 58.15.
            MW = M - W;

            // Clothing area factor: up to 0.078 m²·K/W the steeper line applies; for ICL 0.1705
            // the second line gives 1.05 + 0.645 × 0.1705 ≈ 1.16.
            if (ICL <= 0.078)
            {
                FCL = 1 + 1.29 * ICL;
            }
            else
            {
                FCL = 1.05 + 0.645 * ICL;
            }

            //velocidad relativa del aire, que se puede utilizar para los cálculos de confort general y local.
            HCF = 12.1 * Math.Sqrt(VelocidadRelativaAire);
            TAA = TemperaturaAire + 273;
            TRA = TRM + 273;
            // Starting estimate: air temperature plus the gap from 35.5 °C scaled by the
            // insulation; the + 0.1 keeps the divisor positive when ICL is 0.
            TCLA = TAA + (35.5 - TemperaturaAire) / (3.5 * ICL + 0.1);

            P1 = ICL * FCL;
            P2 = P1 * 3.96;
            P3 = P1 * 100;
            P4 = P1 * TAA;
            // P5 gathers the terms that do not depend on the clothing temperature: the metabolic
            // part and the radiant exchange with the room.
            P5 = 308.7 - 0.028 * MW + P2 * Math.Pow(TRA / 100, 4);

            // XF starts at twice XN, so the loop condition holds and at least one pass runs unless
            // TCLA is 0.
            XN = TCLA / 100;
            XF = TCLA / 50;
            int i = 0;
            // The tolerance is in units of 100 K, so the loop stops once successive estimates
            // differ by at most 0.015 K.
            double epsilon = 0.00015;
            while (Math.Abs(XN - XF) > epsilon)
            {
                // Averaging the old and new estimates damps the swing between passes.
                XF = (XF + XN) / 2.0;
                ////HC is the convective heat coefficient, W/(m2·K).

                HCN = 2.38 * Math.Pow(Math.Abs(100.0 * XF - TAA), 0.25);

                // The larger coefficient wins: at 0.1 m/s HCF is 12.1·√0.1 ≈ 3.83, while a 5 K
                // clothing-to-air gap gives HCN = 2.38·5^0.25 ≈ 3.56, so forced convection is
                // used.
                if (HCF > HCN)
                {
                    HC = HCF;
                }
                else
                {
                    HC = HCN;
                }

                // Solves the clothing heat balance for the new surface temperature, scaled by
                // 1/100 like XF.
                XN = (P5 + P4 * HC - P2 * Math.Pow(XF, 4)) / (100 + P3 * HC);
                //iterations limit
                ++i;
                // The counter reaches 151 before this returns false, and the PMV and PPD
                // assignments below are skipped.
                if (i > 150)
                {
                    //no convergence
                    return false;
                }
            }
            // Converts from Kelvin/100 back to °C.
            TCL = 100 * XN - 273;

            // Both 5733 and PA are in Pa, so this loss shrinks as the air gets more humid.
            HL1 = 0.00305 * (5733 - 6.99 * MW - PA);
            // Sweating loss counts only when MW exceeds 58.15 W/m²; an MW of 70 gives 0.42 × 11.85
            // ≈ 4.98 W/m².
            if (MW > 58.15)
            {
                HL2 = 0.42 * (MW - 58.15);
            }
            else
            {
                HL2 = 0;
            }
            HL3 = 0.000017 * M * (5867 - PA);
            // Dry respiration depends on air temperature only, not on the radiant temperature.
            HL4 = 0.0014 * M * (34 - TemperaturaAire);
            // Radiation uses the converged XN, still in Kelvin/100, against the room radiant
            // temperature on the same scale.
            HL5 = 3.96 * FCL * (Math.Pow(XN, 4) - Math.Pow((TRA) / 100, 4));
            // Convection uses HC from the last pass of the loop.
            HL6 = FCL * HC * (TCL - TemperaturaAire);

            // For M of 58.15 W/m² this gives 0.303·e^−2.093 + 0.028 ≈ 0.065.
            TS = 0.303 * Math.Exp(-0.036 * M) + 0.028;


            // PMV is zero when the heat losses exactly balance MW; a positive value leans warm and
            // a negative one cool.
            PMV = TS * (MW - HL1 - HL2 - HL3 - HL4 - HL5 - HL6);
            // PPD bottoms out at 5 when PMV is 0; at PMV ±0.5 it is 100 − 95·e^−0.0566 ≈ 10.2.
            PPD = 100 - 95 * Math.Exp(-0.03353 * Math.Pow(PMV, 4) - 0.2179 * Math.Pow(PMV, 2));

            return true;
        }


        /// <summary>
        /// Both stay 0 until a global calculation succeeds; the public setters also let callers
        /// overwrite them directly.
        /// </summary>
        public double PMV { get; set; }
        public double PPD { get; set; }

        /// <summary>
        /// Bands the unrounded PPD at 6, 10 and 15; a NaN fails every test and falls through to the
        /// last message.
        /// </summary>
        public string MensajeIncomodidadGlobal()
        {
            if (PPD < 6)
            {
                return "confortable o muy confortable";
            }
            else if (PPD < 10)
            {
                return "moderadamente confortable o satisfactorio";
            }
            else if (PPD < 15)
            {
                return "poco confortable o insastifactorio";
            }
            return "inconfortable o muy insastisfactorio";
        }
        /// <summary>
        /// The same bands as MensajeIncomodidadGlobal, given as 0 to 3, with NaN also giving 3.
        /// </summary>
        public int NivelIncomodidadGlobal
        {
            get
            {
                if (PPD < 6)
                {
                    return 0;
                }
                else if (PPD < 10)
                {
                    return 1;
                }
                else if (PPD < 15)
                {
                    return 2;
                }
                return 3;
            }
        }
        //Datos confort local
        public double TemperaturaLocalAire { get; private set; }
        /// <summary>
        /// Mean air speed in m/s; below 0.05 the draught formula raises a negative base to a
        /// fractional power, which Math.Pow returns as NaN.
        /// </summary>
        public double VelocidadMediaAire { get; private set; }
        //Se puede calcular, posición del objetivo del aire depende del valor de la velocidad media del aire
        public double IntensidadTurbulenciaLocal { get; private set; }
        /// <summary>
        /// Used only when the turbulence intensity is NaN.
        /// </summary>
        public double DesviacionEstandarFluctuaciones { get; private set; }
        /// <summary>
        /// Draught rate, recomputed on each read. Local air at 22 °C, 0.2 m/s and 40 % turbulence
        /// give 12 × 0.15^0.62 × (0.37·0.2·40 + 3.14) ≈ 12 × 0.309 × 6.1 ≈ 22.6.
        /// </summary>
        public double TasaCorrienteAire
        {
            // With no turbulence intensity set, it is derived as standard deviation over mean
            // speed in percent (0.08 / 0.2 → 40) and written back to the property, so later reads
            // and the report see the derived value.
            get
            {
                //DR = (34 - To, x) (Va, x - 0,05)0,62 (0,37 · Va, x · Tu + 3,14)
                if (Double.IsNaN(IntensidadTurbulenciaLocal)) IntensidadTurbulenciaLocal = (DesviacionEstandarFluctuaciones / VelocidadMediaAire) * 100;
                // A local air temperature above 34 °C makes the first factor negative, and the
                // result then lies below every band in the messages.
                return (34 - TemperaturaLocalAire) * Math.Pow((VelocidadMediaAire - 0.05), 0.62) * (0.37 * VelocidadMediaAire * IntensidadTurbulenciaLocal + 3.14);
            }
        }
        /// <summary>
        /// Four bands on DR rounded to one decimal; NaN or a negative value matches none of them
        /// and gives an empty string.
        /// </summary>
        public string MensajeTasaCorrienteAire
        {
            get
            {
                double valorRound = Math.Round(TasaCorrienteAire, 1);
                if (valorRound >= 0 && valorRound < 10) return "La incomodidad local provocada por la tasa de corriente de aire se considera muy satisfactoria.";
                else if (valorRound >= 10 && valorRound < 20) return "La incomodidad local provocada por la tasa de corriente de aire se considera satisfactoria.";
                else if (valorRound >= 20 && valorRound < 30) return "La incomodidad local provocada por la tasa de corriente de aire considera insatisfactoria.";
                else if (valorRound >= 30) return "La incomodidad local provocada por la tasa de corriente se considera muy insatisfactoria.";
                return string.Empty;
            }
        }
        /// <summary>
        /// Only three bands: everything from 20 upward shares the last text.
        /// </summary>
        public string MensajeCortoTasaCorrienteAire
        {
            get
            {
                double valorRound = Math.Round(TasaCorrienteAire, 1);
                if (valorRound >= 0 && valorRound < 10) return "Situación muy satisfactoria.";
                else if (valorRound >= 10 && valorRound < 20) return "Situación satisfactoria.";
                else if (valorRound >= 20) return "Situación muy insatisfactoria.";
                return string.Empty;
            }
        }
        /// <summary>
        /// Levels 0, 2 and 3 for the same three bands, and -1 when nothing matches.
        /// </summary>
        public int NivelTasaCorrienteAire
        {
            get
            {
                double valorRound = Math.Round(TasaCorrienteAire, 1);
                if (valorRound >= 0 && valorRound < 10) return 0;
                else if (valorRound >= 10 && valorRound < 20) return 2;
                else if (valorRound >= 20) return 3;
                return -1;
            }
        }
        /// <summary>
        /// Air temperature difference between head and feet, in °C.
        /// </summary>
        public double DiferenciaVerticalTemperatura { get; private set; }
        /// <summary>
        /// Logistic curve in the difference: 0 °C gives 100/(1 + e^5.76) ≈ 0.3 %, and 3 °C gives
        /// 100/(1 + e^3.192) ≈ 3.9 %; for finite input the result stays between 0 and 100.
        /// </summary>
        public double PDTemperaturaVerticalAire //Problemática de cabeza caliente
        {
            get
            {
                //Da un valor de porcentaje a partir de gradien. La gracia está en que se corelaciona entre la altura. Mapea de mayor temperatura a altura, hay que determinar que altura es más cálida y corresponde entre observador y escala.
                return 100 / (1 + Math.Exp(5.76 - 0.856 * DiferenciaVerticalTemperatura));
            }
        }
        /// <summary>
        /// Bands at 3, 5 and 10 % on the value rounded to one decimal, so 2.96 rounds to 3.0 and
        /// lands in the second band.
        /// </summary>
        public string MensajeDiferenciaVerticalTemperatura
        {
            get
            {
                double valorRound = Math.Round(PDTemperaturaVerticalAire, 1);
                if (valorRound >= 0 && valorRound < 3) return "La incomodidad local provocada por la diferencia de temperatura vertical del aire se considera muy satisfactoria."; //En 2007 <5%
                else if (valorRound >= 3 && valorRound < 5) return "La incomodidad local provocada por la diferencia de temperatura vertical del aire se considera satisfactoria.";
                else if (valorRound >= 5 && valorRound < 10) return "La incomodidad local provocada por la diferencia de temperatura vertical del aire se considera insatisfactoria";
                else if (valorRound >= 10) return "La incomodidad local provocada por la diferencia de temperatura vertical del aire se considera muy insatisfactoria.";
                return string.Empty;
            }
        }
        public string MensajeCortoDiferenciaVerticalTemperatura
        {
            get
            {
                double valorRound = Math.Round(PDTemperaturaVerticalAire, 1);
                if (valorRound >= 0 && valorRound < 3) return "Situación muy satisfactoria."; //En 2007 <5%
                else if (valorRound >= 3 && valorRound < 5) return "Situación satisfactoria.";
                else if (valorRound >= 5 && valorRound < 10) return "Situación poco satisfactoria";
                else if (valorRound >= 10) return "Situación muy insatisfactoria.";
                return string.Empty;
            }
        }
        /// <summary>
        /// Levels 0 to 3 follow the four bands; the final 0 is reached only for NaN.
        /// </summary>
        public int NivelDiferenciaVerticalTemperatura
        {
            get
            {
                double valorRound = Math.Round(PDTemperaturaVerticalAire, 1);
                if (valorRound >= 0 && valorRound < 3) return 0; //En 2007 <5%
                else if (valorRound >= 3 && valorRound < 5) return 1;
                else if (valorRound >= 5 && valorRound < 10) return 2;
                else if (valorRound >= 10) return 3;
                return 0;
            }
        }
        /// <summary>
        /// Floor surface temperature in °C.
        /// </summary>
        public double TemperaturaSuelo { get; private set; }
        /// <summary>
        /// The exponent is a parabola peaking at 0.118 / 0.005 = 23.6 °C, where PD is about 100 −
        /// 94·e^0.005 ≈ 5.5 %. PD rises on both sides: 30 °C gives 100 − 94·e^−0.097 ≈ 14.7 %.
        /// </summary>
        public double PDSueloCalienteFrio
        {
            get
            {
                //Tf del suelo
                return 100 - 94 * Math.Exp(-1.387 + 0.118 * TemperaturaSuelo - 0.0025 * Math.Pow(TemperaturaSuelo, 2));
            }
        }
        /// <summary>
        /// Bands at 10 and 15 %; since the curve never drops below about 5.5 %, the empty string
        /// appears only for NaN.
        /// </summary>
        public string MensajeTemperaturaSuelo
        {
            get
            {
                double valorRound = Math.Round(PDSueloCalienteFrio, 1);
                if (valorRound >= 0 && valorRound < 10) return "La incomodidad local provocada por suelo caliente o frío se considera muy satisfactoria.";
                else if (valorRound >= 10 && valorRound < 15) return "La incomodidad local provocada por suelo caliente o frío se considera satisfactoria.";
                else if (valorRound >= 15) return "La incomodidad local provocada por suelo caliente o frío se considera insatisfactoria.";

                return string.Empty;
            }
        }
        public string MensajeCortoTemperaturaSuelo
        {
            get
            {
                double valorRound = Math.Round(PDSueloCalienteFrio, 1);
                if (valorRound >= 0 && valorRound < 10) return "Situación muy satisfactoria.";
                else if (valorRound >= 10 && valorRound < 15) return "Situación satisfactoria.";
                else if (valorRound >= 15) return "Situación muy insatisfactoria.";
                return string.Empty;
            }
        }
        /// <summary>
        /// Levels 0, 2 and 3, with -1 only for NaN.
        /// </summary>
        public int NivelTemperaturaSuelo
        {
            get
            {
                double valorRound = Math.Round(PDSueloCalienteFrio, 1);
                if (valorRound >= 0 && valorRound < 10) return 0;
                else if (valorRound >= 10 && valorRound < 15) return 2;
                else if (valorRound >= 15) return 3;
                return -1;
            }
        }
        /// <summary>
        /// Radiant temperature asymmetry in °C, one per surface case; NaN marks a case that is not
        /// being evaluated.
        /// </summary>
        public double AsimetriaRadianteTemperaturaTechoCaliente { get; private set; }
        public double AsimetriaRadianteTemperaturaParedCaliente { get; private set; }
        public double AsimetriaRadianteTemperaturaTechoFrio { get; private set; }
        public double AsimetriaRadianteTemperaturaParedFria { get; private set; }

        /// <summary>
        /// Logistic curve less 5.5, so zero asymmetry gives about 100/18.12 − 5.5 ≈ 0.02 %, and 5
        /// °C gives 100/(1 + e^1.97) − 5.5 ≈ 6.7 %; a NaN input is returned directly as NaN.
        /// </summary>
        public double PDAsimetriaRadianteTechoCaliente
        {
            get
            {
                if (Double.IsNaN(AsimetriaRadianteTemperaturaTechoCaliente)) return Double.NaN;
                else return (100 / (1 + Math.Exp(2.84 - 0.174 * AsimetriaRadianteTemperaturaTechoCaliente))) - 5.5;
            }
        }
        /// <summary>
        /// Bands at 5 and 10 %; a negative PD, which a negative asymmetry produces, matches no
        /// band.
        /// </summary>
        public string MensajeAsimetriaRadianteTechoCaliente
        {
            get
            {
                double valorRound = Math.Round(PDAsimetriaRadianteTechoCaliente, 1);
                if (valorRound >= 0 && valorRound < 5) return "La incomodidad local provocada por asimetría radiante (techo caliente) se considera muy satisfactoria.";
                else if (valorRound >= 5 && valorRound < 10) return "La incomodidad local provocada por asimetría radiante (techo caliente) se considera satisfactoria.";
                else if (valorRound >= 10) return "La incomodidad local provocada por asimetría radiante (techo caliente) se considera insatisfactoria.";
                return string.Empty;
            }
        }
        public string MensajeCortoAsimetriaRadianteTechoCaliente
        {
            get
            {
                double valorRound = Math.Round(PDAsimetriaRadianteTechoCaliente, 1);
                if (valorRound >= 0 && valorRound < 5) return "Situación muy satisfactoria.";
                else if (valorRound >= 5 && valorRound < 10) return "Situación satisfactoria.";
                else if (valorRound >= 10) return "Situación muy insatisfactoria.";
                return string.Empty;
            }
        }
        public int NivelAsimetriaRadianteTechoCaliente
        {
            get
            {
                double valorRound = Math.Round(PDAsimetriaRadianteTechoCaliente, 1);
                if (valorRound >= 0 && valorRound < 5) return 0;
                else if (valorRound >= 5 && valorRound < 10) return 2;
                else if (valorRound >= 10) return 3;
                return -1;
            }
        }
        /// <summary>
        /// 10 °C of asymmetry gives 100/(1 + e^3.16) ≈ 4.1 %, the first band.
        /// </summary>
        public double PDAsimetriaRadianteParedFria
        {
            get
            {
                if (Double.IsNaN(AsimetriaRadianteTemperaturaParedFria)) return Double.NaN;
                else return 100 / (1 + Math.Exp(6.61 - 0.345 * AsimetriaRadianteTemperaturaParedFria));
            }
        }
        public string MensajeAsimetriaRadianteParedFria
        {
            get
            {
                double valorRound = Math.Round(PDAsimetriaRadianteParedFria, 1);
                if (valorRound >= 0 && valorRound < 5) return "La incomodidad local provocada por asimetría radiante (pared fría) se considera muy satisfactoria.";
                else if (valorRound >= 5 && valorRound < 10) return "La incomodidad local provocada por asimetría radiante (pared fría) se considera satisfactoria.";
                else if (valorRound >= 10) return "La incomodidad local provocada por asimetría radiante (pared fría) se considera insatisfactoria.";
                return string.Empty;
            }
        }
        public string MensajeCortoAsimetriaRadianteParedFria
        {
            get
            {
                double valorRound = Math.Round(PDAsimetriaRadianteParedFria, 1);
                if (valorRound >= 0 && valorRound < 5) return "Situación muy satisfactoria.";
                else if (valorRound >= 5 && valorRound < 10) return "Situación satisfactoria.";
                else if (valorRound >= 10) return "Situación muy insatisfactoria.";
                return string.Empty;
            }
        }
        public int NivelAsimetriaRadianteParedFria
        {
            get
            {
                double valorRound = Math.Round(PDAsimetriaRadianteParedFria, 1);
                if (valorRound >= 0 && valorRound < 5) return 0;
                else if (valorRound >= 5 && valorRound < 10) return 2;
                else if (valorRound >= 10) return 3;
                return -1;
            }
        }
        /// <summary>
        /// 14 °C of asymmetry gives 100/(1 + e^2.93) ≈ 5.1 %, just inside the satisfactory band.
        /// </summary>
        public double PDAsimetriaRadianteTechoFrio
        {
            get
            {
                if (Double.IsNaN(AsimetriaRadianteTemperaturaTechoFrio)) return Double.NaN;
                else return 100 / (1 + Math.Exp(9.93 - 0.5 * AsimetriaRadianteTemperaturaTechoFrio));
            }
        }
        public string MensajeAsimetriaRadianteTechoFrio
        {
            get
            {
                double valorRound = Math.Round(PDAsimetriaRadianteTechoFrio, 1);
                if (valorRound >= 0 && valorRound < 5) return "La incomodidad local provocada por asimetría radiante (techo frío) se considera muy satisfactoria.";
                else if (valorRound >= 5 && valorRound < 10) return "La incomodidad local provocada por asimetría radiante (techo frío) se considera satisfactoria.";
                else if (valorRound >= 10) return "La incomodidad local provocada por asimetría radiante (techo frío) se considera insatisfactoria.";
                return string.Empty;
            }
        }
        public string MensajeCortoAsimetriaRadianteTechoFrio
        {
            get
            {
                double valorRound = Math.Round(PDAsimetriaRadianteTechoFrio, 1);
                if (valorRound >= 0 && valorRound < 5) return "Situación muy satisfactoria.";
                else if (valorRound >= 5 && valorRound < 10) return "Situación satisfactoria.";
                else if (valorRound >= 10) return "Situación muy insatisfactoria.";
                return string.Empty;
            }
        }
        public int NivelAsimetriaRadianteTechoFrio
        {
            get
            {
                double valorRound = Math.Round(PDAsimetriaRadianteTechoFrio, 1);
                if (valorRound >= 0 && valorRound < 5) return 0;
                else if (valorRound >= 5 && valorRound < 10) return 2;
                else if (valorRound >= 10) return 3;
                 return -1;
            }
        }
        /// <summary>
        /// Clamped at 0 because the curve minus 3.5 is negative for small asymmetries: 0 °C gives
        /// 100/(1 + e^3.72) − 3.5 ≈ −1.1, which is shown as 0, while 23 °C gives about 3.9 %.
        /// </summary>
        public double PDAsimetriaRadianteParedCaliente
        {
            get
            {
                if (Double.IsNaN(AsimetriaRadianteTemperaturaParedCaliente)) return Double.NaN;
                else return Math.Max(0d, (100 / (1 + Math.Exp(3.72 - 0.052 * AsimetriaRadianteTemperaturaParedCaliente)) - 3.5));
            }
        }
        public string MensajeAsimetriaRadianteParedCaliente
        {
            get
            {
                double valorRound = Math.Round(PDAsimetriaRadianteParedCaliente, 1);
                if (valorRound >= 0 && valorRound < 5) return "La incomodidad local provocada por asimetría radiante (pared caliente) se considera muy satisfactoria.";
                else if (valorRound >= 5 && valorRound < 10) return "La incomodidad local provocada por asimetría radiante (pared caliente) se considera satisfactoria.";
                else if (valorRound >= 10) return "La incomodidad local provocada por asimetría radiante (pared caliente) se considera insatisfactoria.";
                return string.Empty;
            }
        }
        public string MensajeCortoAsimetriaRadianteParedCaliente
        {
            get
            {
                double valorRound = Math.Round(PDAsimetriaRadianteParedCaliente, 1);
                if (valorRound >= 0 && valorRound < 5) return "Situación muy satisfactoria.";
                else if (valorRound >= 5 && valorRound < 10) return "Situación satisfactoria.";
                else if (valorRound >= 10) return "Situación muy insatisfactoria.";
                return string.Empty;
            }
        }
        /// <summary>
        /// The clamp keeps this PD non-negative, so -1 here can come only from NaN.
        /// </summary>
        public int NivelAsimetriaRadianteParedCaliente
        {
            get
            {
                double valorRound = Math.Round(PDAsimetriaRadianteParedCaliente, 1);
                if (valorRound >= 0 && valorRound < 5) return 0;
                else if (valorRound >= 5 && valorRound < 10) return 2;
                else if (valorRound >= 10) return 3;
                return -1;
            }
        }


        /// <summary>
        /// Crea el calculador para el tipo de cálculo indicado
        /// </summary>
        /// <param name="_tipoCalculador"></param>
        public BienestarTermico(EnumTipoCalculador _tipoCalculador)
        {
            // Only the calculator type is set; every numeric input starts at 0, not NaN, until its
            // Set method runs, so reading a local PD earlier evaluates the formula at 0.
            TipoCalculador = _tipoCalculador;
        }

        /// <summary>
        /// Stores every global input, then runs CalculateXNXF at once and returns its result. Pass
        /// NaN for the unused option of each choice: W/m² or met, mean radiant or globe
        /// temperature, and all but one of humidity, vapour pressure and wet-bulb temperature.
        /// </summary>
        public bool SetIncomodidadGlobal(
            TasaMetabolicaActividad _tasaMetabolica,
            double _potenciaMecanicaEfectivaWM2,
            double _potenciaMecanicaEfectivaMet,
            AislamientoTermicoAsiento _aislamientoAsiento, 
            double _aislamientoRopa, 
            double _temperaturaAire, 
            double _temperaturaRadianteMedia, 
            double _velocidadRelativaAire, 
            double _humedadRelativaAire, 
            double _presionParcialVaporAgua, 
            double _temperaturaHumedad, 
            double _temperaturaGlobo)
        {           
            TasaMetabolica = _tasaMetabolica;
            PotenciaMecanicaEfectivaWM2 = _potenciaMecanicaEfectivaWM2;
            PotenciaMecanicaEfectivaMet = _potenciaMecanicaEfectivaMet;
            AislamientoAsiento = _aislamientoAsiento;
            AislamientoRopa = _aislamientoRopa;
            TemperaturaAire = _temperaturaAire;
            TemperaturaRadianteMedia = _temperaturaRadianteMedia;
            VelocidadRelativaAire = _velocidadRelativaAire;
            HumedadRelativaAire = _humedadRelativaAire;
            PresionParcialVaporAgua = _presionParcialVaporAgua;
            TemperaturaHumeda = _temperaturaHumedad;
            TemperaturaGlobo = _temperaturaGlobo;

            if (AislamientoAsiento != null) PersonaSentada = true;
            else PersonaSentada = false;

            return this.CalculateXNXF();
        }

        /// <summary>
        /// Only stores the values; the draught rate is computed when read. Pass NaN as turbulence
        /// intensity to have it derived from the standard deviation.
        /// </summary>
        public void SetTasaCorrienteAire(double _temperaturaLocalAire, double _velocidadMediaAire, double _intensidadTurbulenciaLocal, double _desviacionEstandarFluctuaciones)
        {
            TemperaturaLocalAire = _temperaturaLocalAire;
            VelocidadMediaAire = _velocidadMediaAire;
            IntensidadTurbulenciaLocal = _intensidadTurbulenciaLocal;
            DesviacionEstandarFluctuaciones = _desviacionEstandarFluctuaciones;
        }
        public void SetDiferenciaTemperaturaVerticalAire(double _diferenciaVerticalTemperatura)
        {
            DiferenciaVerticalTemperatura = _diferenciaVerticalTemperatura;
        }
        public void SetSueloCalienteFrio(double _temperaturaSuelo)
        {
            TemperaturaSuelo = _temperaturaSuelo;
        }
        /// <summary>
        /// The local report describes the first non-NaN case in the order hot wall, cold wall, hot
        /// ceiling, cold ceiling, so pass NaN for the cases not wanted.
        /// </summary>
        public void SetAsimetriaRadiante(double _techoCalienteTemperatura, double _techoFrioTempertaura, double _paredCalienteTemperatura, double _paredFriaTemperatura)
        {
            AsimetriaRadianteTemperaturaTechoCaliente = _techoCalienteTemperatura;
            AsimetriaRadianteTemperaturaTechoFrio = _techoFrioTempertaura;
            AsimetriaRadianteTemperaturaParedCaliente = _paredCalienteTemperatura;
            AsimetriaRadianteTemperaturaParedFria = _paredFriaTemperatura;
        }
        /// <summary>
        /// Green when PMV is within ±0.5 and red outside it; NaN fails all three tests and yields
        /// SinColor, as does every other calculator type.
        /// </summary>
        public ColorResultado Semaforo
        {
            get
            {
                switch (this.TipoCalculador)
                {
                    case EnumTipoCalculador.IncomodidadTermicaGlobal:

                        if (PMV >= -0.5 && PMV <= 0.5) return ColorResultado.Verde;
                        else if (PMV < -0.5) return ColorResultado.Rojo;
                        else if (PMV > 0.5) return ColorResultado.Rojo;
                        break;
                }
                return ColorResultado.SinColor;
            }
        }
        /// <summary>
        /// Unlike MensajeIncomodidadGlobal, this rounds PPD to a whole number first, so 5.6 becomes
        /// 6 and gets the second text here while the unrounded bands give the first.
        /// </summary>
        public string SemaforoMensaje
        {
            get //Recuperar texto predefinido del resultado
            {
                switch (this.TipoCalculador)
                {
                    case EnumTipoCalculador.IncomodidadTermicaGlobal:
                        double PPDRound = Math.Round(PPD, 0);
                        if (PPDRound >= 0 && PPDRound < 6) return "El ambiente térmico valorado se considera confortable o muy satisfactorio.";
                        else if (PPDRound >= 6 && PPDRound < 10) return "El ambiente térmico valorado se considera moderadamente confortable o satisfactorio.";
                        else if (PPDRound >= 10 && PPDRound < 15) return "El ambiente térmico valorado se considera poco confortable o insatisfactorio.";
                        else if (PPDRound >= 15) return "El ambiente térmico valorado se considera inconfortable o muy insatisfactorio.";

                        break;
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// Fills the template placeholders by text replacement. W, PMV and PPD come from the last
        /// CalculateXNXF, so SetIncomodidadGlobal must run first. The icl argument is printed as
        /// given, in clo, and is not read from AislamientoRopa.
        /// </summary>
        public string GetResultadoGlobalHTML(string htmlTemplate, double icl, string descripcion)
        {
            System.Text.StringBuilder htmlSb = new System.Text.StringBuilder(htmlTemplate);
            // Today's date in the short format of the current culture.
            htmlSb.Replace("{FECHA}", DateTime.Today.ToString("d"));
            htmlSb.Replace("{DESCRIPCION}", descripcion);
            htmlSb.Replace("{TIPOCALCULO}", "Bienestar térmico global");
            htmlSb.Replace("{RESULTADO}", "PMV= " + PMV.ToString("##.##") + "  PPD= " + PPD.ToString("#0.##"));
            htmlSb.Replace("{TEXTORESULTADO}", SemaforoMensaje);
            //DATOS DE PARTIDA
            string datosPartida = string.Empty;
            // Nombre is read unconditionally here, so TasaMetabolica must be non-null.
            datosPartida += "<p><b>Tasa metabólica (M)</b>: " + TasaMetabolica.Nombre + "</p>";
            datosPartida += "<p><b>Poténcia mecánica efectiva (W)</b>: " + W.ToString("##0") + " W/m<sup>2</sup></p>";
            datosPartida += "<p><b>Resistencia térmica del vestido (I<sub>cl</sub>)</b>: " + icl.ToString("#0.##") + " clo</p>";
            datosPartida += "<p><b>Asiento</b>: " + (AislamientoAsiento != null ? AislamientoAsiento.Nombre : string.Empty) + "</p>";
            datosPartida += "<p><b>Temperatura del aire (T<sub>a</sub>)</b>: " + TemperaturaAire.ToString("#0.#") + " ºC</p>";
            // Optional inputs are listed only when not NaN, so the report shows just the options
            // the caller supplied.
            if (!Double.IsNaN(TemperaturaRadianteMedia)) datosPartida += "<p><b>Temperatura radiante media (TRM)</b>: " + TemperaturaRadianteMedia.ToString("#0.#") + " ºC</p>";
            if (!Double.IsNaN(TemperaturaGlobo)) datosPartida += "<p><b>Temperatura del globo (TG)</b>: " + TemperaturaGlobo.ToString("#0.#") + " ºC</p>";
            datosPartida += "<p><b>Velocidad relativa del aire (v<sub>ar</sub>)</b>: " + VelocidadRelativaAire.ToString("#0.#") + " m/s</p>";

            if (!Double.IsNaN(HumedadRelativaAire)) datosPartida += "<p><b>Humedad relativa (HR)</b>: " + HumedadRelativaAire.ToString("##0.#") + " %</p>";
            if (!Double.IsNaN(PresionParcialVaporAgua)) datosPartida += "<p><b>Presión parcial del vapor de agua (P<sub>a</sub>)</b>: " + PresionParcialVaporAgua.ToString("##0.#") + " P<sub>a</sub></p>";
            if (!Double.IsNaN(TemperaturaHumeda)) datosPartida += "<p><b>Temperatura húmeda (TH)</b>: " + TemperaturaHumeda.ToString("##0.#") + " ºC</p>";
            htmlSb.Replace("{DATOSPARTIDA}", datosPartida);
            return htmlSb.ToString();
        }

        /// <summary>
        /// Replaces the remaining placeholders only for the local calculator types; for any other
        /// type, only {FECHA} and {DESCRIPCION} are replaced and the rest of the template stays as
        /// it was.
        /// </summary>
        public string GetResultadoLocalHTML(string htmlTemplate, string descripcion)
        {
            System.Text.StringBuilder htmlSb = new System.Text.StringBuilder(htmlTemplate);
            //DATOS DE PARTIDA
            string datosPartida = string.Empty;

            htmlSb.Replace("{FECHA}", DateTime.Today.ToString("d"));
            htmlSb.Replace("{DESCRIPCION}", descripcion);

            switch (this.TipoCalculador)
            {
                case EnumTipoCalculador.IncomodidadLocalAsimetriaRadianteTemperatura:
                    htmlSb.Replace("{TIPOCALCULO}", "Incomodidad térmica local - Asimetría de temperatura radiante");

                    // Only one asymmetry case is reported, chosen in this order; if all four are
                    // NaN, {RESULTADO} and {TEXTORESULTADO} stay unreplaced while {DATOSPARTIDA}
                    // becomes empty.
                    if (!Double.IsNaN(AsimetriaRadianteTemperaturaParedCaliente))
                    {
                        htmlSb.Replace("{RESULTADO}", "Pared Caliente: PD = " + PDAsimetriaRadianteParedCaliente.ToString("#0.#") + "%");
                        htmlSb.Replace("{TEXTORESULTADO}", MensajeAsimetriaRadianteParedCaliente);
                        datosPartida += "<p><b>Asimetría de plano radiante (&Delta;t<sub>r,pared caliente</sub>)</b>: " + AsimetriaRadianteTemperaturaParedCaliente.ToString("###.#") + " ºC</p>";
                    }
                    else if (!Double.IsNaN(AsimetriaRadianteTemperaturaParedFria))
                    {
                        htmlSb.Replace("{RESULTADO}", "Pared Fria: PD = " + PDAsimetriaRadianteParedFria.ToString("#0.#") + "%");
                        htmlSb.Replace("{TEXTORESULTADO}", MensajeAsimetriaRadianteParedFria);
                        datosPartida += "<p><b>Asimetría de plano radiante (&Delta;t<sub>r,pared fría</sub>)</b>: " + AsimetriaRadianteTemperaturaParedFria.ToString("###.#") + " ºC</p>";

                    }
                    else if (!Double.IsNaN(AsimetriaRadianteTemperaturaTechoCaliente))
                    {
                        htmlSb.Replace("{RESULTADO}", "Techo Caliente: PD = " + PDAsimetriaRadianteTechoCaliente.ToString("#0.#") + "%");
                        htmlSb.Replace("{TEXTORESULTADO}", MensajeAsimetriaRadianteTechoCaliente);
                        datosPartida += "<p><b>Asimetría de plano radiante (&Delta;t<sub>r,techo caliente</sub>)</b>: " + AsimetriaRadianteTemperaturaTechoCaliente.ToString("###.#") + " ºC</p>";

                    }
                    else if (!Double.IsNaN(AsimetriaRadianteTemperaturaTechoFrio))
                    {
                        htmlSb.Replace("{RESULTADO}", "Techo Frío: PD = " + PDAsimetriaRadianteTechoFrio.ToString("#0.#") + "%");
                        htmlSb.Replace("{TEXTORESULTADO}", MensajeAsimetriaRadianteTechoFrio);
                        datosPartida += "<p><b>Asimetría de plano radiante (&Delta;t<sub>r,techo frío</sub>)</b>: " + AsimetriaRadianteTemperaturaTechoFrio.ToString("###.#") + " ºC</p>";

                    }
                    htmlSb.Replace("{DATOSPARTIDA}", datosPartida);

                break;
                case EnumTipoCalculador.IncomodidadLocalDiferenciaTemperaturaVerticalAire:
                    htmlSb.Replace("{TIPOCALCULO}", "Incomodidad térmica local - Diferencia vertical de temperatura del aire");
                    htmlSb.Replace("{RESULTADO}", "PD = " + PDTemperaturaVerticalAire.ToString("#0.#") + "%");
                    htmlSb.Replace("{TEXTORESULTADO}", MensajeDiferenciaVerticalTemperatura);
                    //DATOS DE PARTIDA
                    datosPartida += "<p><b>Diferencia vertical de la temperatura del aire entre la cabeza y los pies (&Delta;T<sub>a,v</sub>)</b>: " + DiferenciaVerticalTemperatura.ToString("###.#") + " ºC</p>";
                    htmlSb.Replace("{DATOSPARTIDA}", datosPartida);
                break;
                case EnumTipoCalculador.IncomodidadLocalSueloCalienteFrio:
                    htmlSb.Replace("{TIPOCALCULO}", "Incomodidad térmica local - Suelos calientes / fríos");
                    htmlSb.Replace("{RESULTADO}", "PD = " + PDSueloCalienteFrio.ToString("#0.#") + "%");
                    htmlSb.Replace("{TEXTORESULTADO}", MensajeTemperaturaSuelo);
                    //DATOS DE PARTIDA
                    datosPartida += "<p><b>Temperatura del suelo (T<sub>f</sub>)</b>: " + TemperaturaSuelo.ToString("##0.#") + " ºC</p>";
                    htmlSb.Replace("{DATOSPARTIDA}", datosPartida);
                break;
                case EnumTipoCalculador.IncomodidadLocalTasaCorrienteAire:
                    htmlSb.Replace("{TIPOCALCULO}", "Incomodidad térmica local - Corrientes de aire");
                    // Reading TasaCorrienteAire here fills in a missing turbulence intensity, so
                    // the NaN check below already sees the derived value and lists it.
                    htmlSb.Replace("{RESULTADO}", "DR = " + TasaCorrienteAire.ToString("##") + "%");
                    htmlSb.Replace("{TEXTORESULTADO}", MensajeTasaCorrienteAire);
                    //DATOS DE PARTIDA
                    datosPartida += "<p><b>Temperatura local del aire (T<sub>a,l</sub>)</b>: " + TemperaturaLocalAire.ToString("##0.#") + " ºC</p>";
                    datosPartida += "<p><b>Velocidad media del aire (&#8893;<sub>a,l</sub>)</b>: " + VelocidadMediaAire.ToString("##0.#") + " m/s</p>";
                    if (!Double.IsNaN(IntensidadTurbulenciaLocal)) datosPartida += "<p><b>Intensidad de la turbulencia local (T<sub>u</sub>)</b>: " + IntensidadTurbulenciaLocal.ToString("##0.##") + " %</p>";
                    if (!Double.IsNaN(DesviacionEstandarFluctuaciones)) datosPartida += "<p><b>Desviación estándar de la velociadad instantánea (T<sub>u</sub>)</b>: " + DesviacionEstandarFluctuaciones.ToString("##0.##") + " m/s</p>";
                    htmlSb.Replace("{DATOSPARTIDA}", datosPartida);
                   break;
            }
            return htmlSb.ToString();
        }


        //Confort Térmico Global:
        private double FNPS(double T)
        {
            // Saturation vapour pressure of water in kPa for a temperature in °C; at 25 °C,
            // 16.6536 − 4030.183/260 ≈ 1.153 and e^1.153 ≈ 3.17 kPa.
            return Math.Exp(16.6536 - 4030.183 / (T + 235));
        }
    }
}
