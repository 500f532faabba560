// Stand-in for the phone's mail composer, another program: each draft is written as an .eml file
// into the folder named by the environment variable BTGL_DRAFTS_DIR, else drafts/ in the
// application data folder, and its path printed.
using System;
using System.IO;
using System.Linq;
using System.Text;
using Welronia.Apps.Common.Services.Email;

namespace Welronia.Apps.BTgl.Host
{
    public class MailComposer : IEmailService
    {
        public static string DraftsFolder
        {
            get
            {
                return Environment.GetEnvironmentVariable("BTGL_DRAFTS_DIR")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "BTgl", "drafts");
            }
        }

        /// <summary>True while the drafts folder can be had.</summary>
        public bool CanSend
        {
            // CanSend here only reports whether the drafts folder could be created; an IOException
            // gives false.
            get
            {
                try
                {
                    Directory.CreateDirectory(DraftsFolder);
                    return true;
                }
                catch (IOException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Nothing is shown to the user or sent, unlike the draft the interface describes: a
        /// multipart MIME message is written to a file and only its path is printed.
        /// </summary>
        public void ShowDraft(string subject, string body, bool html, string[] to, string[] cc, string[] bcc, string[] attachments)
        {
            const string boundary = "btgl-draft";
            var eml = new StringBuilder();
            eml.Append("To: ").Append(string.Join(", ", to)).Append("\r\n");
            if (cc.Any()) eml.Append("Cc: ").Append(string.Join(", ", cc)).Append("\r\n");
            if (bcc.Any()) eml.Append("Bcc: ").Append(string.Join(", ", bcc)).Append("\r\n");
            eml.Append("Subject: =?utf-8?B?").Append(Convert.ToBase64String(Encoding.UTF8.GetBytes(subject))).Append("?=\r\n");
            eml.Append("MIME-Version: 1.0\r\n");
            eml.Append("Content-Type: multipart/mixed; boundary=\"").Append(boundary).Append("\"\r\n\r\n");
            eml.Append("--").Append(boundary).Append("\r\n");
            eml.Append("Content-Type: text/").Append(html ? "html" : "plain").Append("; charset=utf-8\r\n");
            eml.Append("Content-Transfer-Encoding: 8bit\r\n\r\n").Append(body).Append("\r\n");
            foreach (var attachment in attachments)
            {
                var name = Path.GetFileName(attachment);
                eml.Append("--").Append(boundary).Append("\r\n");
                eml.Append("Content-Type: application/octet-stream; name=\"").Append(name).Append("\"\r\n");
                eml.Append("Content-Disposition: attachment; filename=\"").Append(name).Append("\"\r\n");
                eml.Append("Content-Transfer-Encoding: base64\r\n\r\n");
                eml.Append(Convert.ToBase64String(File.ReadAllBytes(attachment), Base64FormattingOptions.InsertLineBreaks)).Append("\r\n");
            }
            eml.Append("--").Append(boundary).Append("--\r\n");

            var path = Path.Combine(DraftsFolder, "borrador-" + DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + ".eml");
            File.WriteAllText(path, eml.ToString());
            Phone.Output.WriteLine("[Correo] Borrador guardado en " + path);
        }
    }
}
