/*
 * Evaluates radiant temperature asymmetry for one of four surfaces. Calculate hands all four
 * asymmetry values of TemperatureAsymmetryTask to a BienestarTermico engine. It then uses the
 * task's selection flags to copy one surface's PD, message and level into the display members,
 * along with a label and an icon file name. GetHtmlResult renders the HTML report from a fresh
 * engine fed with the same four values, whichever surface is selected. TemperatureAsymmetryTask
 * must be set before either call.
 */
using System.Collections.ObjectModel;
using Welronia.BusinessRules.BTgl;
using Welronia.Apps.Common.Helpers;

namespace Welronia.Apps.BTgl.Models
{
	public class TemperatureAsymmetryCalculator : ICalculator
	{
		public TemperatureAsymmetryCalculator()
		{
			this.Tasks = new ObservableCollection<ITask>();
		}

		public ObservableCollection<ITask> Tasks { get; private set; }

		public Result Result { get; private set; }

		public TemperatureAsymmetryTask TemperatureAsymmetryTask { get; set; }

		private string _pd;
		private string _calculatorResultText;
		public ResultLevel CalculatorResultLevel;
		/// <summary>
		/// Holds the label of the surface whose result Calculate copied last; it is set together
		/// with ImageGraphic.
		/// </summary>
		private string _calculatorTypeText;
		private string _imageGraphic;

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

		public string CalculatorTypeText
		{
			get { return _calculatorTypeText; }
			set { _calculatorTypeText = value; }
		}

		public string ImageGraphic
		{
			get { return _imageGraphic; }
			set { _imageGraphic = value; }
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
		/// The flags are checked in a fixed order: warm ceiling, cold ceiling, warm wall, cold
		/// wall, and the first true flag wins. For example, with warm ceiling and cold wall both
		/// selected, only the warm ceiling result is shown. If no flag is set, the display members
		/// keep their earlier values. The method returns true on every path.
		/// </summary>
		public bool Calculate()
		{
			// Comprueba los resultados
			bool success = true;

			BienestarTermico ber = new BienestarTermico(EnumTipoCalculador.IncomodidadLocalAsimetriaRadianteTemperatura);
			ber.SetAsimetriaRadiante(this.TemperatureAsymmetryTask.AsimetriaTechoCaliente, this.TemperatureAsymmetryTask.AsimetriaTechoFrio, this.TemperatureAsymmetryTask.AsimetriaParedCaliente, this.TemperatureAsymmetryTask.AsimetriaParedFria);

			// Comprueba la tarea actual
			if (this.TemperatureAsymmetryTask.AsimetriaTechoCalienteSeleccionado)
			{
				// Uses the same one-decimal comma format as the other branches, so 4.06 becomes
				// "4.1" and then "4,1".
				this.Pd = ber.PDAsimetriaRadianteTechoCaliente.ToString("0.0").Replace(".", ",");
				this.CalculatorResultText = ber.MensajeCortoAsimetriaRadianteTechoCaliente;
				// The cast converts by numeric value, so ResultLevel must follow the engine's
				// level numbering.
				this.CalculatorResultLevel = (ResultLevel)ber.NivelAsimetriaRadianteTechoCaliente;
				this.CalculatorTypeText = "Techo caliente";
				this.ImageGraphic = "ic_techo_caliente.png";

				return success;
			}

			if (this.TemperatureAsymmetryTask.AsimetriaTechoFrioSeleccionado)
			{
				this.Pd = ber.PDAsimetriaRadianteTechoFrio.ToString("0.0").Replace(".", ",");
				this.CalculatorResultText = ber.MensajeCortoAsimetriaRadianteTechoFrio;
				this.CalculatorResultLevel = (ResultLevel)ber.NivelAsimetriaRadianteTechoFrio;
				this.CalculatorTypeText = "Techo frío";
				this.ImageGraphic = "ic_techo_frio.png";

				return success;
			}

			if (this.TemperatureAsymmetryTask.AsimetriaParedCalienteSeleccionado)
			{
				this.Pd = ber.PDAsimetriaRadianteParedCaliente.ToString("0.0").Replace(".", ",");
				this.CalculatorResultText = ber.MensajeCortoAsimetriaRadianteParedCaliente;
				this.CalculatorResultLevel = (ResultLevel)ber.NivelAsimetriaRadianteParedCaliente;
				this.CalculatorTypeText = "Pared caliente";
				this.ImageGraphic = "ic_pared_caliente.png";

				return success;
			}

			if (this.TemperatureAsymmetryTask.AsimetriaParedFriaSeleccionado)
			{
				// This last branch needs no early return, because the method reaches the same
				// return right after it.
				this.Pd = ber.PDAsimetriaRadianteParedFria.ToString("0.0").Replace(".", ",");
				this.CalculatorResultText = ber.MensajeCortoAsimetriaRadianteParedFria;
				this.CalculatorResultLevel = (ResultLevel)ber.NivelAsimetriaRadianteParedFria;
				this.CalculatorTypeText = "Pared fría";
				this.ImageGraphic = "ic_pared_fria.png";
			}

			return success;
		}

		public string GetHtmlResult(string description, string htmlTemplate)
		{
			BienestarTermico ber = new BienestarTermico(EnumTipoCalculador.IncomodidadLocalAsimetriaRadianteTemperatura);
			ber.SetAsimetriaRadiante(this.TemperatureAsymmetryTask.AsimetriaTechoCaliente, this.TemperatureAsymmetryTask.AsimetriaTechoFrio, this.TemperatureAsymmetryTask.AsimetriaParedCaliente, this.TemperatureAsymmetryTask.AsimetriaParedFria);
			return ber.GetResultadoLocalHTML(htmlTemplate, description);
		}
	}
}
