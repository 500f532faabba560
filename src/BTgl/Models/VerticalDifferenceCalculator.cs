/*
 * Evaluates local discomfort from the vertical difference in air temperature. Calculate feeds the
 * single DiferenciaVertical value of VerticalDifferenceTask into a BienestarTermico engine and
 * copies its PD value, short message and level into the display members. GetHtmlResult builds a
 * separate engine from the same value to produce the HTML report, so it does not depend on
 * Calculate having run. VerticalDifferenceTask must be assigned before either call.
 */
using System.Collections.ObjectModel;
using Welronia.BusinessRules.BTgl;
using Welronia.Apps.Common.Helpers;

namespace Welronia.Apps.BTgl.Models
{
    public class VerticalDifferenceCalculator : ICalculator
    {
        public VerticalDifferenceCalculator()
        {
            this.Tasks = new ObservableCollection<ITask>();
        }

        public ObservableCollection<ITask> Tasks { get; private set; }

        public Result Result { get; private set; }

        public VerticalDifferenceTask VerticalDifferenceTask { get; set; }

        private string _pd;
        private string _calculatorResultText;
        public ResultLevel CalculatorResultLevel;

        public string Pd
        {
            get { return _pd; }
            set { _pd = value; }
        }

        public string CalculatorResultText
        {
            get { return _calculatorResultText; }
            set { _calculatorResultText = value; }
        }

        public void Init()
        {
            this.Tasks.Clear();
            this.Result = null;
        }

        public void ResetMessages()
        {
            foreach (ITask task in this.Tasks)
            {
                task.Message = string.Empty;
            }
        }

        /// <summary>
        /// Returns true on every path, because success is never changed.
        /// </summary>
        public bool Calculate()
        {
            // Comprueba los resultados
            bool success = true;

            BienestarTermico ber = new BienestarTermico(EnumTipoCalculador.IncomodidadLocalDiferenciaTemperaturaVerticalAire);
            ber.SetDiferenciaTemperaturaVerticalAire(this.VerticalDifferenceTask.DiferenciaVertical);

            // The "0.0" format keeps one decimal and the dot is replaced by a comma, so 2.96 gives
            // "3.0" and then "3,0".
            this.Pd = ber.PDTemperaturaVerticalAire.ToString("0.0").Replace(".", ",");
            this.CalculatorResultText = ber.MensajeCortoDiferenciaVerticalTemperatura;
            // The cast goes by numeric value, so ResultLevel must keep the engine's level
            // numbering.
            this.CalculatorResultLevel = (ResultLevel)ber.NivelDiferenciaVerticalTemperatura;

            return success;
        }

        public string GetHtmlResult(string description, string htmlTemplate)
        {
            BienestarTermico ber = new BienestarTermico(EnumTipoCalculador.IncomodidadLocalDiferenciaTemperaturaVerticalAire);
            ber.SetDiferenciaTemperaturaVerticalAire(this.VerticalDifferenceTask.DiferenciaVertical);
            return ber.GetResultadoLocalHTML(htmlTemplate, description);
        }
    }
}
