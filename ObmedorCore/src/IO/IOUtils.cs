/*
 * Builds a folder for each app under the user's Personal folder, and reads, writes, measures and
 * deletes files there. Every file method first derives the folder from the app name with
 * GetDataPathForApp and then calls EnsurePath. As a result the folder is created even by a read or
 * a delete. File content is written and read as UTF-8 text.
 */
using System;
using System.IO;
using System.Linq;

namespace Obmedor.Core.IO
{
    public static class IOUtils
    {
        public static string GetUserPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        public static string GetDocumentsPath()
        {
            // Returns the same folder as GetUserPath.
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        public static string GetDataPathForApp(string app)
        {
            if (string.IsNullOrWhiteSpace(app))
                return null;

            app = app.ToLowerInvariant();
            // Lowercases the name and keeps only letters, so "My App 2" becomes "myapp". A name
            // with no letters leaves an empty string, and Path.Combine then returns the Personal
            // folder itself.
            app = new string((from c in app where char.IsLetter(c) select c).ToArray());

            var mobilePath = GetUserPath();

            return Path.Combine(mobilePath, app);
        }

        public static string GetDocumentsPathForApp(string app)
        {
            if (string.IsNullOrWhiteSpace(app))
                return null;

            // Clean name.
            app = app.ToLowerInvariant();
            app = new string((from c in app where char.IsLetter(c) select c).ToArray());

            var mobilePath = GetDocumentsPath();

            return Path.Combine(mobilePath, app);
        }

        /// <summary>
        /// Returns true once the directory exists. Any exception from checking or creating it is
        /// wrapped in ObmedorException.
        /// </summary>
        public static bool EnsurePath(string path)
        {
            try
            {
                if (Directory.Exists(path))
                    return true;

                Directory.CreateDirectory(path);

                if (Directory.Exists(path))
                    return true;
            }
            catch (Exception ex)
            {
                throw new ObmedorException(ex, "'EnsurePath' method failed");
            }

            // Reached only when creation raised no error but the directory still does not exist.
            return false;
        }

        public static void WriteFile(string appName, string fileName, string fileContent)
        {
            // A blank appName yields null here, and EnsurePath then throws ObmedorException
            // because Directory.CreateDirectory rejects null.
            string filePath = GetDataPathForApp(appName);

            EnsurePath(filePath);

            string path = Path.Combine(filePath, fileName);

            // FileMode.Create replaces any existing file, so the content is written in full each
            // time and never appended.
            using (var stream = File.Open(path, FileMode.Create, FileAccess.Write))
            {
                // UTF-8, which ReadFromFile decodes; files written before as ASCII read the same.
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(fileContent);

                stream.Write(bytes, 0, bytes.Count());
            }
        }

        public static long ReturnFileSize(string appName, string fileName)
        {
            string filePath = GetDataPathForApp(appName);
            EnsurePath(filePath);

            string path = Path.Combine(filePath, fileName);

            long fileSize = 0;

            // A missing file gives a size of 0, the same as an empty file.
            if (File.Exists(path))
            {
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    fileSize = fs.Length;
                }
            }

            return fileSize;
        }

        public static string ReadFromFile(string appName, string fileName)
        {
            string filePath = GetDataPathForApp(appName);

            EnsurePath(filePath);

            string path = Path.Combine(filePath, fileName);
            string fileContent = string.Empty;

            // FileMode.Open throws FileNotFoundException when the file is absent, since there is
            // no existence check here as there is in ReturnFileSize.
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                var b = new byte[fs.Length];

                fs.Read(b, 0, (int)fs.Length);

                fileContent = System.Text.Encoding.UTF8.GetString(b);
            }

            return fileContent;
        }

        public static void DeleteFile(string appName, string fileName)
        {
            string filePath = GetDataPathForApp(appName);

            EnsurePath(filePath);

            string path = Path.Combine(filePath, fileName);

            // File.Delete does nothing when the file does not exist.
            File.Delete(path);
        }
    }
}
