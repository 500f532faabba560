/*
 * Shows the thermal-comfort result. Init takes the calculator carried through the input steps,
 * with their tasks attached, and runs Calculate; ResultLevel reads the level from it. Send mail
 * pushes the send-results page with the same calculator, and New unwinds the pages pushed for this
 * calculation.
 */
using Welronia.Apps.BTgl.Models;
using FreshMvvm;
using Xamarin.Forms;
using Welronia.Apps.Common.Helpers;
using Welronia.Apps.Common.Pages;
using MasterDetailPage = Welronia.Apps.Common.Pages.MasterDetailPage;

namespace Welronia.Apps.BTgl.PageModels
{
    public class ThermalComfortResultPageModel : FreshBasePageModel
    {
        private ThermalComfortCalculator _calculator;
        private Command _sendMailCommand;
        private Command _newCommand;

        public override void Init(object initData)
        {
            base.Init(initData);

            Calculator = (ThermalComfortCalculator)initData;
            // Calculate runs once per visit, after the calculator is stored. ResultLevel keeps no
            // copy and reads the calculator each time, so it reflects this call.
            Calculator.Calculate();
        }

        public ThermalComfortCalculator Calculator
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
            // Four pops remove this result page, then the ThermalComfort3 and ThermalComfort2
            // pages, then one more page beneath those.
            MasterDetailPage masterDetailPage = Application.Current.MainPage as MasterDetailPage;
            masterDetailPage.PopPage(false, false);
            masterDetailPage.PopPage(false, false);
            masterDetailPage.PopPage(false, false);
            masterDetailPage.PopPage(false, false);
        }
    }
}
