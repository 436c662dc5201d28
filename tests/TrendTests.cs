/*
 * Opens trend logs on the System tab and checks their record lists, paging, time range choice and
 * properties screen. OpenTrend taps a path of rows, folders first and the trend log last, and
 * returns the screen once the given row has appeared. FirstRow takes row 0 out of a screen so
 * tests can tell pages apart. Power Trend keeps one sample an hour, so the last day gives rows 0
 * to 23.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using CyvoVo;
using Xunit;

namespace EVVOVEL.Tests
{
	public class TrendTests : IClassFixture<ServerFixture>
	{
		const string PowerTrend = "activity TrendLogActivity \"Power Trend\"";

		readonly ServerFixture server;

		public TrendTests(ServerFixture server)
		{
			this.server = server;
		}

		// Logs on and taps the rows on the System tab: folders, then the trend log; returns once
		// the trend screen shows the given row.
		static string OpenTrend(Device device, ServerFixture server, string lastRow, params int[] rows)
		{
			device.LogOn(server);
			device.Run("tab 1");
			device.Until("[1] ");
			// Every row but the last opens a folder; rows needs at least one entry, since
			// rows.Length - 1 would otherwise index -1 and throw.
			for (int i = 0; i < rows.Length - 1; i++)
			{
				device.Run("item android:List " + rows[i]);
				device.Until("[8] ");
			}
			device.Run("item android:List " + rows[rows.Length - 1]);
			device.Until("activity TrendLogActivity");
			return device.Until(lastRow);
		}

		static string FirstRow(string screen)
		{
			// The dot stops at a line break, so this gives the rest of row 0's line, or an empty
			// string if there is none.
			return Regex.Match(screen, @"\[0\] .*").Value;
		}

		[Fact]
		public void ListsTheRecordsOfTheLastDay()
		{
			using (var device = new Device())
			{
				// Plant, Power Trend: one sample an hour.
				string screen = OpenTrend(device, server, "[23] ", 1, 5);
				Assert.Contains(PowerTrend, screen);
				Assert.DoesNotContain("[24] ", screen);
				Assert.Contains("| 12.50", FirstRow(screen));
				// All 24 records fit on one page of 50, so Next is disabled.
				Assert.Contains("btnNext Button \"Next\" disabled", screen);
			}
		}

		[Fact]
		public void PagesNextAndPrevious()
		{
			using (var device = new Device())
			{
				// Plant, Floor 1, Room Temp Trend: 96 samples in the last day, 50 a page.
				string screen = OpenTrend(device, server, "[49] ", 1, 1, 7);
				Assert.DoesNotContain("[50] ", screen);
				Assert.Contains("btnPrev Button \"Previous\" disabled", screen);
				string first = FirstRow(screen);
				// Next brings no page without network; Previous then leads back to the first page.
				device.Run("network off");
				device.Run("tap btnNext");
				device.Run("tap btnNext");
				device.Run("network on");
				screen = device.Run("tap btnPrev");
				Assert.Equal(first, FirstRow(screen));
				Assert.Contains("btnPrev Button \"Previous\" disabled", screen);
				device.Run("tap btnNext");
				screen = device.Until("btnNext Button \"Next\" disabled");
				// The second page holds the remaining 96 - 50 = 46 records, rows 0 to 45.
				Assert.Contains("[45] ", screen);
				Assert.DoesNotContain("[46] ", screen);
				Assert.NotEqual(first, FirstRow(screen));
				device.Run("tap btnPrev");
				screen = device.Until("[49] ");
				Assert.Equal(first, FirstRow(screen));
				Assert.Contains("btnPrev Button \"Previous\" disabled", screen);
			}
		}

		[Fact]
		public void ChoosesATimeRange()
		{
			using (var device = new Device())
			{
				OpenTrend(device, server, "[23] ", 1, 5);
				string yesterday = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd");
				device.Run("tap date");
				device.Until("activity DateTimePickerActivity");
				device.Run("set datePicker1 " + yesterday);
				device.Run("set timePicker1 12:00");
				device.Run("set datePicker2 " + yesterday);
				device.Run("set timePicker2 6:00");
				// A From time of 12:00 after a To time of 6:00 on the same day is refused with the
				// FROMDATEGREATER message; the dialog is dismissed and the times are set the other
				// way round.
				Assert.Contains(ResourceStringConstants.FROMDATEGREATER, device.Run("tap saveButton"));
				device.Run("dialog positive");
				device.Run("set timePicker1 6:00");
				device.Run("set timePicker2 12:00");
				device.Run("tap saveButton");
				// The last day's rows stay until the chosen range's records arrive.
				string screen = device.Until(PowerTrend);
				// Polls at most 30 times, a second apart, while the old row 23 remains; if it
				// never goes, the row assertions below fail.
				for (int i = 0; i < 30 && screen.Contains("[23] "); i++)
					screen = device.Run("wait 1");
				// The six-hour range yields six rows, 0 to 5.
				Assert.Contains("[5] ", screen);
				Assert.DoesNotContain("[6] ", screen);
				string day = DateTime.Now.AddDays(-1).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
				Assert.Contains("date Button \"" + day + " 06:00:00 - " + day + " 12:00:00\"", screen);
			}
		}

		[Fact]
		public void OpensTheSourcePoint()
		{
			using (var device = new Device())
			{
				OpenTrend(device, server, "[23] ", 1, 5);
				// The properties view replaces the record list: no search box and no rows.
				string screen = device.Run("menu action_property");
				Assert.Contains("activity TrendLogActivity \"" + ResourceStringConstants.PROPERTIES + "\"", screen);
				Assert.Contains("PropertiesViewDesc TextView \"Power, every hour\"", screen);
				Assert.Contains("propTrendSource TextView \"Power\"", screen);
				Assert.DoesNotContain("searchTrend", screen);
				Assert.DoesNotContain("[0] ", screen);
				device.Run("tap propTrendSourceRowLayout");
				screen = device.Until("activity PointDetailActivity");
				Assert.Contains("pointDetailNameDataTextView TextView \"Power\"", screen);
				Assert.Contains("pointDetailUnitTextView TextView \"kW\"", screen);

				device.Run("back");
				// Back from the point detail returns to the properties; action_back then restores
				// the list with its search box and all 24 rows.
				screen = device.Run("menu action_back");
				Assert.Contains("searchTrend SearchView", screen);
				Assert.Contains("[23] ", screen);
			}
		}
	}
}
