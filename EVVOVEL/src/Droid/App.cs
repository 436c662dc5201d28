/*
 * Android application object that, at process start, fills shared BootStrapper settings (app name,
 * unit system, decimal separator) from the device's default locale, and holds one static web view
 * slot for other code.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Content.Res;
using EVVOVEL.Common;
using Obmedor.Core;
using Obmedor.Core.Cross;
using Android.Util;
using Android.Graphics;
using System;

namespace EVVOVEL.Droid
{
	[Application(LargeHeap = true, HardwareAccelerated = true, Theme = "@style/MyTheme.PersianCalendarView.Light")]
	public class App : Application
	{
		public static CustomWebView GraphicsWebView;

		public override void OnCreate()
		{
			BootStrapper.AppName = "EVVOVELDroid";
			Logger.Verbose($"Application starting for the first time");
			// The object casts force a reference comparison, so only the exact Imperial instance
			// gives false; any other default locale counts as metric.
			BootStrapper.UsesMetricSystem = (object)UnitLocale.getDefault() == (object)UnitLocale.Imperial ? false : true;
			BootStrapper.DecimalSeparator = new Java.Text.DecimalFormatSymbols().DecimalSeparator;
		}

		public override void OnTerminate()
		{
			base.OnTerminate();
		}

		public override void OnConfigurationChanged(Configuration newConfig)
		{
			Logger.Verbose(" -> OnConfigurationChanged");
			base.OnConfigurationChanged(newConfig);
		}

		/// <summary>
		/// The Android runtime needs this constructor to wrap an existing Java-side instance.
		/// </summary>
		public App(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}
}
