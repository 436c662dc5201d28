/*
 * Checks the point detail screen: writing an analog value, choosing an enum value, forcing and
 * releasing, and refusing a non-numeric entry. OpenPoint goes down two list levels from the System
 * tab and waits until the detail screen names the expected point, so a wrong row fails there. The
 * analog test reopens a new device to read back its stored value.
 */
using CyvoVo;
using Xunit;

namespace EVVOVEL.Tests
{
	public class PointTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture server;

		public PointTests(ServerFixture server)
		{
			this.server = server;
		}

		// Logs on, opens Plant → Floor 1 on the System tab, filters it if asked and taps the point
		// in the given row (unfiltered: 0 Fan, 4 Mode, 6 Room Temp).
		Device OpenPoint(int row, string name, string filter = null)
		{
			var device = new Device();
			device.LogOn(server);
			device.Run("tab 1");
			device.Until("Plant");
			device.Run("item android:List 1");
			device.Until("Supply Temp");
			device.Run("item android:List 1");
			device.Until("Room Temp");
			// The filter is applied before the row is picked, so row numbers refer to the filtered
			// list.
			if (filter != null)
				device.Run("search searchView " + filter);
			device.Run("item android:List " + row);
			device.Until("pointDetailNameDataTextView TextView \"" + name + "\"");
			return device;
		}

		[Fact]
		public void ChangesAnAnalogValueOnTheServer()
		{
			using (var device = OpenPoint(6, "Room Temp"))
			{
				string screen = device.Run("screen");
				// Expects the server's starting value, so no other test in this class may write
				// Room Temp first, as they share one ServerFixture.
				Assert.Contains("pointDetailValueDataTextView TextView \"21.50\"", screen);
				Assert.Contains("pointDetailUnitTextView TextView \"°C\"", screen);
				device.Run("type valueEdit 23.5");
				device.Run("tap saveButton");
				// The entry 23.5 is shown with two decimals as 23.50.
				device.Until("pointDetailValueDataTextView TextView \"23.50\"");
				Assert.Contains("[6] Room Temp | Room temperature | 23.50 | °C", device.Run("back"));
			}
			// A new device with a new log-on still sees 23.50, so the write reached the server.
			using (var device = OpenPoint(6, "Room Temp"))
				Assert.Contains("pointDetailValueDataTextView TextView \"23.50\"", device.Run("screen"));

			// In a filtered list the change goes to the row that was opened.
			using (var device = OpenPoint(0, "Room Temp", "room*"))
			{
				device.Run("type valueEdit 24.5");
				device.Run("tap saveButton");
				device.Until("pointDetailValueDataTextView TextView \"24.50\"");
				Assert.Contains("[0] Room Temp | Room temperature | 24.50 | °C", device.Run("back"));
			}
		}

		[Fact]
		public void ChoosesAnEnumValue()
		{
			using (var device = OpenPoint(4, "Mode"))
			{
				Assert.Contains("pointDetailEnumSpinner Spinner \"Heat\"", device.Run("screen"));
				device.Run("set pointDetailEnumSpinner Cool");
				device.Run("tap saveButton");
				device.Until("pointDetailValueDataTextView TextView \"Cool\"");
			}
		}

		[Fact]
		public void ForcesAndReleasesAValue()
		{
			using (var device = OpenPoint(0, "Fan"))
			{
				device.Run("set pointDetailForceCheckBox true");
				// The value is entered together with the forced state before saving.
				device.Run("type valueEdit 0");
				device.Run("tap saveButton");
				device.Until("pointDetailStateDataTextView TextView \"Forced\"");
				device.Run("set pointDetailForceCheckBox false");
				device.Run("tap saveButton");
				// Releasing the force brings the state back to normal and the value stays 0.
				string screen = device.Until("pointDetailStateDataTextView TextView \"" + ResourceStringConstants.NORMAL + "\"");
				Assert.Contains("pointDetailValueDataTextView TextView \"0\"", screen);
			}
		}

		[Fact]
		public void RefusesAnInvalidEntry()
		{
			using (var device = OpenPoint(6, "Room Temp"))
			{
				device.Run("type valueEdit abc");
				string screen = device.Run("tap saveButton");
				// Text the point cannot take is refused with a dialog.
				Assert.Contains("dialog \"" + ResourceStringConstants.INVALIDVALUEENTEREDTITLE + "\" \"" + ResourceStringConstants.INVALIDVALUEENTEREDMESSAGE + "\"", screen);
			}
		}
	}
}
