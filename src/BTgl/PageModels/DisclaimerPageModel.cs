/*
 * Backs the disclaimer page with one bindable command that opens a fixed external web address in
 * the device browser through Device.OpenUri.
 */
using FreshMvvm;
using Welronia.Apps.Common.Helpers;
using Welronia.Apps.Common.Pages;
using Plugin.Contacts.Abstractions;
using Xamarin.Forms;
using Welronia.Apps.BTgl.Helpers;
using Welronia.Apps.BTgl.Models;

namespace Welronia.Apps.BTgl.PageModels
{
	public class DisclaimerPageModel : FreshBasePageModel
	{
        Command _openUrlCommand;

        public override void Init(object initData)
		{
			base.Init(initData);
		}

        public Command OpenUrlCommand
        {
            get
            {
                // The command is created on first read and then cached, and its can-execute check
                // reads CurrentPage.IsBusy.
                return _openUrlCommand ?? (_openUrlCommand = new Command(() => ExecuteOpenUrlCommand(), () => !CurrentPage.IsBusy));
            }
        }

        void ExecuteOpenUrlCommand()
        {
            Device.OpenUri(new System.Uri("http://www.safety-portal.example/portal/site/"));
        }		
	}
}
