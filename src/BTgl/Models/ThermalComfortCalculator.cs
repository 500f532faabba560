/*
 * Feeds the inputs of three task objects into a BienestarTermico global discomfort calculation. It
 * keeps the outputs as display strings, a raw PMV number and a result level. PhysicalActivityTask,
 * TermicIsolationTask and EnviromentalVariablesTask must all be assigned first, because both
 * Calculate and GetHtmlResult read them without null checks. Calculate stores the outputs.
 * GetHtmlResult repeats the same calculation on its own to fill an HTML template, so it does not
 * depend on Calculate having run.
 */
using System.Collections.ObjectModel;
using Welronia.Apps.Common.Helpers;
using Welronia.BusinessRules.BTgl;

namespace Welronia.Apps.BTgl.Models
{
    public class ThermalComfortCalculator : ICalculator
    {
        string _ppd;
        string _pmv;
        double _pMV;
        string _calculatorResultText;
        /// <summary>
        /// This public field is set by casting the calculator's level number straight to
        /// ResultLevel, so the two numberings must stay aligned.
        /// </summary>
        public ResultLevel CalculatorResultLevel;

        public ThermalComfortCalculator()
        {
            Tasks = new ObservableCollection<ITask>();
        }

        public ObservableCollection<ITask> Tasks { get; private set; }

        public Result Result { get; private set; }

        public PhysicalActivityTask PhysicalActivityTask { get; set; }

        public TermicIsolationTask TermicIsolationTask { get; set; }

        public EnviromentalVariablesTask EnviromentalVariablesTask { get; set; }

        public string Ppd
        {
            get { return _ppd; }
            set { _ppd = value; }
        }

        public string Pmv
        {
            get { return _pmv; }
            set { _pmv = value; }
        }

        public double PMV
        {
            get { return _pMV; }
            set { _pMV = value; }
        }

        public string CalculatorResultText
        {
            get { return _calculatorResultText; }
            set { _calculatorResultText = value; }
        }

        /// <summary>
        /// Inicializar la lista de tareas (en la calculadora de variables pueden ser n), volver a (re)generar.
        /// </summary>
        public void Init()
        {
			Tasks.Clear();
			Result = null;
        }

        public void ResetMessages()
        {
			// Only tasks placed in Tasks are cleared. The three task properties are reached here
			// only if they were also added to that collection.
			foreach (var task in Tasks)
			{
				task.Message = string.Empty;
			}
        }

        public bool Calculate()
        {
            var result = true;

            var calculator = new BienestarTermico(EnumTipoCalculador.IncomodidadTermicaGlobal);
            // Validity comes from SetIncomodidadGlobal's return value. The outputs below are read
            // whatever that value was.
            result = calculator.SetIncomodidadGlobal(
                PhysicalActivityTask.TasaMetabolica,
                PhysicalActivityTask.PotenciaMecanicaEfectivaWM2,
                PhysicalActivityTask.PotenciaMecanicaEfectivaMet,
                TermicIsolationTask.AislamientoTermicoAsiento,
                TermicIsolationTask.GetSelectedClothesIsolation(),
                EnviromentalVariablesTask.TemperaturaDelAire,
                EnviromentalVariablesTask.TemperaturaMediaRadiante,
                EnviromentalVariablesTask.VelocidadRelativaDelAire,
                EnviromentalVariablesTask.HumedadRelativaDelAire,
                EnviromentalVariablesTask.PresionParcialDeVaporDeAgua,
                EnviromentalVariablesTask.TemperaturaHumeda,
                EnviromentalVariablesTask.TemperaturaDelGlobo);

            // PPD is rounded to a whole number. PMV gets two decimals, with any period turned into
            // a comma, so 0.456 becomes 0.46 and then 0,46. Under a culture that already uses a
            // comma, Replace changes nothing.
            Ppd = calculator.PPD.ToString("0");
			Pmv = calculator.PMV.ToString("0.00").Replace(".", ",");
            PMV = calculator.PMV;

            CalculatorResultText = calculator.MensajeIncomodidadGlobal();
            CalculatorResultLevel = (ResultLevel)calculator.NivelIncomodidadGlobal;

            return result;
        }

        public string GetHtmlResult(string description, string htmlTemplate)
        {
            var calculator = new BienestarTermico(EnumTipoCalculador.IncomodidadTermicaGlobal);
            // The boolean result is discarded here; the HTML is built from whatever state the
            // calculator reached.
            calculator.SetIncomodidadGlobal(
                PhysicalActivityTask.TasaMetabolica,
                PhysicalActivityTask.PotenciaMecanicaEfectivaWM2,
                PhysicalActivityTask.PotenciaMecanicaEfectivaMet,
                TermicIsolationTask.AislamientoTermicoAsiento,
                TermicIsolationTask.GetSelectedClothesIsolation(),
                EnviromentalVariablesTask.TemperaturaDelAire,
                EnviromentalVariablesTask.TemperaturaMediaRadiante,
                EnviromentalVariablesTask.VelocidadRelativaDelAire,
                EnviromentalVariablesTask.HumedadRelativaDelAire,
                EnviromentalVariablesTask.PresionParcialDeVaporDeAgua,
                EnviromentalVariablesTask.TemperaturaHumeda,
                EnviromentalVariablesTask.TemperaturaDelGlobo);

            return calculator.GetResultadoGlobalHTML(htmlTemplate, TermicIsolationTask.GetSelectedClothesIsolation(), description);
        }
    }
}
