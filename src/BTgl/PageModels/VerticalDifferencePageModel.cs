/*
 * Drives the vertical difference input page. Init makes a new task and calculator and links them,
 * and the page binds to Task to gather input. The calculate command validates the task and only
 * then pushes the result page, passing the calculator as init data. Cancel pops this page. Both
 * commands assume the application's main page is the common MasterDetailPage.
 */
using Welronia.Apps.BTgl.Models;
using Welronia.Apps.Common.Pages;
using FreshMvvm;
using Plugin.Contacts.Abstractions;
using Xamarin.Forms;
using MasterDetailPage = Welronia.Apps.Common.Pages.MasterDetailPage;

namespace Welronia.Apps.BTgl.PageModels
{
    public class VerticalDifferencePageModel : FreshBasePageModel
    {
        VerticalDifferenceCalculator _calculator;
        VerticalDifferenceTask _task;

		 Command _calculateCommand;
         Command _cancelCommand;

        public override void Init(object initData)
        {
            base.Init(initData);
            // Task is assigned before the calculator is created because the calculator receives
            // this same instance, so the input bound through Task is the data it works on.
            Task = new VerticalDifferenceTask();
            Calculator = new VerticalDifferenceCalculator();
            Calculator.Init();
            Calculator.VerticalDifferenceTask = Task;
		}

		public VerticalDifferenceCalculator Calculator
		{
			get { return _calculator; }
			private set
			{
				// Reassigning the current instance exits early and sends no notifications.
				if (_calculator == value)
					return;

				_calculator = value;
                RaisePropertyChanged("CalculateCommand");
                RaisePropertyChanged("Calculator");
			}
		}
        
        public VerticalDifferenceTask Task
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
            // A failed validation leaves the user on this page, and no result page is pushed.
            if (Task.Validate())
            {
                var masterDetailPage = Application.Current.MainPage as MasterDetailPage;
                masterDetailPage.PushPage(typeof(VerticalDifferenceResultPageModel), Calculator);
            }
		}

        void ExecuteCancelCommand()
        {
            var masterDetailPage = Application.Current.MainPage as MasterDetailPage;
            masterDetailPage.PopPage();
        }
    }
}
