namespace Welronia.Apps.Common.Services.Email
{
    /// <summary>
    /// The device's mail composer.
    /// </summary>
    public interface IEmailService
    {
        bool CanSend { get; }

        /// <summary>
        /// Opens a draft for the user to review and send.
        /// </summary>
        void ShowDraft(string subject, string body, bool html, string[] to, string[] cc, string[] bcc, string[] attachments);
    }
}
