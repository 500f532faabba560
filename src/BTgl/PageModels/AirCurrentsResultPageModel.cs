/*
 * Shows the outcome of an air-currents calculation. Init takes the calculator handed over by the
 * input page and runs Calculate on it, and ResultLevel reads its result from that calculator. From
 * here the user can push the send-results page with the same calculator, or start over by going
 * back past the input page.
 */
using Welronia.Apps.BTgl.Models;
using FreshMvvm;
using Xamarin.Forms;
using Welronia.Apps.Common.Helpers;
using Welronia.Apps.Common.Pages;
using MasterDetailPage = Welronia.Apps.Common.Pages.MasterDetailPage;

namespace Welronia.Apps.BTgl.PageModels
{
    public class AirCurrentsResultPageModel : FreshBasePageModel
    {
        private AirCurrentsCalculator _calculator;
        private Command _sendMailCommand;
        private Command _newCommand;

        public override void Init(object initData)
        {
            base.Init(initData);

            Calculator = (AirCurrentsCalculator)initData;
            // Calculate runs once per visit, after the calculator is stored. ResultLevel keeps no
            // copy and reads the calculator each time, so it shows what this call produced.
            Calculator.Calculate();
        }

        public AirCurrentsCalculator Calculator
        {
            get { return _calculator; }
            private set
            {
                if (_calculator == value) return;
                _calculator = value;
                RaisePropertyChanged("ResultLevel");
                RaisePropertyChanged("SendMailCommand");
                RaisePropertyChanged("Calculator");
            }
        }

        public ResultLevel ResultLevel
        {
            get { return Calculator.CalculatorResultLevel; }
        }

        public Command SendMailCommand
        {
            get { return _sendMailCommand ?? (_sendMailCommand = new Command(() => ExecuteSendMailCommand(), () => CurrentPage.IsBusy == false)); }
        }
        public Command NewCommand
        {
            get { return _newCommand ?? (_newCommand = new Command(() => ExecuteNewCommand(), () => CurrentPage.IsBusy == false)); }
        }

        private void ExecuteSendMailCommand()
        {
            (Application.Current.MainPage as MasterDetailPage).PushPage(typeof(SendResultsPageModel), Calculator);
        }
        private void ExecuteNewCommand()
        {
            // Pops twice: first this result page, then the input page beneath it. A new
            // calculation then starts from a fresh Init of the input page, which builds a new task
            // and calculator.
            MasterDetailPage masterDetailPage = Application.Current.MainPage as MasterDetailPage;
            masterDetailPage.PopPage(false, false);
            masterDetailPage.PopPage(false, false);
        }
    }
}
