/*
 * Checks the effect of settings: the number of decimals, the default tab after the next log-on,
 * when the app logs off in the background, and logging off when the screen goes off. OpenSettings
 * ticks Remember me before logging on, so later log-on screens come back with address and user
 * filled in.
 */
using Xunit;

namespace EVVOVEL.Tests
{
	public class SettingsTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture server;

		public SettingsTests(ServerFixture server)
		{
			this.server = server;
		}

		// Logs on with Remember me ticked and opens the settings from the System tab.
		static void OpenSettings(Device device, ServerFixture server)
		{
			device.Until("submit_button");
			device.Run("set rememberme true");
			device.LogOn(server);
			device.Run("tab 1");
			device.Run("menu menu_settings");
			device.Until("activity SettingsActivity");
		}

		[Fact]
		public void ShowsValuesWithTheChosenDecimals()
		{
			using (var device = new Device())
			{
				OpenSettings(device, server);
				// Choosing 3 decimals turns 45.2 into 45.200 in the list.
				device.Run("set settingsNumberOfDecimalsSpinner 3");
				device.Run("back");
				device.Until("[1] Plant");
				device.Run("item android:List 1");
				Assert.Contains("Supply Temp | Supply water temperature | 45.200 | °C", device.Until("Supply Temp"));
			}
		}

		[Fact]
		public void ShowsTheDefaultTabAfterTheNextLogOn()
		{
			string home;
			using (var device = new Device())
			{
				home = device.Home;
				OpenSettings(device, server);
				Assert.Contains("settingsTabDataTextView TextView \"" + CyvoVo.ResourceStringConstants.LOGINSUMMARY + "\"", device.Run("set settingsSpinner 2"));
			}
			using (var device = new Device(home: home))
			{
				// The password is not kept across runs, so it is typed again.
				device.Until("password EditText \"\"");
				device.Run("type password admin");
				device.Run("tap submit_button");
				// The Custom View tab is selected this time.
				Assert.Contains("System | [Custom View]", device.Until("activity CustomSystemAlarmActivity"));
			}
		}

		[Fact]
		public void LogsOffDirectlyInTheBackgroundAndNeverWhenSoSet()
		{
			using (var device = new Device())
			{
				OpenSettings(device, server);
				// Index 0 is the direct log-off, which the spinner text shows later.
				device.Run("set settingsBackgroundLogOffSpinner 0");
				device.Run("back");
				device.Run("home");
				// Going home then opening again logs off at once, with the password still filled
				// in for this process.
				device.Run("open");
				Assert.Contains("password EditText \"admin\"", device.Until("activity LogOnFavoritesActivity"));
				device.Run("tap submit_button");
				device.Until("activity CustomSystemAlarmActivity");
				device.Run("tab 1");
				device.Run("menu menu_settings");
				Assert.Contains("settingsBackgroundLogOffSpinner Spinner \"" + CyvoVo.ResourceStringConstants.DIRECT + "\"", device.Until("activity SettingsActivity"));
				// With index 4 the app stays logged on after coming back.
				device.Run("set settingsBackgroundLogOffSpinner 4");
				device.Run("back");
				device.Run("home");
				device.Run("open");
				Assert.Contains("activity CustomSystemAlarmActivity", device.Run("wait 1"));
			}
		}

		[Fact]
		public void LogsOffWhenTheScreenGoesOff()
		{
			using (var device = new Device())
			{
				device.Until("submit_button");
				device.Run("set rememberme true");
				device.LogOn(server);
				// Turning the screen off brings back the log-on screen.
				device.Run("screen-off");
				Assert.Contains("password EditText \"admin\"", device.Until("activity LogOnFavoritesActivity"));
			}
		}
	}
}
