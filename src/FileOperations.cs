using System;
using System.IO;
using System.IO.Compression;

namespace ArchiveBook
{
    internal static class FileOperations
    {
        /// <summary>
        /// Writes the single file of a base64 coded zip archive to the given path
        /// </summary>
        /// <param name="base64Zip"></param>
        /// <param name="path"></param>
        /// <returns>bool</returns>
        internal static bool UnzipFromMemory(string base64Zip, string path)
        {
            try
            {
                using (var archive = new ZipArchive(new MemoryStream(Convert.FromBase64String(base64Zip)), ZipArchiveMode.Read))
                using (Stream entry = archive.Entries[0].Open())
                using (FileStream file = File.Create(path))
                {
                    entry.CopyTo(file);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
