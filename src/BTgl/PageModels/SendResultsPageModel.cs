/*
 * Collects an address and a description for mailing a calculation result. Init takes the
 * ICalculator from the result page that pushed it and fills Email from the saved setting. The user
 * may pick a contact on a pushed search page. Sending asks MailHelper for an HTML template, has
 * the calculator build the body from it, and mails that body. Cancel pops back to the result page.
 */
using FreshMvvm;
using Welronia.Apps.Common.Pages;
using Welronia.Apps.BTgl.Helpers;
using Welronia.Apps.BTgl.Models;
using Plugin.Contacts.Abstractions;
using Xamarin.Forms;
using MasterDetailPage = Welronia.Apps.Common.Pages.MasterDetailPage;

namespace Welronia.Apps.BTgl.PageModels
{
    public class SendResultsPageModel : FreshBasePageModel
	{
		ICalculator _calculator;
        string _email;
        string _description;
        Command _selectContactCommand;
        Command _sendMailCommand;
        Command _cancelMailCommand;

        public override void Init(object initData)
		{
			base.Init(initData);
			// All three result pages pass their calculator here, so the cast relies on each of
			// them implementing ICalculator.
			Calculator = (ICalculator) initData;
            SetEmail(Settings.SavedEmail);
		}

        public ICalculator Calculator
        {
            get { return _calculator; }
            private set
            {
                if (_calculator == value)
                    return;

                _calculator = value;
                RaisePropertyChanged("SendMailCommand");
                RaisePropertyChanged("Calculator");
            }
        }
        
        public string Email
        {
            get { return _email; }
            set
            {
                // The ordinal comparison is case-sensitive: changing "A@x" to "a@x" counts as a
                // change and raises notifications, while setting identical text does nothing.
                if (string.Equals(_email, value, System.StringComparison.Ordinal))
                    return;

                _email = value;
                RaisePropertyChanged("SendMailCommand");
                RaisePropertyChanged("Email");
            }
        }
        
        public string Description
        {
            get { return _description; }
            set
            {
                if (string.Equals(_description, value, System.StringComparison.Ordinal))
                    return;

                _description = value;
                RaisePropertyChanged("SendMailCommand");
                RaisePropertyChanged("Description");
            }
        }
        public Command SelectContactCommand
		{
			get
			{
                return _selectContactCommand ?? (_selectContactCommand = new Command(() => ExecuteSelectContactCommand(), () => !CurrentPage.IsBusy));
            }
		}

        void ExecuteSelectContactCommand()
        {
            var masterDetailPage = Application.Current.MainPage as MasterDetailPage;
            // This page model itself is passed as the init data, so the contacts search page
            // receives this instance, whose public SetEmail updates the address.
            masterDetailPage.PushPage(typeof(SearchContactsPageModel), this);
		}

        public Command SendMailCommand
        {
            get
            {
                return _sendMailCommand ?? (_sendMailCommand = new Command(() => ExecuteSendMailCommand(), () => !CurrentPage.IsBusy));
            }
        }

        void ExecuteSendMailCommand()
        {
            string template = MailHelper.GetTemplate();
            // A null or empty template stops the send with an alert, and no mail is attempted.
            if (string.IsNullOrEmpty(template))
            {
                CurrentPage.DisplayAlert("Atención", "No se puede enviar el correo por un problema interno de la aplicación (plantilla inexistente).", "Aceptar");
                return;
            }
            else
            {

                // The calculator builds the full HTML body from the user's description and the
                // template.
                string completeBody = Calculator.GetHtmlResult(Description, template);
                MailHelper.SendMail(Email, completeBody, CurrentPage);


            }



        }
        public Command CancelMailCommand
        {
            get
            {
                return _cancelMailCommand ?? (_cancelMailCommand = new Command(() => ExecuteCancelMailCommand(), () => !CurrentPage.IsBusy));
            }
        }

        void ExecuteCancelMailCommand()
        {
            var masterDetailPage = Application.Current.MainPage as MasterDetailPage;
            masterDetailPage.PopPage();
        }

        /// <summary>
        /// This goes through the Email setter, so the equality check and the change notifications
        /// still apply.
        /// </summary>
        public void SetEmail(string email)
        {
            Email = email;

        }
    }
}
