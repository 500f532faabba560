/*
 * Drives the temperature asymmetry input page. Init creates a task and a calculator and links
 * them, and the page binds to Task for the values the user enters. The calculate command runs the
 * task's validation and, on success, pushes the result page with the calculator as its init data.
 * Cancel pops this page. Navigation expects the application's main page to be the common
 * MasterDetailPage.
 */
using Welronia.Apps.BTgl.Models;
using Welronia.Apps.Common.Pages;
using FreshMvvm;
using Plugin.Contacts.Abstractions;
using Xamarin.Forms;
using MasterDetailPage = Welronia.Apps.Common.Pages.MasterDetailPage;

namespace Welronia.Apps.BTgl.PageModels
{
    public class TemperatureAsymmetryPageModel : FreshBasePageModel
    {
        TemperatureAsymmetryCalculator _calculator;
        TemperatureAsymmetryTask _task;

		 Command _calculateCommand;
         Command _cancelCommand;

        public override void Init(object initData)
        {
            base.Init(initData);
            // The task exists before the calculator so the calculator can be handed this same
            // instance, which means edits made through Task are what it later calculates from.
            Task = new TemperatureAsymmetryTask();
            Calculator = new TemperatureAsymmetryCalculator();
            Calculator.Init();
            Calculator.TemperatureAsymmetryTask = Task;
		}

		public TemperatureAsymmetryCalculator Calculator
		{
			get { return _calculator; }
			private set
			{
				// Setting the instance already held returns early, so bindings see no change.
				if (_calculator == value)
					return;

				_calculator = value;
                RaisePropertyChanged("CalculateCommand");
                RaisePropertyChanged("Calculator");
			}
		}
        
        public TemperatureAsymmetryTask Task
        {
            get { return _task; }
            private set
            {
                if (_task == value)
                    return;

                _task = value;
                RaisePropertyChanged("CalculateCommand");
                RaisePropertyChanged("Task");
            }
        }

        public Command CalculateCommand
		{
			get
			{
                return _calculateCommand ?? (_calculateCommand = new Command(() => ExecuteCalculateCommand(), () => !CurrentPage.IsBusy));
            }
		}

        public Command CancelCommand
        {
            get
            {
                return _cancelCommand ?? (_cancelCommand = new Command(() => ExecuteCancelCommand(), () => !CurrentPage.IsBusy));
            }
        }

        void ExecuteCalculateCommand()
        {
            // If validation fails, no page is pushed and the input page stays in place.
            if (Task.Validate())
            {
                var masterDetailPage = Application.Current.MainPage as MasterDetailPage;
                masterDetailPage.PushPage(typeof(TemperatureAsymmetryResultPageModel), Calculator);
            }
		}

        void ExecuteCancelCommand()
        {
            var masterDetailPage = Application.Current.MainPage as MasterDetailPage;
            masterDetailPage.PopPage();
        }
    }
}
