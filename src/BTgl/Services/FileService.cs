/*
 * Copies a stream, from its current position, into a file of the given name in the local
 * application data folder, which is created if missing, and returns the file's path.
 */
using System;
using System.IO;
using Welronia.Apps.Common.Services.Email;

namespace Welronia.Apps.BTgl.Services
{
    /// <summary>
    /// Saves streams as files in the app's data folder.
    /// </summary>
    public class FileService : IFileService
    {
        public string SaveStream(Stream stream, string fileName)
        {
            var folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
            var path = Path.Combine(folder, fileName);
            // File.Create replaces any file of that name.
            using (var file = File.Create(path))
            {
                stream.CopyTo(file);
            }
            return path;
        }
    }
}
