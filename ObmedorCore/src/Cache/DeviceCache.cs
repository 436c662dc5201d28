/*
 * Keeps a string-keyed dictionary cache that is mirrored to a binary file in an app data
 * directory, alongside a variant that lives only in memory. The constructor builds the file path
 * and loads any saved dictionary into Vault. Put, Remove and RemoveAll first change the Vault held
 * by the base class, then rewrite the whole file. Get reloads from the file on a miss, or on every
 * call when UseFileCacheAlways is set. File reads and writes lock on the instance and always
 * handle the entire Vault at once.
 */
using System;
using Obmedor.Core.IO;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.CompilerServices;
using System.IO;
using System.Linq;

namespace Obmedor.Core.Cache
{
	/// <summary>
	/// Represents an in-memory cache that exists as long as the app is running. It is saved to secondary 
	/// storage in case the app is restarted.
	/// </summary>
	/// <seealso cref="Obmedor.Core.Cache.BaseCache{T}" />
	/// <seealso cref="Obmedor.Core.Cache.ICache{T}" />
	public class DeviceCache<T>:BaseCache<T>
	{

 #region Local variables

		private string appPath;
		private string cacheFileName;

		/// <summary>
		/// When true, every Get deserializes the file before looking up the key, so entries written
		/// to the same file through another instance become visible, at the cost of a full file
		/// read per call.
		/// </summary>
		public bool UseFileCacheAlways
		{
			get;
			set;
		}

#endregion

#region constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="DeviceCache{T}"/> class.
		/// </summary>
		/// <param name="cacheName">The value used to generate cache file name. This value should <b>not</b> be more 
		/// than eight characters.</param>
		/// <param name="appName">The value used to set the directory path for the cache file.</param>
		/// <exception cref="System.ArgumentNullException"> <paramref name="cacheName"/> cannot be null <para> </para>
		/// <para> <paramref name="appName"/> cannot be null.</para></exception>
		internal DeviceCache(string cacheName, string appName):base(cacheName,appName)
		{

			// These checks run only after the base constructor has already received the same
			// arguments.
			if (cacheName == null)
				throw new ArgumentNullException("cacheName");

			if (appName == null)
				throw new ArgumentNullException("appName");

			// For example, cacheName "tokens" gives the file name "tokens.cache", which is
			// combined with the app data path on each read and write.
			cacheFileName = cacheName + ".cache";
			appPath = IOUtils.GetDataPathForApp(appName);
			IOUtils.EnsurePath(appPath);
			// Loading here means Vault reflects the saved file before the first call; a file that
			// fails to deserialize makes the constructor throw ObmedorException.
			this.ReadVaultFromFile();

		}



#endregion


		/// <summary>
		/// Deletes all values in this cache.
		/// </summary>
		/// <seealso cref="Obmedor.Core.Cache.ICache{T}" />
		public override void RemoveAll()
		{
			base.RemoveAll();
			// The file is rewritten only after the base call returns, so an exception from the
			// base leaves the file untouched.
			WriteVaultToFile();
		}

		/// <summary>
		/// Deletes the value corresponding to the specified key.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <seealso cref="Obmedor.Core.Cache.ICache{T}" />
		/// <exception cref="System.ArgumentNullException">key cannot be null</exception>
		public override void Remove(string key)
	  {
			base.Remove(key);
			WriteVaultToFile();
		}


		/// <summary>
		/// Puts the object in cache and associates it with the specified key. This would store the cache on disk immediately.
		/// </summary>
		/// <param name="key"> The key used to reference the value.</param>
		/// <param name="value"> The object to be cached.</param>
		/// <seealso cref="Obmedor.Core.Cache.ICache{T}" />
		/// <exception cref="System.ArgumentNullException">key cannot be null </exception>
		public override void Put(string key, T value)
		{
			base.Put(key, value);
			WriteVaultToFile();
		}

		/// <summary>
		/// Retrieves the value corresponding to the specified key. Incase the cache doesn't contain the key, it returns a default value
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns>
		/// The object corresponding to the key. If key doesn't found in cache, it returns default value 
		/// for the respective type
		/// </returns>
		/// <seealso cref="Obmedor.Core.Cache.ICache{T}" />
		/// <exception cref="System.ArgumentNullException">key cannot be null</exception>
		public override T Get(string key)
		{
			 var value= base.Get (key);
			// A hit normally skips the file. A miss reloads the Vault and looks the key up a
			// second time, so a key that is still absent returns whatever the second base.Get
			// gives.
			if(UseFileCacheAlways || !Vault.ContainsKey(key))
			{
				this.ReadVaultFromFile ();
				value = base.Get (key);
			}
			return value;
		}

#region private member methods

		private void ReadVaultFromFile()
		{
			string settingsPath = Path.Combine(appPath, cacheFileName);
			lock (this)
			{
				using (var memStream = new MemoryStream())
				{
					using (var fileStream = new FileStream(settingsPath, FileMode.OpenOrCreate, FileAccess.Read))
					{
						// A new or empty file returns early and leaves the current Vault
						// unchanged.
						if (fileStream.Length == 0)
							return;

						byte[] data = new byte[fileStream.Length];
						fileStream.Read(data, 0, (int)fileStream.Length);
						memStream.Write(data, 0, (int)fileStream.Length);
						memStream.Position = 0;

						BinaryFormatter binaryFormatter = new BinaryFormatter();
						try
						{
							// The deserialized dictionary replaces Vault wholesale, so in-memory
							// entries that are missing from the file are dropped.
							this.Vault = (Dictionary<string, T>)binaryFormatter.Deserialize(memStream);
						}
						catch (Exception ex)
						{
							throw new ObmedorException(ex, "Error reading vault from file!");
						}
					}
				}
			}
		}

		private void WriteVaultToFile()
		{
			string settingsPath = Path.Combine(appPath, cacheFileName);
			lock (this)
			{
				using (var fileStream = System.IO.File.Open(settingsPath, FileMode.OpenOrCreate, FileAccess.ReadWrite))
				{
					using (var memStream = new MemoryStream())
					{
						BinaryFormatter binaryFormatter = new BinaryFormatter();
						// The dictionary is serialized into memory first, and only the finished
						// bytes are copied into the file.
						binaryFormatter.Serialize(memStream, this.Vault);
						byte[] data = new byte[memStream.Length];
						memStream.Position = 0;
						memStream.Read(data, 0, data.Length);
						fileStream.Write(data, 0, data.Length);
						fileStream.Flush();
					}
				}
			}
		}

		#endregion
	}




	/// <summary>
	/// Passes null to the base constructor and adds no file handling, so its entries last only as
	/// long as the instance.
	/// </summary>
	public  sealed class MemoryCache<T> : BaseCache<T>
	{

		internal MemoryCache() : base(null)
		{

		}

	}
}
