/*
 * Displays the result for the vertical difference calculator given by the input page. Init casts
 * the init data, runs Calculate on it, and exposes its result level through ResultLevel. The user
 * can then push the mail page with the same calculator, or go back two pages to start a new
 * calculation.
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
	public class VerticalDifferenceResultPageModel : FreshBasePageModel
	{
		VerticalDifferenceCalculator _calculator;
        Command _sendMailCommand;
        Command _newCommand;

        public override void Init(object initData)
		{
			base.Init(initData);
			// The cast throws when the init data is not a VerticalDifferenceCalculator.
			Calculator = (VerticalDifferenceCalculator) initData;
			Calculator.Calculate();
		}

        public VerticalDifferenceCalculator Calculator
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
        /// Nothing is stored here and the value comes from the calculator, which is why the
        /// Calculator setter also raises a change for ResultLevel.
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
            // Two pops in a row drop this result page and then the input page below it.
            masterDetailPage.PopPage(animate: false);
            masterDetailPage.PopPage(animate: false);
        }
    }
}
