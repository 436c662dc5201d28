/*
 * Keeps values of type T in memory under string keys, and picks a cache implementation from a
 * CacheType. BaseCache holds one dictionary per instance, which its virtual writing methods lock
 * on, and derived caches may override any of those methods. CacheFactory maps each CacheType to a
 * concrete class. The device and smart variants use the same class and differ only in the
 * UseFileCacheAlways flag.
 */
using System;
using System.Collections.Generic;

namespace Obmedor.Core.Cache
{
	public abstract class BaseCache<T>: ICache<T> 
	{
		public string CacheName { get; set; }
        public string AppName { get; set; }
        public string UserId { get; set; }

		/// <summary>
		/// The writing methods lock on this dictionary object itself.
		/// </summary>
		protected Dictionary<string, T> Vault { get; set; }

		/// <summary>
		/// Private, so a derived class must pass a cache name through one of the public
		/// constructors.
		/// </summary>
		private BaseCache ()
		{
		}

		public BaseCache(string cacheName) : this(cacheName, null)
		{
		}
        public BaseCache(string cacheName, string appName)
        {
            CacheName = cacheName;
            AppName = appName;
            Vault = new Dictionary<string, T>();
        }

        virtual public void RemoveAll()
        {
            lock (Vault) {
                Vault.Clear();
            }
        }

		virtual public void Remove(string key)
		{
			lock (Vault) {
				Vault.Remove(key);
			}
		}

		/// <summary>
		/// Overwrites the value when the key already exists, so repeated puts keep the last value.
		/// </summary>
		virtual public void Put(string key, T value)
		{
			lock (Vault) {
				if(Vault.ContainsKey(key))
					Vault[key] = value;
				else
					Vault.Add(key, value);
			}
		}

		/// <summary>
		/// Returns default(T), such as null or 0, when the key is absent.
		/// </summary>
		virtual public T Get(string key)
		{
			T result;

			result = default(T);

			if (Vault.ContainsKey (key))
				result = Vault [key];

			return result;
		}
	}

    public static class CacheFactory
    {
        public static ICache<T> CreateInstance<T>(CacheType type, string cacheName)
        {
            return CreateInstance<T>(type, cacheName, null);
        }

        public static ICache<T> CreateInstance<T>(CacheType type, string cacheName, string appName)
        {
            ICache<T> instance = null;

            switch (type)
            {
                case CacheType.MemoryCache:
                    instance = new MemoryCache<T>();
                    break;

                case CacheType.DeviceCache:
                    instance = new DeviceCache<T>(cacheName, appName) {
                        UseFileCacheAlways = true };
                    break;

                case CacheType.SmartCache:
                    instance = new DeviceCache<T>(cacheName, appName){
                        UseFileCacheAlways = false};
                        break;

                case CacheType.SqlCache:
                    // The double cast below compiles for any T, and this check makes sure T is
                    // string at run time.
                    if (typeof(T) != typeof(string)) throw new InvalidCastException("Only strings are allowed for SqlCache!");

                    instance = (ICache<T>)(object)new SqlCache(cacheName, appName) {
                        UseFileCacheAlways = false};
                    break;
            }

            // Stays null for a CacheType value that has no case above.
            return instance;
        }
    }
}
