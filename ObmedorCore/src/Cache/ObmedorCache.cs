/*
 * Declares four cache kinds and a generic string-keyed cache contract with put, get, single remove
 * and clear-all operations.
 */
using Android.Util;
using Java.Net;
using Org.Json;
using System;
namespace Obmedor.Core.Cache
{
    public enum CacheType
    {
        MemoryCache,
        DeviceCache,
        SmartCache,
        SqlCache
    }

    public interface ICache<T>
    {
        void Put(String key, T value);
        T Get(String key);
        void RemoveAll();
        void Remove(String key);
    }
}
