using System.IO;

namespace Welronia.Apps.Common.Services.Email
{
    /// <summary>
    /// Saves a stream as a file the mail composer can attach.
    /// </summary>
    public interface IFileService
    {
        /// <summary>
        /// Returns the path of the saved file.
        /// </summary>
        string SaveStream(Stream stream, string fileName);
    }
}
