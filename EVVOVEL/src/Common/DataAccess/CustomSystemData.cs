/*
 * Keeps lists of BaseModel items on disk, one binary-serialized file per parent id in the user's
 * Personal folder. InsertCustomSystem stamps every item with the current time, takes the parent id
 * from the first item and passes the list to WriteToFile. GetCustomSystem reads the list back
 * through ReadFromFile, and DeleteCustomSystem removes the file. Reading and writing share
 * fileLock, while serialization runs outside it on an in-memory buffer. Errors are logged and not
 * thrown: a failed read returns an empty list, and a failed or empty write removes the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using EVVOVEL.Common.Model;
using Obmedor.Core;

namespace EVVOVEL.Common.DataAccess
{
    public static class CustomSystemData
    {
        // The fragments write a list from several threads at once (OnPause and OnDestroyView each
        // start one), so file access is taken in turn, else the second open fails as a sharing
        // violation.
        private static readonly object fileLock = new object();

        //Adding a delete method
        public static void DeleteCustomSystem(string parentId)
        {
            var filePath = CreateFileName(parentId);

            // Any failure is only logged, so the caller cannot tell whether the file is gone.
            try
            {
                if (System.IO.File.Exists(filePath))
                {
                    System.IO.File.Delete(filePath);
                }
            }
            catch(Exception ex)
            {
                Logger.Error("Couldn't write to file " + filePath);
                Logger.Error(ex.Message);
            }

        }

        /// <summary>
        /// A null or empty list writes nothing, and the cleanup below then deletes any existing
        /// file, so saving an empty list clears the stored one.
        /// </summary>
        private static void WriteToFile(List<BaseModel> items, string parentId)
        {
            var filePath = CreateFileName(parentId);
            // Stays false on empty input or on any exception, including one thrown by Serialize
            // before the file is opened; either case triggers the delete below.
            var writeCompleted = false;

            try
            {
                if (items != null && items.Count > 0)
                {
                    byte[] byteArray;

                    using (var memoryStream = new System.IO.MemoryStream())
                    {
                        var binaryFormat = new BinaryFormatter();
                        binaryFormat.Serialize(memoryStream, items);
                        byteArray = memoryStream.ToArray();
                    }

                    // Only the open and raw write are locked, since the bytes are already
                    // serialized; FileMode.Create truncates an existing file before writing.
                    lock (fileLock)
                    using (var stream = System.IO.File.Open(filePath, System.IO.FileMode.Create))
                    {
                        stream.Write(byteArray, 0, byteArray.Length);
                        stream.Close();
                    }

                    byteArray = null;
                    writeCompleted = true;
                }
            }
            catch(Exception ex)
            {
                Logger.Error("Couldn't write to file " + filePath);
               
                Logger.Error(ex.Message);
            }

            if(!writeCompleted)
            {
                try
                {
                    if (System.IO.File.Exists(filePath))
                    {
                        System.IO.File.Delete(filePath);
                    }
                }
                catch
                {
                    Logger.Error("Couldn't delete file " + filePath);
                }
            }
        }

        /// <summary>
        /// Joins server name, user name and parent id with no separator and turns path-unsafe
        /// characters into underscores, e.g. server "srv:1", user "a b" and parent "x/y" give
        /// "srv_1a_bx_y.dat" in the Personal folder.
        /// </summary>
        private static string CreateFileName(string parentId)
        {
            var pathToSave = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var fileName = BootStrapper.ServerName + BootStrapper.UserName + parentId + ".dat";

            fileName = fileName.Replace("/","_");
            fileName = fileName.Replace("\\", "_");
            fileName = fileName.Replace(":", "_");
            fileName = fileName.Replace(" ", "_");
            fileName = fileName.Replace("+", "_");

            return System.IO.Path.Combine(pathToSave, fileName);
        }

        /// <summary>
        /// Returns an empty list when the file is missing, zero-length, or cannot be read or
        /// deserialized.
        /// </summary>
        private static List<BaseModel> ReadFromFile(string parentId)
        {
            var listToReturn = new List<BaseModel>();
            
            var filePath = CreateFileName(parentId);

            try
            {
                if (System.IO.File.Exists(filePath))
                {
                    byte[] byteArray;
                    // The lock covers only reading the bytes, and because WriteToFile takes the
                    // same lock, this read cannot run while that method holds the file open.
                    lock (fileLock)
                        byteArray = System.IO.File.ReadAllBytes(filePath);

                    if (byteArray.Length > 0)
                    {
                        using (var memoryStream = new System.IO.MemoryStream(byteArray))
                        {
                            var binaryFormat = new BinaryFormatter();
                            memoryStream.Position = 0;
                            memoryStream.Write(byteArray, 0, byteArray.Length);
                            // Rewinds after the write so Deserialize starts at the first byte.
                            memoryStream.Seek(0, System.IO.SeekOrigin.Begin);

                            // Content that is not a List<BaseModel> throws here and lands in the
                            // catch, so the empty list is returned.
                            listToReturn = (List<BaseModel>)binaryFormat.Deserialize(memoryStream);
                            memoryStream.Close();
                        }
                    }

                    byteArray = null;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Couldn't read from file " + filePath);

                Logger.Error(ex.Message);
            }

            return listToReturn;
        }

        /// <summary>
        /// Returns true even when it fails. An empty list, or a first item that is not an
        /// ItemModel, throws before anything is written and is only logged.
        /// </summary>
        public static bool InsertCustomSystem(List<BaseModel> items)
        {
            try
            {
                //Sometime these items are ordered based on how they are sent. So it is important that we have this parentid instead of an already built up parent id
                var parentId = (items[0] as ItemModel).ContainerItemId;

                // Every item must be an ItemModel; any other item throws a NullReferenceException
                // here, and the list is not saved.
                items.ToList().ForEach(c =>
                {
                    (c as ItemModel).TimeStamp = DateTime.Now;
                });

                // The whole list is filed under the first item's parent id.
                WriteToFile(items, parentId);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
            return true;
        }
        public static List<BaseModel> GetCustomSystem(string parentId)
        {
            return ReadFromFile(parentId);
        }
    }
}
