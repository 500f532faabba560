namespace Welronia.Apps.BTgl.Models
{
    /// <summary>
    /// One input step of a calculator.
    /// </summary>
    public interface ITask
    {
        string Message { get; set; }
    }
}
