// A stand-in for the Android API: Android.Runtime, the binding's helpers.
using System;
using System.Collections.Generic;

namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		/// <summary>
		/// Does nothing here, unlike Xamarin.Android, which updates resource id fields.
		/// </summary>
		public static void UpdateIdValues()
		{
		}
	}

	public enum JniHandleOwnership
	{
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		TransferGlobalRef = 2
	}

	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
	public sealed class GeneratedEnumAttribute : Attribute
	{
	}

	public class JavaList<T> : List<T>
	{
		public JavaList()
		{
		}

		public JavaList(IEnumerable<T> items) : base(items)
		{
		}
	}
}
