using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Obmedor.Core;
using Obmedor.Core.Cache;
using Obmedor.Core.Configuration;
using Obmedor.Core.Data;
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
			settings.PutLong("core.l", 1L << 40);
			settings.PutFloat("core.f", 2.5f);
			settings.PutBoolean("core.b", true);

			Assert.Equal("text", settings.GetString("core.s"));
			Assert.Equal(42, settings.GetInt("core.i", 0));
			Assert.Equal(1L << 40, settings.GetLong("core.l", 0));
			Assert.Equal(2.5f, settings.GetFloat("core.f", 0));
			Assert.True(settings.GetBoolean("core.b"));

			settings.Remove("core.i");
			Assert.Equal(7, settings.GetInt("core.i", 7));
		}

		class Rows : SqlData
		{
			public Rows() : base("CoreTests.db") { }

			public List<Dictionary<string, string>> Run()
			{
				ExecuteNonQuery("Items", new Dictionary<string, string> { { "Id", SqliteDbType.AutoIncrementPrimary }, { "Name", SqliteDbType.Text } }, QueryType.Create);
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
			Assert.Equal(15.8503, Number(gpm.Value), 4);
			var ls = UnitConversion.Convert("15.850323141", "gpm", UnitTypeSystem.SI);
			Assert.Equal("l/s", ls.UnitWithoutPrefix);
			Assert.Equal(1, Number(ls.Value), 6);

			Assert.Equal("°C", UnitConversion.Convert("21", "°C", UnitTypeSystem.SI).UnitWithoutPrefix);
			Assert.Equal("50", UnitConversion.Convert("50", "%", UnitTypeSystem.US).Value);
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
			Assert.Equal(164, fields.Length);
			Assert.Empty(fields.Where(f => string.IsNullOrEmpty((string)f.GetValue(null))).Select(f => f.Name));
		}
	}
}
