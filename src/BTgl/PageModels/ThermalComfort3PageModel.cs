/*
 * Third step of the thermal-comfort input, covering the environmental-variables task. Init takes
 * the calculator passed on by the previous step, reuses its EnviromentalVariablesTask or creates
 * one, and attaches it to the calculator. Calculate validates that task and pushes the result page
 * with the calculator; Back pops this page.
 */
using Welronia.BusinessRules.BTgl;
using FreshMvvm;
using Welronia.Apps.Common.Pages;
using Welronia.Apps.BTgl.Models;
using Xamarin.Forms;
using MasterDetailPage = Welronia.Apps.Common.Pages.MasterDetailPage;

namespace Welronia.Apps.BTgl.PageModels
{
    public class ThermalComfort3PageModel : FreshBasePageModel
    {
        private ThermalComfortCalculator _calculator;
        private EnviromentalVariablesTask _task;
        private Command _calculateCommand;
        private Command _backCommand;

        public override void Init(object initData)
        {
            base.Init(initData);
            Calculator = (ThermalComfortCalculator)initData;
            // Reusing the existing task keeps values already entered when this step is shown again
            // for the same calculator.
            if (Calculator.EnviromentalVariablesTask != null)
            {
                Task = Calculator.EnviromentalVariablesTask;
            }
            if (Task == null)
            {
                Task = new EnviromentalVariablesTask();
            }
            // The result page receives only the calculator, so the task must be attached here for
            // these values to reach Calculate.
            Calculator.EnviromentalVariablesTask = Task;
        }

        public ThermalComfortCalculator Calculator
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

        public EnviromentalVariablesTask Task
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
        public Command BackCommand
        {
            get { return _backCommand ?? (_backCommand = new Command(() => ExecuteBackCommand(), () => CurrentPage.IsBusy == false)); }
        }

        private void ExecuteCalculateCommand()
        {
            // Only this step's task is validated here; the previous step validated its own task
            // before pushing this page.
            if (Task.Validate())
            {
                (Application.Current.MainPage as MasterDetailPage).PushPage(typeof(ThermalComfortResultPageModel), Calculator);
            }
        }
        private void ExecuteBackCommand()
        {
            (Application.Current.MainPage as MasterDetailPage).PopPage(false, true);
        }
    }
}
