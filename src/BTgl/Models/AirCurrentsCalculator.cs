/*
 * Evaluates local discomfort caused by air currents. Calculate passes the four air inputs of
 * AirCurrentsTask to a BienestarTermico engine and copies its draught rate, short message and
 * level into the public result members. GetHtmlResult builds a second engine from the same task to
 * render an HTML report, so the report reflects whatever the task holds when it is called.
 * AirCurrentsTask must be assigned before either method runs.
 */
using System.Collections.ObjectModel;
using Welronia.BusinessRules.BTgl;
using Welronia.Apps.Common.Helpers;

namespace Welronia.Apps.BTgl.Models
{
	public class AirCurrentsCalculator : ICalculator
	{
		public AirCurrentsCalculator()
		{
			this.Tasks = new ObservableCollection<ITask>();
		}

		public ObservableCollection<ITask> Tasks { get; private set; }

		public Result Result { get; private set; }

		public AirCurrentsTask AirCurrentsTask { get; set; }

		private string _dr;
		private string _calculatorResultText;
		public ResultLevel CalculatorResultLevel;

		public string Dr
		{
			get { return _dr; }
			set { _dr = value; }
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
		/// Always returns true, because success is never changed.
		/// </summary>
		public bool Calculate()
		{
			// Comprueba los resultados
			bool success = true;

			BienestarTermico ber = new BienestarTermico(EnumTipoCalculador.IncomodidadLocalTasaCorrienteAire);
			ber.SetTasaCorrienteAire(this.AirCurrentsTask.TemperaturaLocalDelAire, this.AirCurrentsTask.VelocidadMediaDelAire, this.AirCurrentsTask.IntensidadDeLaTurbulenciaLocal, this.AirCurrentsTask.DesviacionDeLaVelocidad);

			// Keeps one decimal and swaps a dot for a comma, so 12.345 becomes "12.3" and then
			// "12,3".
			this.Dr = ber.TasaCorrienteAire.ToString("0.0").Replace(".", ",");
			this.AirCurrentsTask.IntensidadDeLaTurbulenciaLocal = ber.IntensidadTurbulenciaLocal;	// Toma la intensidad de la turbulencia ya redondeada por la propia librería.
			this.CalculatorResultText = ber.MensajeCortoTasaCorrienteAire;
			// The cast converts by numeric value, so ResultLevel must keep the same numbering as
			// the engine's level.
			this.CalculatorResultLevel = (ResultLevel)ber.NivelTasaCorrienteAire;

			return success;
		}

		public string GetHtmlResult(string description, string htmlTemplate)
		{
			BienestarTermico ber = new BienestarTermico(EnumTipoCalculador.IncomodidadLocalTasaCorrienteAire);
			ber.SetTasaCorrienteAire(this.AirCurrentsTask.TemperaturaLocalDelAire, this.AirCurrentsTask.VelocidadMediaDelAire, this.AirCurrentsTask.IntensidadDeLaTurbulenciaLocal, this.AirCurrentsTask.DesviacionDeLaVelocidad);
			return ber.GetResultadoLocalHTML(htmlTemplate, description);
		}
	}
}
