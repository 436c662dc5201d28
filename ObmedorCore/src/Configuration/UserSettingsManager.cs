/*
 * Stores typed user preferences for one app as strings in an SQL-backed cache named "Preference",
 * behind one shared instance. Each Put method turns its value into text with ToString and hands it
 * to the cache. Each Get method reads the text back and parses it, and falls back to the caller's
 * default when the key is missing or the text does not parse. Remove and RemoveAll pass straight
 * through to the cache.
 */
using System;
using System.Net.NetworkInformation;
using Obmedor.Core.Cache;

namespace Obmedor.Core.Configuration
{
	public class UserSettingsManager
	{
        
		ICache<string> preferenceCache;

        private UserSettingsManager()
		{
			
		}

		private UserSettingsManager(string appName)
		{

			if (appName == null)
				throw new ArgumentNullException("appName");

			// Every setting of the app goes into this one cache, keyed only by the preference key.
			preferenceCache = CacheFactory.CreateInstance<string>(CacheType.SqlCache, "Preference", appName);


		}

		private static UserSettingsManager instance = null;
		/// <summary>
		/// Serves only as the lock object; the parameterless constructor builds it, so it has no
		/// cache.
		/// </summary>
		private static UserSettingsManager syncRoot = new UserSettingsManager();


		/// <summary>
		/// A new instance is created only while none exists; once one exists, it is returned
		/// whatever appName is passed.
		/// </summary>
		public static UserSettingsManager GetInstance(string appName)
		{
			if (appName == null)
				throw new ArgumentNullException("appName");
			
			if (instance == null)
			{
				lock (syncRoot)
				{
					instance = new UserSettingsManager(appName);
				}
			}
		
			return instance;
		}


		// StringPreference
		//-----------------------------------------
		public void PutString(string key, string value)
		{
			preferenceCache.Put(key, value);
		}

		public string GetString(string key , string defaultValue = "")
		{
			string cachedValue = preferenceCache.Get(key);
			if (cachedValue != null)
			{
				return cachedValue;
			}
			else
			{
				return defaultValue;
			}
		}

		// IntPreference
		//-----------------------------------------
		public void PutInt(string key, int value)
		{
			preferenceCache.Put(key, value.ToString());
		}

		public int GetInt(string key, int defaultValue)
		{
			string cachedValue = preferenceCache.Get(key);
			int parsedValue;
			// A missing key yields null, which TryParse rejects, so the default is returned.
			if (int.TryParse(cachedValue, out parsedValue))
			{
				return parsedValue;
			}
			else
			{
				return defaultValue;
			}
		}

		// LongPreference
		//-----------------------------------------
		public void PutLong(string key, long value)
		{
			preferenceCache.Put(key, value.ToString());
		}

		public long GetLong(string key, long defaultValue)
		{
			string cachedValue = preferenceCache.Get(key);
			long parsedValue;
			if (long.TryParse(cachedValue, out parsedValue))
			{
				return parsedValue;
			}
			else
			{
				return defaultValue;
			}
		}

		// FloatPreference
		//-----------------------------------------
		public void PutFloat(string key, float value)
		{
			// ToString and float.TryParse both use the current culture, so a value written under
			// one culture may not parse under another, and then GetFloat returns the default.
			preferenceCache.Put(key, value.ToString());
		}

		public float GetFloat(string key, float defaultValue)
		{
			string cachedValue = preferenceCache.Get(key);
			float parsedValue;
			if (float.TryParse(cachedValue, out parsedValue))
			{
				return parsedValue;
			}
			else
			{
				return defaultValue;
			}
		}

		// BooleanPreference
		//-----------------------------------------
		public void PutBoolean(string key, bool value)
		{
			preferenceCache.Put(key, value.ToString());
		}

		public bool GetBoolean(string key ,bool defaultValue =false)
		{
			string cachedValue = preferenceCache.Get(key);
			bool parsedValue;
			if (bool.TryParse(cachedValue, out parsedValue))
			{
				return parsedValue;
			}
			else
			{
				return defaultValue;
			}
		}

		public void Remove(string key)
		{
			preferenceCache.Remove(key);
		}

		public void RemoveAll()
		{
			preferenceCache.RemoveAll();
		}

	}
}
