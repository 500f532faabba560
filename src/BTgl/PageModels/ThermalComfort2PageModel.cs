/*
 * Second step of the thermal-comfort input. Init takes the shared calculator from the previous
 * page, reuses its insulation task or creates one, and links it back so later pages and the result
 * see the same object. The seat type chosen on the page is kept in TipoDeAsientoText and copied
 * into the task only when Next is pressed. After validation, the calculator is pushed to the third
 * step. Back pops this page.
 */
using System.Collections.Generic;
using System.Linq;
using Welronia.BusinessRules.BTgl;
using FreshMvvm;
using Welronia.Apps.Common.Pages;
using Welronia.Apps.BTgl.Models;
using Xamarin.Forms;
using MasterDetailPage = Welronia.Apps.Common.Pages.MasterDetailPage;

namespace Welronia.Apps.BTgl.PageModels
{
    public class ThermalComfort2PageModel : FreshBasePageModel
    {
        private ThermalComfortCalculator _calculator;
        private TermicIsolationTask _task;
        private string _tipoDeAsientoText;
        private Command _backCommand;
        private Command _nextCommand;

        public override void Init(object initData)
        {
            base.Init(initData);

            Calculator = (ThermalComfortCalculator)initData;
            // Reusing the calculator's existing task keeps earlier entries when the user comes
            // back to this step for the same calculator.
            if (Calculator.TermicIsolationTask != null)
            {
                Task = Calculator.TermicIsolationTask;
            }
            if (Task == null)
            {
                Task = new TermicIsolationTask();
            }
            // Assigned back in every case, so a newly created task becomes the calculator's and
            // the result sees it.
            Calculator.TermicIsolationTask = Task;

            // Keeps the seat chosen earlier in the task; a new task starts with the first seat type.
            TipoDeAsientoText = Task.TipoAsientoText ?? AislamientoTermicoAsiento.GetAislamientoTermicoAsiento().Select(t => t.Nombre).FirstOrDefault();
        }

        public ThermalComfortCalculator Calculator
        {
            get { return _calculator; }
            private set
            {
                if (_calculator == value) return;
                _calculator = value;
                RaisePropertyChanged("NextCommand");
                RaisePropertyChanged("Calculator");
            }
        }

        public TermicIsolationTask Task
        {
            get { return _task; }
            private set
            {
                if (_task == value) return;
                _task = value;
                RaisePropertyChanged("NextCommand");
                RaisePropertyChanged("Task");
            }
        }

        public List<AislamientoTermicoAsiento> TiposDeAsientos
        {
            // The list comes from AislamientoTermicoAsiento on every read; the default seat set in
            // Init is the first Nombre from the same source.
            get { return AislamientoTermicoAsiento.GetAislamientoTermicoAsiento(); }
        }

        public string TipoDeAsientoText
        {
            get { return _tipoDeAsientoText; }
            set
            {
                if (string.Equals(_tipoDeAsientoText, value)) return;
                _tipoDeAsientoText = value;
                RaisePropertyChanged("NextCommand");
                RaisePropertyChanged("TipoDeAsientoText");
            }
        }

        public Command BackCommand
        {
            get { return _backCommand ?? (_backCommand = new Command(() => ExecuteBackCommand(), () => CurrentPage.IsBusy == false)); }
        }
        public Command NextCommand
        {
            get { return _nextCommand ?? (_nextCommand = new Command(() => ExecuteNextCommand(), () => CurrentPage.IsBusy == false)); }
        }

        private void ExecuteBackCommand()
        {
            (Application.Current.MainPage as MasterDetailPage).PopPage(false, true);
        }
        private void ExecuteNextCommand()
        {
            // The seat choice is held on this page model, not on the task, so it is copied in
            // before Validate checks the task. Without this step, the task would keep its earlier
            // seat text.
            Task.TipoAsientoText = TipoDeAsientoText;

            // If validation fails, the user stays on this page and the third step is not pushed.
            if (Task.Validate())
            {
                (Application.Current.MainPage as MasterDetailPage).PushPage(typeof(ThermalComfort3PageModel), Calculator);
            }
        }
    }
}
