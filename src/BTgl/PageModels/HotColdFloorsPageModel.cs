/*
 * Drives the hot/cold floors input page. Init builds a new task and a new calculator and links
 * them, and the page binds to Task for the user's input. The calculate command validates the task
 * and, if it passes, pushes the result page with the calculator as its init data. Cancel pops this
 * page. Both navigation paths assume the application's main page is the common MasterDetailPage.
 */
using Welronia.Apps.BTgl.Models;
using Welronia.Apps.Common.Pages;
using FreshMvvm;
using Plugin.Contacts.Abstractions;
using Xamarin.Forms;
using MasterDetailPage = Welronia.Apps.Common.Pages.MasterDetailPage;

namespace Welronia.Apps.BTgl.PageModels
{
    public class HotColdFloorsPageModel : FreshBasePageModel
    {
        HotColdFloorsCalculator _calculator;
        HotColdFloorsTask _task;

		 Command _calculateCommand;
         Command _cancelCommand;

        public override void Init(object initData)
        {
            base.Init(initData);
            // Task is created first because the calculator is given this same instance, so the
            // values entered through Task are the ones the calculator later works on.
            Task = new HotColdFloorsTask();
            Calculator = new HotColdFloorsCalculator();
            Calculator.Init();
            Calculator.HotColdFloorsTask = Task;
		}

		public HotColdFloorsCalculator Calculator
		{
			get { return _calculator; }
			private set
			{
				// Assigning the same instance again returns early and raises no change
				// notifications.
				if (_calculator == value)
					return;

				_calculator = value;
                RaisePropertyChanged("CalculateCommand");
                RaisePropertyChanged("Calculator");
			}
		}
        
        public HotColdFloorsTask Task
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
            // When validation fails, nothing is pushed and the user stays on the input page.
            if (Task.Validate())
            {
                var masterDetailPage = Application.Current.MainPage as MasterDetailPage;
                masterDetailPage.PushPage(typeof(HotColdFloorsResultPageModel), Calculator);
            }
		}

        void ExecuteCancelCommand()
        {
            var masterDetailPage = Application.Current.MainPage as MasterDetailPage;
            masterDetailPage.PopPage();
        }
    }
}
