/*
 * Drives the air-currents input screen. Init builds a fresh task and calculator and links them,
 * and the page binds its inputs to Task. The calculate command validates the task, then pushes the
 * result page with the calculator as its init data. Cancel pops this page. Both commands can run
 * only while the current page is not busy.
 */
using Welronia.BusinessRules.BTgl;
using FreshMvvm;
using Welronia.Apps.Common.Pages;
using Welronia.Apps.BTgl.Models;
using Xamarin.Forms;
using MasterDetailPage = Welronia.Apps.Common.Pages.MasterDetailPage;

namespace Welronia.Apps.BTgl.PageModels
{
    public class AirCurrentsPageModel : FreshBasePageModel
    {
        private AirCurrentsCalculator _calculator;
        private AirCurrentsTask _task;
        private Command _calculateCommand;
        private Command _cancelCommand;

        public override void Init(object initData)
        {
            base.Init(initData);
            
            // A new task and calculator are made on every Init, so entries never carry over from
            // an earlier visit to this page.
            Task = new AirCurrentsTask();
            Calculator = new AirCurrentsCalculator();
            Calculator.Init();
            // The result page receives only the calculator, so the task must be attached here for
            // the user's entries to reach the calculation.
            Calculator.AirCurrentsTask = Task;
        }

        public AirCurrentsCalculator Calculator
        {
            get { return _calculator; }
            private set
            {
                if (_calculator == value) return;
                _calculator = value;
                RaisePropertyChanged("CalculateCommand");
                RaisePropertyChanged("Calculator");
            }
        }

        public AirCurrentsTask Task
        {
            get { return _task; }
            private set
            {
                if (_task == value) return;
                _task = value;
                RaisePropertyChanged("CalculateCommand");
                RaisePropertyChanged("Task");
            }
        }

        public Command CalculateCommand
        {
            get { return _calculateCommand ?? (_calculateCommand = new Command(() => ExecuteCalculateCommand(), () => CurrentPage.IsBusy == false)); }
        }
        public Command CancelCommand
        {
            get { return _cancelCommand ?? (_cancelCommand = new Command(() => ExecuteCancelCommand(), () => CurrentPage.IsBusy == false)); }
        }

        private void ExecuteCalculateCommand()
        {
            // Navigation happens only when validation passes; if it fails, the user stays on this
            // page to correct the inputs.
            if (Task.Validate())
            {
                (Application.Current.MainPage as MasterDetailPage).PushPage(typeof(AirCurrentsResultPageModel), Calculator);
            }
        }
        private void ExecuteCancelCommand()
        {
            (Application.Current.MainPage as MasterDetailPage).PopPage(false, true);
        }
    }
}
