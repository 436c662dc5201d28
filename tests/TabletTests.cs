/*
 * Runs the app in its tablet layout against the shared server fixture and checks how the level
 * list and the detail pane share the screen. Tests tell which parts are shown by whether the
 * screen text contains the List and Pane entries. The expand_Collapse menu cycles through three
 * states: pane alone, then list alone, then both again.
 */
using System;
using System.Globalization;
using Xunit;

namespace EVVOVEL.Tests
{
	public class TabletTests : IClassFixture<ServerFixture>
	{
		/// <summary>
		/// Screen entries for the level list and the detail pane; the tests check only whether the
		/// screen text contains them.
		/// </summary>
		const string List = "refresher ScrollChildSwipeRefreshLayout";
		const string Pane = "tablet_detail_container FrameLayout";

		readonly ServerFixture server;

		public TabletTests(ServerFixture server)
		{
			this.server = server;
		}

		// Logs on with the tablet layout and opens Plant on the System tab.
		static Device OpenPlant(ServerFixture server)
		{
			var device = new Device(tablet: true);
			device.LogOn(server);
			device.Run("tab 1");
			device.Until("[1] Plant");
			device.Run("item android:List 1");
			// Waiting for row 8 shows the Plant level has loaded before a caller taps its rows.
			device.Until("[8] ");
			return device;
		}

		[Fact]
		public void OpensAPointInThePaneAndSwitchesItsStates()
		{
			using (var device = OpenPlant(server))
			{
				// With no point chosen yet, the Plant level shows only the list.
				Assert.DoesNotContain(Pane, device.Run("screen"));
				// Supply Temp: list and pane side by side.
				device.Run("item android:List 7");
				string screen = device.Until("pointDetailNameDataTextView TextView \"Supply Temp\"");
				Assert.Contains(List, screen);
				Assert.Contains(Pane, screen);
				// The first press hides the list, the second drops the pane, the third brings both
				// back.
				screen = device.Run("menu expand_Collapse");
				Assert.DoesNotContain(List, screen);
				Assert.Contains("pointDetailValueDataTextView TextView \"45.20\"", screen);
				screen = device.Run("menu expand_Collapse");
				Assert.Contains("[7] Supply Temp", screen);
				Assert.DoesNotContain(Pane, screen);
				screen = device.Run("menu expand_Collapse");
				Assert.Contains(List, screen);
				Assert.Contains("pointDetailNameDataTextView TextView \"Supply Temp\"", screen);
			}
		}

		[Fact]
		public void AcknowledgesASelectedAlarm()
		{
			using (var device = new Device(tablet: true))
			{
				device.LogOn(server);
				device.Until("alarm_count TextView \"9\"");
				Assert.Contains("AcknowledgeButton Button \"Acknowledge\"\n", device.Run("item alarm_alarmListView 1"));
				device.Run("tap AcknowledgeButton");
				device.Until("AcknowledgeAlarms Button \"4\"");
			}
		}

		[Fact]
		public void OpensATrendLogInThePane()
		{
			using (var device = OpenPlant(server))
			{
				// Power Trend: one sample an hour.
				device.Run("item android:List 5");
				string screen = device.Until("trendLogLayout LinearLayout");
				Assert.Contains(List, screen);
				device.Until("[23] ");
				// Invariant culture keeps the slashes literal, so the expected button text does
				// not depend on the machine's date separator.
				string day = DateTime.Now.AddDays(-2).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
				device.Run("tap dateButton");
				device.Run("set datePicker1 " + DateTime.Now.AddDays(-2).ToString("yyyy-MM-dd"));
				Assert.Contains("dateButton Button \"" + day, device.Run("dialog saveButton"));
				// The last day's hourly records fill only rows 0 to 23, so row 30 appearing shows
				// that records for the chosen date have arrived.
				device.Until("[30] ");
				// Split, then the properties bring the pane back beside the list.
				device.Run("menu expand_Collapse");
				// The first press leaves the pane alone on screen, the second leaves the list
				// alone.
				Assert.DoesNotContain(Pane, device.Run("menu expand_Collapse"));
				screen = device.Run("menu action_attributes");
				Assert.Contains(List, screen);
				Assert.Contains("TLName TextView \"Power Trend\"", screen);
				Assert.Contains("TLSource TextView \"Power\"", screen);
				// Home leaves the properties and returns to the trend screen with its search box.
				Assert.Contains("trend_searchview", device.Run("menu action_home"));
			}
		}
	}
}
