/*
 * Checks the alarm filter screens after log-on: saving, applying, clearing, editing, showing,
 * deleting and validating filters. OpenFilters logs on, waits for the alarm "Controller offline"
 * so alarms are listed, and opens FilterAlarms from the menu. Save then opens a new filter, fills
 * its name, text and priority ranges, ticks the priority box and returns the screen after saving.
 * The tests check the alarm tab title and which alarm texts are listed to tell what a filter left
 * in.
 */
using CyvoVo;
using Xunit;

namespace EVVOVEL.Tests
{
	public class FilterTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture server;

		public FilterTests(ServerFixture server)
		{
			this.server = server;
		}

		/// <summary>
		/// Not static because it logs on to the class's server field.
		/// </summary>
		Device OpenFilters()
		{
			var device = new Device();
			device.LogOn(server);
			device.Until("Controller offline");
			Assert.Contains("activity FilterAlarms", device.Run("menu menu_filter"));
			return device;
		}

		/// <summary>
		/// priorities is a comma-separated list of "from - to" ranges, typed as one string.
		/// </summary>
		static string Save(Device device, string name, string text, string priorities)
		{
			Assert.Contains("activity EditFilter", device.Run("menu action_new"));
			device.Run("type saveFilterEditTextID " + name);
			device.Run("type editlabelText " + text);
			device.Run("type PrioritySelectedPrioritiesTextID " + priorities);
			device.Run("set filterPriorityCheckBox true");
			return device.Run("tap SaveFilterButtonID");
		}

		[Fact]
		public void AppliesAndClearsAFilter()
		{
			using (var device = OpenFilters())
			{
				// Overlapping ranges list an alarm once.
				Assert.Contains("[0] Lows | Details", Save(device, "Lows", "low", "300 - 600, 500 - 600"));
				// Tapping the saved filter's row applies it and returns to the alarm list.
				string screen = device.Run("item filterListView 0");
				Assert.Contains("tabs [Alarm (1/2)]", screen);
				Assert.Contains("Tank level low", screen);
				Assert.Contains("Loop pressure low", screen);
				// Water flow low matches the text "low" but is still dropped, so the priority
				// ranges narrow the result too.
				Assert.DoesNotContain("Water flow low", screen);
				Assert.DoesNotContain("Room temperature high", screen);
				device.Run("menu menu_filter");
				// With the filter gone the alarm list shows Water flow low again, and Until waits
				// for the tab title to change.
				Assert.Contains("Water flow low", device.Until("tabs [Alarm (3/9)]"));

				// The editor's Apply filter, after the saved filter is cleared, filters on its text alone.
				device.Run("menu menu_filter");
				device.Run("menu action_new");
				device.Run("type editlabelText low");
				// Water flow low is listed this time because no priority range was set.
				Assert.Contains("Water flow low", device.Run("tap FilterWithoutSavingID"));
				device.Until("tabs [Alarm (1/3)]");
			}
		}

		[Fact]
		public void EditsAFilter()
		{
			using (var device = OpenFilters())
			{
				Save(device, "Temps", "temp", "100 - 500");
				device.Run("tap filterDetailButton");
				// Cancel on the detail screen opens the editor with the saved ranges filled in.
				Assert.Contains("PrioritySelectedPrioritiesTextID EditText \"100 - 500\"", device.Run("tap cancelDeleteButton"));
				device.Run("type saveFilterEditTextID Warm");
				device.Run("type PrioritySelectedPrioritiesTextID 0 - 100, 500 - 600");
				string screen = device.Run("tap SaveFilterButtonID");
				// Saving under the new name replaces Temps instead of adding a second row.
				Assert.Contains("[0] Warm | Details", screen);
				Assert.DoesNotContain("Temps", screen);
				screen = device.Run("tap filterDetailButton");
				// The text "temp" was kept although only the name and ranges were retyped.
				Assert.Contains("alarmTextFilterDisplay TextView \"temp\"", screen);
				Assert.Contains("priorityFilterDisplayRange TextView \"0 - 100, 500 - 600\"", screen);
			}
		}

		[Fact]
		public void ShowsAndDeletesAFilter()
		{
			using (var device = OpenFilters())
			{
				Save(device, "Temps", "temp", "100 - 500");
				string screen = device.Run("tap filterDetailButton");
				Assert.Contains("filterNameDisplay TextView \"Temps\"", screen);
				Assert.Contains("priorityFilterDisplayRange TextView \"100 - 500\"", screen);
				// The confirm removes the filter from the list at once.
				Assert.DoesNotContain("Temps", device.Run("tap confirmDeleteButton"));
				device.Run("back");
				// Reopening the filter list shows the delete stuck.
				Assert.DoesNotContain("Temps", device.Run("menu menu_filter"));
			}
		}

		[Fact]
		public void EditorRejectsBadInput()
		{
			using (var device = OpenFilters())
			{
				Save(device, "Temps", "temp", "100 - 500");
				device.Run("menu action_new");
				// Without a closing quote this matches only the start of the toast.
				Assert.Contains("toast \"" + ResourceStringConstants.ENTERFILTERNAME, device.Run("tap SaveFilterButtonID"));
				device.Run("type saveFilterEditTextID Temps");
				Assert.Contains("toast \"" + ResourceStringConstants.FILTERNAMETAKEN, device.Run("tap SaveFilterButtonID"));
				device.Run("type saveFilterEditTextID Other");
				// Each pair holds an input and the toast it must raise; the editor stays open
				// after every refusal, so one form is reused for all five.
				foreach (var bad in new[] {
					new[] { "100", ResourceStringConstants.INVALIDPRIORITYRANGE },
					new[] { "500 - 100", ResourceStringConstants.FROMPRIORITYGREATER },
					new[] { " - 100", ResourceStringConstants.EMPTYPRIORITYVALUE },
					new[] { "0 - 1001", ResourceStringConstants.PRIORITYVALUELIMIT },
					new[] { "a - 100", ResourceStringConstants.DIGITVALIDATIONMESSAGE } })
				{
					device.Run("type PrioritySelectedPrioritiesTextID " + bad[0]);
					string screen = device.Run("tap SaveFilterButtonID");
					Assert.Contains("toast \"" + bad[1] + "\"", screen);
					Assert.Contains("activity EditFilter", screen);
				}
				// 0 - 1000 is accepted while 0 - 1001 was refused, so 1000 is the highest allowed
				// value; the new filter lands at row 1 after Temps.
				device.Run("type PrioritySelectedPrioritiesTextID 0 - 1000");
				Assert.Contains("[1] Other | Details", device.Run("tap SaveFilterButtonID"));
			}
		}
	}
}
