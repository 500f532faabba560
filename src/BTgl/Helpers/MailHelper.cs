/*
 * Reads an embedded HTML mail template and opens a mail draft with the embedded logo attached,
 * using platform services looked up through the Xamarin.Forms DependencyService. GetTemplate
 * returns the raw template text, or an empty string when the resource is absent. SendMail checks
 * the address and the device, attaches the logo, shows the draft and remembers the address in
 * Settings.
 */
using System.IO;
using System.Reflection;
using Welronia.Apps.BTgl.PageModels;
using Welronia.Apps.Common.Helpers;
using Welronia.Apps.Common.Services.Email;
using Xamarin.Forms;

namespace Welronia.Apps.BTgl.Helpers
{
    public static class MailHelper
    {
        public static string GetTemplate()
        {
            // The assembly is reached through a type it contains, and the resource name below must
            // match its manifest name exactly.
            var info = typeof(HomePageModel).GetTypeInfo();
            var assembly = info.Assembly;

            var htmlStream = assembly.GetManifestResourceStream("Welronia.Apps.BTgl.Resources.MailTemplate.html");

            if (htmlStream == null)
            {
                return string.Empty;
            }

            var htmlTemplate = string.Empty;

            using (var reader = new StreamReader(htmlStream))
            {
                htmlTemplate = reader.ReadToEnd();
            }

            return htmlTemplate;
        }

        public static void SendMail(string to, string body, Page page)
        {
            // Validation stops only at null or empty; any other text is accepted as the address.
            // DisplayAlert is not awaited, so the method returns while the alert is still open.
            if (string.IsNullOrEmpty(to))
            {
                page.DisplayAlert("Atención", "El correo electrónico es obligatorio, por favor introduzca una dirección válida.", "Aceptar");
                return;
            }

            var mailService = DependencyService.Get<IEmailService>();
            if (mailService == null || !mailService.CanSend)
            {
                page.DisplayAlert("Atención", "Este dispositivo no puede enviar correos electrónicos. Por favor revise su configuración.", "Aceptar");
                return;
            }

            var info = typeof(HomePageModel).GetTypeInfo();
            var assembly = info.Assembly;

            var logoStream = assembly.GetManifestResourceStream("Welronia.Apps.BTgl.Resources.logo.png");

            var fileService = DependencyService.Get<IFileService>();
            // The logo is copied out through the file service because ShowDraft takes attachment
            // file names rather than streams. The stream is disposed once it has been saved.
            var attachFileName = fileService.SaveStream(logoStream, "logo.png");
            logoStream.Dispose();

            mailService.ShowDraft(
                "Resultado del cálculo de bienestar térmico",
                body,
                true,
                new[] { to },
                new string[] { },
                new string[] { },
                new[] { attachFileName });

            // The address is stored once the draft has been shown; nothing here checks whether the
            // mail is actually sent.
            Settings.SavedEmail = to;
        }
    }
}
