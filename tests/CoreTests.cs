/*
 * Exercises the core library without a server: preference and device caches, user settings, files,
 * the SQLite wrappers, unit conversion, address checks and the resource texts. Stores are named
 * "CoreTests" and database files are separate per test.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Obmedor.Core;
using Obmedor.Core.Cache;
using Obmedor.Core.Configuration;
using Obmedor.Core.Data;
using Obmedor.Core.IO;
using Obmedor.Core.Unit;
using Xunit;

namespace EVVOVEL.Tests
{
	public class CoreTests
	{
		[Fact]
		public void PreferencesPersistAndFallBackToDefaults()
		{
			// The manager is a singleton that keeps the first app name it is given (the app's own
			// store when the business tests run first), so the store is read back by its own name.
			CacheFactory.CreateInstance<string>(CacheType.SqlCache, "Preference", "CoreTests").Put("core.s", "text");
			Assert.Equal("text", CacheFactory.CreateInstance<string>(CacheType.SqlCache, "Preference", "CoreTests").Get("core.s"));

			var settings = UserSettingsManager.GetInstance("CoreTests");
			settings.PutString("core.s", "text");
			settings.PutInt("core.i", 42);
			// 1L << 40 is 1099511627776, beyond int range, so it checks long storage.
			settings.PutLong("core.l", 1L << 40);
			settings.PutFloat("core.f", 2.5f);
			settings.PutBoolean("core.b", true);

			Assert.Equal("text", settings.GetString("core.s"));
			Assert.Equal(42, settings.GetInt("core.i", 0));
			Assert.Equal(1L << 40, settings.GetLong("core.l", 0));
			Assert.Equal(2.5f, settings.GetFloat("core.f", 0));
			Assert.True(settings.GetBoolean("core.b"));

			settings.Remove("core.i");
			// A removed key falls back to the default passed in.
			Assert.Equal(7, settings.GetInt("core.i", 7));
		}

		[Fact]
		public void DeviceCacheAndFilesKeepWhatWasStored()
		{
			// Each new instance stands for the app started again.
			CacheFactory.CreateInstance<string>(CacheType.SmartCache, "core", "CoreTests").Put("a", "1");
			CacheFactory.CreateInstance<string>(CacheType.SmartCache, "core", "CoreTests").Put("b", "2");
			Assert.Equal("1", CacheFactory.CreateInstance<string>(CacheType.SmartCache, "core", "CoreTests").Get("a"));

			var numbers = CacheFactory.CreateInstance<int>(CacheType.SmartCache, "corei", "CoreTests");
			CacheFactory.CreateInstance<int>(CacheType.SmartCache, "corei", "CoreTests").Put("n", 5);
			// numbers was created before another instance wrote "n", yet reads it, so instances
			// share the stored data.
			Assert.Equal(5, numbers.Get("n"));

			IOUtils.WriteFile("CoreTests", "note.txt", "Café at 21 °C");
			Assert.Equal("Café at 21 °C", IOUtils.ReadFromFile("CoreTests", "note.txt"));
		}

		/// <summary>
		/// Run creates Items, inserts one row and selects all; values come back as strings keyed by
		/// column name, so Id is "1".
		/// </summary>
		class Rows : SqlData
		{
			public Rows(string file = "CoreTests.db") : base(file) { }

			public List<Dictionary<string, string>> Run()
			{
				ExecuteNonQuery("Items", new Dictionary<string, string> { { "Id", SqliteDbType.AutoIncrementPrimary }, { "Name", SqliteDbType.Text } }, QueryType.Create);
				// The apostrophe checks that values are quoted into the insert.
				ExecuteNonQuery("Items", new Dictionary<string, string> { { "Name", "it's" } }, QueryType.Insert);
				return ExecuteQuery("SELECT Id, Name FROM Items");
			}
		}

		[Fact]
		public void SqlDataCreatesInsertsAndSelects()
		{
			using (var rows = new Rows())
			{
				var row = Assert.Single(rows.Run());
				Assert.Equal("1", row["Id"]);
				Assert.Equal("it's", row["Name"]);
			}
		}

		[Fact]
		public void SqlDataOpensAgainAfterAFailedOpen()
		{
			string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "CoreTestsRetry.db");
			File.WriteAllText(file, "not a database yet");
			using (var rows = new Rows("CoreTestsRetry.db"))
			{
				// Text that is not a database makes Run throw ObmedorException; a zero-length file
				// is an empty database to SQLite, so the same instance opens it on the next Run.
				Assert.Throws<ObmedorException>(() => rows.Run());
				File.WriteAllText(file, "");
				Assert.Single(rows.Run());
			}
		}

		[Fact]
		public void GenericSQLiteKeepsEachFileItsBytesAndItsErrors()
		{
			var first = GenericSQLite.GetInstance("CoreTestsFirst.db");
			var second = GenericSQLite.GetInstance("CoreTestsSecond.db");
			first.ExecuteQuery("Blobs", new Dictionary<string, string> { { "Id", "integer primary key" }, { "Data", "blob" } }, QueryType.Create, null);
			first.ExecuteQuery("Blobs", new Dictionary<string, string> { { "Id", "1" } }, QueryType.Insert, null);
			first.ExecuteQuery("Blobs", first.FormUpdateQuery("Blobs", new Dictionary<string, byte[]> { { "Data", new byte[] { 1, 2, 255 } } }, "Id = 1"));

			// SQLite's hex() gives upper-case digits, so bytes 1, 2 and 255 read "0102FF".
			Assert.Equal("0102FF", Assert.Single(first.ExecuteSelectQuery("SELECT hex(Data) AS Data FROM Blobs"))["Data"]);
			Assert.Empty(second.ExecuteSelectQuery("SELECT name FROM sqlite_master WHERE name = 'Blobs'"));
			// A second row with Id 1 breaks the primary key and throws.
			Assert.Throws<ObmedorException>(() => first.ExecuteQuery("Blobs", new Dictionary<string, string> { { "Id", "1" } }, QueryType.Insert, null));
		}

		/// <summary>
		/// Invariant culture keeps "." the decimal mark whatever the device's locale.
		/// </summary>
		static double Number(string text) => double.Parse(text, CultureInfo.InvariantCulture);

		[Fact]
		public void UnitsConvertBothWays()
		{
			var f = UnitConversion.Convert("100", "°C", UnitTypeSystem.US);
			Assert.Equal("°F", f.UnitWithoutPrefix);
			Assert.Equal(212, Number(f.Value), 6);
			Assert.Equal(100, Number(UnitConversion.Convert("212", "°F", "°C")), 6);
			Assert.Equal(273.15, Number(UnitConversion.Convert("0", "°C", "K")), 6);

			var gpm = UnitConversion.Convert("1", "l/s", UnitTypeSystem.US);
			Assert.Equal("gpm", gpm.UnitWithoutPrefix);
			// 1 l/s is about 15.8503 US gallons per minute, checked to four places.
			Assert.Equal(15.8503, Number(gpm.Value), 4);
			var ls = UnitConversion.Convert("15.850323141", "gpm", UnitTypeSystem.SI);
			Assert.Equal("l/s", ls.UnitWithoutPrefix);
			Assert.Equal(1, Number(ls.Value), 6);

			Assert.Equal("°C", UnitConversion.Convert("21", "°C", UnitTypeSystem.SI).UnitWithoutPrefix);
			// Units with no US counterpart, like %, pass through with their value unchanged.
			Assert.Equal("50", UnitConversion.Convert("50", "%", UnitTypeSystem.US).Value);

			Assert.Equal(5000, Number(UnitConversion.Convert("5", "km", "m")), 6);
			var volts = UnitConversion.Convert("3", "V", UnitTypeSystem.SI);
			Assert.Equal("V", volts.UnitWithoutPrefix);
			Assert.Equal("3", volts.Value);
		}

		[Theory]
		[InlineData("localhost:8443", true)]
		[InlineData("10.1.2.3", true)]
		[InlineData("", false)]
		[InlineData("bad host!", false)]
		[InlineData("1.2.3.999", false)]
		public void ServerAddressForms(string address, bool valid)
		{
			Assert.Equal(valid, FieldValidation.EvaluateIpAddressFormat(address));
		}

		[Fact]
		public void EveryTextResolves()
		{
			var fields = typeof(CyvoVo.ResourceStringConstants).GetFields(BindingFlags.Public | BindingFlags.Static);
			// The count is fixed too, so adding or removing a text fails here.
			Assert.Equal(164, fields.Length);
			Assert.Empty(fields.Where(f => string.IsNullOrEmpty((string)f.GetValue(null))).Select(f => f.Name));
		}
	}
}
