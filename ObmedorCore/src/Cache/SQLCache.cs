using Obmedor.Core.IO;
using System.Linq;
using SQLite;
using System;
using System.IO;
using System.Runtime.CompilerServices;


namespace Obmedor.Core.Cache
{
	/// <summary>
	/// Represents an Sql cache that is saved on the device secondary storage. This
	/// cache is created per app and shared by all its threads
	/// </summary>
	/// <seealso cref="Obmedor.Core.Cache.BaseCache{T}" />
	/// <seealso cref="Obmedor.Core.Cache.ICache{T}" />
	public class SqlCache : BaseCache<string>
	{
		/// <summary>
		/// Gets or sets a value indicating whether to use file cache always.
		/// </summary>
		/// <value>
		///   <c>true</c> if [use file cache always]; otherwise, <c>false</c>.
		/// </value>
		public bool UseFileCacheAlways
		{
			get;
			set;
		}
		
		private string appPath;
		private string cacheFileName;
		private string filePath;

#region constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="SqlCache"/> class for the specified app.
		/// </summary>
		/// <param name="cacheName">The value used to construct the cache file on disk.</param>
		/// <param name="appName">The value used to get/set the cache directory path for the specified application. </param>
		/// <exception cref="System.ArgumentNullException"> <paramref name="cacheName"/> cannot be null 
		/// <para><paramref name="appName"/> cannot be null</para> </exception>
		internal SqlCache(string cacheName, string appName):base(cacheName,appName)
		{
			if(cacheName==null)
				throw new ArgumentNullException("cacheName");

			if(appName==null)
				throw new ArgumentNullException("appName");

			// With cacheName "images" the file is "images.cachedb" in the app data directory, so
			// each cache name gets its own database file.
			cacheFileName = cacheName + ".cachedb";
			appPath = IOUtils.GetDataPathForApp(appName);
			IOUtils.EnsurePath(appPath);

			filePath=System.IO.Path.Combine (appPath, cacheFileName);
				
			// Each operation opens and disposes its own connection, and locking on the instance
			// keeps this cache's schema and write steps from overlapping.
			lock (this)
			{
				using(var db = new SQLiteConnection(filePath))
				{
					// "Cache" must match the Table attribute on CacheEntity, or this check never
					// sees the table that CreateTable makes.
					if (!db.CheckIfTableExists("Cache"))
						db.CreateTable<CacheEntity>();	
				}
			}
		
			
		}
#endregion



		/// <summary>
		/// Deletes all values in this cache.
		/// </summary>
		/// <seealso cref="Obmedor.Core.Cache.ICache{T}" />
		public override void RemoveAll()
		{
			base.RemoveAll();

			lock (this)
			{
				using(var db = new SQLiteConnection(filePath))
				{
					db.DeleteAll<CacheEntity>();	
				}
			}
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

			lock (this)
			{
				using(var db = new SQLiteConnection(filePath))
				{
					// Deletes by primary key, so a key that is not stored leaves the file
					// unchanged.
					db.Delete<CacheEntity>(key);
				}
			}
		}


		/// <summary>
		/// Puts the object in cache and associates it with the specified key. This would store the cache on disk immediately.
		/// </summary>
		/// <param name="key">The key used to reference the value.</param>
		/// <param name="value">The object to be cached.</param>
		/// <seealso cref="Obmedor.Core.Cache.ICache{T}" />
		/// <exception cref="System.ArgumentNullException">key cannot be null </exception>
		public override void Put(string key, string value)
		{ 
			// The memory copy is only dropped here, not replaced, so the next Get reads the new
			// value from the file and caches it again.
			base.Remove(key);

			lock(this)
			{
				using(var db = new SQLiteConnection(filePath))
				{
					// Deleting first stops Insert from breaking the primary key rule when the key
					// is already stored.
					db.Delete<CacheEntity>(key);
					db.Insert (new CacheEntity{Key=key, Value=value});
					db.Commit();
				}	
			}
		}

		/// <summary>
		/// Retrieves the value corresponding to the specified key. Incase the cache doesn't contain the key, it returns default value.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns>
		/// The object corresponding to the key. If key doesn't found in cache, it returns default value 
		/// for the respective type
		/// </returns>
		/// <seealso cref="Obmedor.Core.Cache.ICache{T}" />
		/// <exception cref="System.ArgumentNullException">key cannot be null</exception>
		public override string Get(string key)
		{
			
			string value= base.Get(key);
			// With UseFileCacheAlways set, every call reads the file and overwrites the memory
			// value. Otherwise the file is read only on a memory miss.
			if(UseFileCacheAlways || value==null)
			{
				
				using(var db = new SQLiteConnection(filePath))
				{
					var result=db.Table<CacheEntity>();
				
					if(result != null){
						// Key is the primary key, so at most one row can match and SingleOrDefault
						// will not see two.
						var entity=result.SingleOrDefault(i=>i.Key==key);
	
						if(entity!=null)
						{
							value = entity.Value;
							base.Put(key, value);
						}
					}	
			}

		 }

			// Null when the key is in neither memory nor the file.
			return value;

		}


	}

	[Table("Cache")]
	public class CacheEntity
	{
		[PrimaryKey] 
		[Indexed]
		public string Key { get; set; }
		[MaxLength(1000000000)]
		public string Value { get; set; }
	}

}
