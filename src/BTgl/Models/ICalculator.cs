namespace Welronia.Apps.BTgl.Models
{
    /// <summary>
    /// A calculation whose result can be mailed.
    /// </summary>
    public interface ICalculator
    {
        /// <summary>
        /// Fills the HTML template with the description, the result and the input data.
        /// </summary>
        string GetHtmlResult(string description, string htmlTemplate);
    }
}
