/*
 * Drives the Alarm tab through a Device that answers each command with its screen as text, logged
 * on to one ServerFixture that every test in the class shares. Rows cuts a list's rows out of that
 * text, and Loaded is what Until waits for before reading any list. AcknowledgeElsewhere changes
 * the server from this process, so the device has to notice the change on its own. Since one test
 * may already have moved alarms, the checks find alarms by source name and by group totals.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Runtime;
using CyvoVo;
using EVVOVEL.Common;
using EVVOVEL.Common.Args;
using EVVOVEL.Common.Business;
using EVVOVEL.Common.Model;
using EVVOVELCore;
using Xunit;

namespace EVVOVEL.Tests
{
	/// <summary>
	/// The Alarm tab. The tests share one server, so each finds its alarms by the rows it sees.
	/// </summary>
	public class AlarmTests : IClassFixture<ServerFixture>
	{
		/// <summary>
		/// Screen text of the alarm count once all nine alarms have loaded; reading lists before it
		/// shows could count a half-filled screen.
		/// </summary>
		const string Loaded = "alarm_count TextView \"9\"";

		readonly ServerFixture server;

		public AlarmTests(ServerFixture server)
		{
			this.server = server;
		}

		/// <summary>The rows a list shows on the screen.</summary>
		static string[] Rows(string screen, string list)
		{
			// Finds the first line naming the list's ListView, skips that header and keeps the
			// following lines whose first non-blank character is '[', stopping at the first that
			// is not. A header followed by "[0]100| Room Temp |", "[1]50| Valve |" and a button
			// line gives those two rows; a list not on screen gives an empty array.
			return screen.Split('\n').SkipWhile(l => !l.Contains(list + " ListView")).Skip(1).TakeWhile(l => l.TrimStart().StartsWith("[")).ToArray();
		}

		static void Wait(Action<UIEventHandler> call)
		{
			// The handler completes the task on the first callback, TrySetResult lets any later
			// callback pass, and after 30 seconds without one the test fails with "no answer".
			var answer = new TaskCompletionSource<bool>();
			call((sender, e) => answer.TrySetResult(true));
			Assert.True(answer.Task.Wait(30000), "no answer");
		}

		/// <summary>Another user acknowledges an alarm: the app's business layer in this process.</summary>
		void AcknowledgeElsewhere(string id)
		{
			// Runs the app's start-up so the business layer has its settings name, then fills the
			// process-wide BootStrapper fields the calls read; the log-on is awaited before the
			// acknowledge is sent.
			new EVVOVEL.Droid.App(IntPtr.Zero, JniHandleOwnership.DoNotTransfer).OnCreate();
			BootStrapper.ServerName = server.Address;
			BootStrapper.UserName = "admin";
			BootStrapper.Password = "admin";
			BootStrapper.DeviceId = Android.OS.Build.Serial;
			Wait(h => LoginBusiness.LogOnToServer(new LoginModel(server.Address, "admin", "admin", false), h));
			Wait(h => AlarmBusiness.AcknowledgeAlarms(new object[] { id }, h));
		}

		[Fact]
		public void AlarmsAreListedInGroupsWithCountsSortedRefreshedAndPolled()
		{
			using (var device = new Device())
			{
				device.LogOn(server);
				string screen = device.Until(Loaded);
				string[] active = Rows(screen, "alarm_alarmListView"), acknowledged = Rows(screen, "alarm_acknowledgeListView"), reset = Rows(screen, "alarm_resetListView");
				// However the groups were shifted by other tests, the three lists together hold
				// the nine alarms.
				Assert.Equal(9, active.Length + acknowledged.Length + reset.Length);
				// The tab title shows the active count over the total, e.g. "Alarm (6/9)" with six
				// active rows.
				Assert.Contains("tabs [Alarm (" + active.Length + "/9)]", screen);
				Assert.Contains("ActiveAlarms Button \"" + active.Length + "\"", screen);
				Assert.Contains("AcknowledgeAlarms Button \"" + acknowledged.Length + "\"", screen);
				Assert.Contains("ResetAlarms Button \"" + reset.Length + "\"", screen);
				Assert.Contains(active, r => r.Contains("| Supply Temp |"));

				// The first tap on a header sorts descending.
				string[] sorted = Rows(device.Run("tap alarm_column_1_col_1"), "alarm_alarmListView");
				// For "[0]100| Room Temp |" the text before the first '|' is "[0]100", and the
				// part after ']' leaves the priority "100".
				int[] priorities = sorted.Select(r => int.Parse(r.Split('|')[0].Split(']')[1])).ToArray();
				Assert.Equal(priorities.OrderByDescending(p => p), priorities);

				device.Run("menu menu_refresh");
				device.Run("wait 2");
				Assert.Equal(sorted, Rows(device.Until(Loaded), "alarm_alarmListView"));
				device.Run("refresh refresher");
				device.Run("wait 3");
				// After a pull-to-refresh the refresher's line must end right after its type, with
				// no further state text on it.
				Assert.Contains("refresher ScrollChildSwipeRefreshLayout\n", device.Until(Loaded));

				AcknowledgeElsewhere("AE-0002");
				// No tap follows the acknowledge: the device must pick it up by polling, and Until
				// waits for the active count to drop by one.
				screen = device.Until("tabs [Alarm (" + (active.Length - 1) + "/9)]");
				Assert.Contains(Rows(screen, "alarm_acknowledgeListView"), r => r.Contains("| Supply Temp |"));
				Assert.DoesNotContain(Rows(screen, "alarm_alarmListView"), r => r.Contains("| Supply Temp |"));
			}
		}

		[Fact]
		public void AcknowledgeMovesTheSelectedAlarms()
		{
			using (var device = new Device())
			{
				device.LogOn(server);
				string screen = device.Until(Loaded);
				Assert.Equal(3, Rows(screen, "alarm_resetListView").Length);
				// With nothing selected, opening the active group shows the Acknowledge button
				// disabled.
				Assert.Contains("AcknowledgeButton Button \"Acknowledge\" disabled", device.Run("tap alarm_alarmButton"));
				screen = device.Run("item alarm_alarmListView 0");
				Assert.Contains("Room Temp", Rows(screen, "alarm_alarmListView")[0]);
				Assert.Contains("AcknowledgeButton Button \"Acknowledge\"\n", screen);
				device.Run("back");
				device.Run("tap alarm_resetButton");
				// An alarm picked by hand before select-all is let go again by one tap.
				string kept = Rows(device.Run("item alarm_resetListView 0"), "alarm_resetListView")[0];
				Assert.Contains("AcknowledgeButton Button \"Acknowledge\"\n", device.Run("tap ResetAlarms"));
				device.Run("item alarm_resetListView 0");
				device.Run("tap AcknowledgeButton");

				screen = device.Until("ResetAlarms Button \"1\"");
				// Only kept stays in the reset group; Room Temp, picked in the active group before
				// switching tabs, is acknowledged with the two other reset alarms.
				Assert.Equal(new[] { kept }, Rows(screen, "alarm_resetListView"));
				Assert.DoesNotContain(Rows(screen, "alarm_alarmListView"), r => r.Contains("| Room Temp |"));
				string[] acknowledged = Rows(screen, "alarm_acknowledgeListView");
				foreach (string source in new[] { "Room Temp", "Valve", "AS1" })
					Assert.Contains(acknowledged, r => r.Contains("| " + source + " |"));
			}
		}

		[Fact]
		public void DetailsShowTheAlarmAndOpenItsSourcePoint()
		{
			using (var device = new Device())
			{
				device.LogOn(server);
				string screen = device.Until(Loaded);
				// Room Temp may already be acknowledged, so the list holding it is chosen first
				// and its row found by name before the long press opens the detail.
				string list = Rows(screen, "alarm_alarmListView").Any(r => r.Contains("| Room Temp |")) ? "alarm_alarmListView" : "alarm_acknowledgeListView";
				screen = device.Run("hold " + list + " " + Array.FindIndex(Rows(screen, list), r => r.Contains("| Room Temp |")));
				Assert.Contains("activity AlarmDetailActivity", screen);
				Assert.Contains("alarmDetailSourceNameCaptionTextView TextView \"" + ResourceStringConstants.SOURCENAME + "\"", screen);
				Assert.Contains("alarmDetailSourceNameDataTextView TextView \"Room Temp\"", screen);
				Assert.Contains("alarmDetailSourceDataTextView TextView \"/Server 1/Plant/Floor 1/Room Temp\"", screen);
				Assert.Contains("alarmDetailAlarmTextDataTextView TextView \"Room temperature high\"", screen);
				Assert.Contains("alarmDetailPriorityDataTextView TextView \"100\"", screen);
				Assert.Contains("alarmDetailStateDataTextView TextView \"" + (list == "alarm_alarmListView" ? ResourceStringConstants.ALARM : ResourceStringConstants.ACKNOWLEDGED) + "\"", screen);
				Assert.Contains("alarmDetailCategoryDataTextView TextView \"OutOfRange\"", screen);

				device.Run("tap alarmDetailSourceLayout");
				Assert.Contains("pointDetailNameDataTextView TextView \"Room Temp\"", device.Until("activity PointDetailActivity"));

				// An alarm with no alarm point in the tree opens its source too.
				device.Run("back");
				device.Run("back");
				screen = device.Until(Loaded);
				list = Rows(screen, "alarm_alarmListView").Any(r => r.Contains("| Supply Temp |")) ? "alarm_alarmListView" : "alarm_acknowledgeListView";
				device.Run("hold " + list + " " + Array.FindIndex(Rows(screen, list), r => r.Contains("| Supply Temp |")));
				device.Run("tap alarmDetailSourceLayout");
				Assert.Contains("pointDetailNameDataTextView TextView \"Supply Temp\"", device.Until("activity PointDetailActivity"));
			}
		}

		[Fact]
		public void NetworkAlertShowsWithoutNetworkAndRetryReloads()
		{
			using (var device = new Device())
			{
				device.LogOn(server);
				int active = Rows(device.Until(Loaded), "alarm_alarmListView").Length;
				device.Run("network off");
				string screen = device.Until("activity NetworkAlertActivity");
				Assert.Contains("dialog \"" + ResourceStringConstants.LOGON_NOT_CONNECTED_TO_NETWORK_ERROR_TITLE + "\" \"" + ResourceStringConstants.LOGON_NOT_CONNECTED_TO_NETWORK_ERROR + "\"", screen);
				Assert.Contains("positive \"" + ResourceStringConstants.RETRY + "\"", screen);

				// The acknowledge runs in this process, not on the device, so it reaches the
				// server while the device is offline.
				AcknowledgeElsewhere("AE-0003");
				device.Run("network on");
				// Retry returns to CustomSystemAlarmActivity, whose reload must show the
				// acknowledge made while offline.
				Assert.Contains("activity CustomSystemAlarmActivity", device.Run("dialog positive"));
				screen = device.Until("tabs [Alarm (" + (active - 1) + "/9)]");
				Assert.Contains(Rows(screen, "alarm_acknowledgeListView"), r => r.Contains("| Tank Level |"));
			}
		}
	}
}
