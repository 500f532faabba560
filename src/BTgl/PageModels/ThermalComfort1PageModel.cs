/*
 * Drives the first thermal comfort input page. Init creates a ThermalComfortCalculator, links it
 * to a PhysicalActivityTask and preselects the first metabolic activity name. The page changes
 * TasaMetabolicaText directly or through TasaMetabolicaChangedCommand. NextCommand copies that
 * text into the task, validates it and pushes ThermalComfort2PageModel with the calculator as init
 * data, while CancelCommand pops the page. All three commands can run only while CurrentPage is
 * not busy.
 */
using System;
using System.Linq;
using FreshMvvm;
using Welronia.Apps.BTgl.Models;
using Welronia.BusinessRules.BTgl;
using Welronia.Apps.Common.Pages;
using Xamarin.Forms;
using MasterDetailPage = Welronia.Apps.Common.Pages.MasterDetailPage;

namespace Welronia.Apps.BTgl.PageModels
{
	public class ThermalComfort1PageModel : FreshBasePageModel
	{
		private ThermalComfortCalculator _calculator;
		private PhysicalActivityTask _task;
		private string _tasaMetabolicaText;

		public override void Init(object initData)
		{
			base.Init(initData);

			Calculator = new ThermalComfortCalculator();
			Calculator.Init();

			// Comprueba el contexto y restaura el calculador
			if (Calculator.PhysicalActivityTask != null)
			{
				this.Task = Calculator.PhysicalActivityTask;
			}

			if (this.Task == null)
			{
				this.Task = new PhysicalActivityTask();
			}

			Calculator.PhysicalActivityTask = this.Task;

			// Takes the first activity's name, or null when the activity list is empty.
			this.TasaMetabolicaText = TasaMetabolicaActividad.GetTasaMetabolicaActividades().Select(t => t.Nombre).FirstOrDefault();
		}

		public ThermalComfortCalculator Calculator
		{
			get
			{
				return _calculator;
			}
			private set
			{
				if (_calculator == value)
				{
					return;
				}

				_calculator = value;
				RaisePropertyChanged("NextCommand");
				RaisePropertyChanged("Calculator");
			}
		}

		public PhysicalActivityTask Task
		{
			get
			{
				return _task;
			}
			set
			{
				if (_task == value)
				{
					return;
				}

				_task = value;
				RaisePropertyChanged("NextCommand");
				RaisePropertyChanged("Task");
			}
		}

		public string TasaMetabolicaText
		{
			get
			{
				return _tasaMetabolicaText;
			}
			set
			{
				if (String.Equals(_tasaMetabolicaText, value, StringComparison.Ordinal))
				{
					return;
				}

				_tasaMetabolicaText = value;
				RaisePropertyChanged("NextCommand");
				RaisePropertyChanged("TasaMetabolicaText");
			}
		}

		public System.Collections.Generic.List<TasaMetabolicaActividad> TasaMetabolicaActividades {
			get { return TasaMetabolicaActividad.GetTasaMetabolicaActividades(); }
		}

		#region Commands

		private Command _nextCommand;

		/// <summary>
		/// Created on first access and cached, so every binding gets the same Command.
		/// </summary>
		public Command NextCommand
		{
			get
			{
				return _nextCommand ??
					   (_nextCommand = new Command(ExecuteNextCommand, () => !CurrentPage.IsBusy));
			}
		}

		private Command _cancelCommand;

		public Command CancelCommand
		{
			get
			{
				return _cancelCommand ??
					   (_cancelCommand = new Command(ExecuteCancelCommand, () => !CurrentPage.IsBusy));
			}
		}

		private void ExecuteNextCommand()
		{
			// The selected text is copied only now, so the task sees it just before validation; if
			// the task is invalid, the user stays on this page.
			this.Task.TasaMetabolicaText = this.TasaMetabolicaText;

			// The push needs MainPage to be the shared MasterDetailPage, and the calculator passed
			// on already carries this task.
			if (this.Task.Validate())
			{
				// Transfiere al siguiente modelo de página
				(Application.Current.MainPage as MasterDetailPage).PushPage(typeof(ThermalComfort2PageModel), this.Calculator);
			}
		}

		private void ExecuteCancelCommand()
		{
			(Application.Current.MainPage as MasterDetailPage).PopPage(false, true);
		}

		public Command TasaMetabolicaChangedCommand
		{
			get
			{
				return _tasaMetabolicaChangedCommand ??
					   (_tasaMetabolicaChangedCommand = new Command<String>(ExecuteTasaMetabolicaChangedCommand, (param) => !CurrentPage.IsBusy));
			}
		}

		private void ExecuteTasaMetabolicaChangedCommand(string text)
		{
			TasaMetabolicaText = text;
		}

		#endregion

		private Command _tasaMetabolicaChangedCommand;
	}
}
