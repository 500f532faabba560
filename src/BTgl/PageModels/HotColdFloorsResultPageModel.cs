/*
 * Shows the outcome for the calculator handed over by the hot/cold floors input page. Init casts
 * the init data, runs Calculate on it and exposes its result level for binding. From here the user
 * can push the mail page with the same calculator, or go back to start a new calculation.
 */
using Welronia.Apps.Common.Helpers;
using FreshMvvm;
using Welronia.Apps.BTgl.Models;
using Welronia.Apps.Common.Pages;
using Plugin.Contacts.Abstractions;
using Xamarin.Forms;
using MasterDetailPage = Welronia.Apps.Common.Pages.MasterDetailPage;

namespace Welronia.Apps.BTgl.PageModels
{
	public class HotColdFloorsResultPageModel : FreshBasePageModel
	{
		HotColdFloorsCalculator _calculator;
        Command _sendMailCommand;
        Command _newCommand;

        public override void Init(object initData)
		{
			base.Init(initData);
			// The cast throws if the page is opened with anything other than a
			// HotColdFloorsCalculator.
			Calculator = (HotColdFloorsCalculator) initData;
			Calculator.Calculate();
		}

        public HotColdFloorsCalculator Calculator
        {
            get { return _calculator; }
            private set
            {
                if (_calculator == value)
                    return;

                _calculator = value;
                RaisePropertyChanged("ResultLevel");
                RaisePropertyChanged("SendMailCommand");
                RaisePropertyChanged("Calculator");
            }
        }
        
        /// <summary>
        /// This value is read straight from the calculator and has no field of its own, which is
        /// why the Calculator setter also raises a change for this name.
        /// </summary>
        public ResultLevel ResultLevel
		{
            get { return Calculator.CalculatorResultLevel; }
		}

        public Command SendMailCommand
        {
            get
            {
                return _sendMailCommand ?? (_sendMailCommand = new Command(() => ExecuteSendMailCommand(), () => !CurrentPage.IsBusy));
            }
        }

        public Command NewCommand
        {
            get
            {
                return _newCommand ?? (_newCommand = new Command(() => ExecuteNewCommand(), () => !CurrentPage.IsBusy));
            }
        }
        void ExecuteSendMailCommand()
        {
            var masterDetailPage = Application.Current.MainPage as MasterDetailPage;
            masterDetailPage.PushPage(typeof(SendResultsPageModel), Calculator);
		}

        void ExecuteNewCommand()
        {
            var masterDetailPage = Application.Current.MainPage as MasterDetailPage;
            // Two pops remove this result page and the input page beneath it.
            masterDetailPage.PopPage(animate: false);
            masterDetailPage.PopPage(animate: false);
        }
    }
}
