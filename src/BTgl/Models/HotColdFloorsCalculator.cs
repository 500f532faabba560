/*
 * Evaluates local discomfort from a warm or cold floor. Calculate passes the floor temperature of
 * HotColdFloorsTask to a BienestarTermico engine and copies its PD value, short message and level
 * into Pd, CalculatorResultText and CalculatorResultLevel. GetHtmlResult rebuilds an engine from
 * the same temperature to render the HTML report. Both methods need HotColdFloorsTask set first.
 */
using System.Collections.ObjectModel;
using Welronia.Apps.Common.Helpers;
using Welronia.BusinessRules.BTgl;

namespace Welronia.Apps.BTgl.Models
{
	public class HotColdFloorsCalculator : ICalculator
	{
		public HotColdFloorsCalculator()
		{
			this.Tasks = new ObservableCollection<ITask>();
		}

		public ObservableCollection<ITask> Tasks { get; private set; }

		public Result Result { get; private set; }

		public HotColdFloorsTask HotColdFloorsTask { get; set; }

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
		/// Always returns true, since success is never reassigned.
		/// </summary>
		public bool Calculate()
		{
			// Comprueba los resultados
			bool success = true;

			BienestarTermico ber = new BienestarTermico(EnumTipoCalculador.IncomodidadLocalSueloCalienteFrio);
			ber.SetSueloCalienteFrio(this.HotColdFloorsTask.TemperaturaDelSuelo);

			// Formats to one decimal with a comma instead of a dot, so 7.84 gives "7.8" and then
			// "7,8".
			this.Pd = ber.PDSueloCalienteFrio.ToString("0.0").Replace(".", ",");
			this.CalculatorResultText = ber.MensajeCortoTemperaturaSuelo;
			// The cast goes by numeric value, so ResultLevel has to match the engine's numbering.
			this.CalculatorResultLevel = (ResultLevel)ber.NivelTemperaturaSuelo;

			return success;
		}

		public string GetHtmlResult(string description, string htmlTemplate)
		{
			BienestarTermico ber = new BienestarTermico(EnumTipoCalculador.IncomodidadLocalSueloCalienteFrio);
			ber.SetSueloCalienteFrio(this.HotColdFloorsTask.TemperaturaDelSuelo);
			return ber.GetResultadoLocalHTML(htmlTemplate, description);
		}
	}
}
