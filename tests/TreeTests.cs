/*
 * Drives the phone layout through the System and Custom View trees, checking rows, titles and
 * navigation in the screen text the device returns. OpenPlant logs on and opens the Plant folder,
 * where most tests start. Each test takes its own Device in a using block, so the device is
 * disposed at the end. SetValue changes a point on the server over the DataExchange endpoint, so a
 * test can check that the open list picks up the new value.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using CyvoVo;
using Xunit;

namespace EVVOVEL.Tests
{
	/// <summary>
	/// The System and Custom View trees: browsing, refresh, live values and alarm objects.
	/// </summary>
	public class TreeTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture server;

		public TreeTests(ServerFixture server)
		{
			this.server = server;
		}

		/// <summary>Logs on and opens the System tab's Plant folder.</summary>
		static string OpenPlant(Device device, ServerFixture server)
		{
			device.LogOn(server);
			device.Run("tab 1");
			// Checking that row 1 is Plant guards the tap on row 1 that follows.
			Assert.Contains("[1] Plant | Plant room", device.Until("Plant | Plant room"));
			device.Run("item android:List 1");
			// Returns the screen once the Plant rows have loaded, so callers can assert on them
			// directly.
			return device.Until("Supply Temp");
		}

		[Fact]
		public void BrowsesIntoAFolderAndBack()
		{
			using (var device = new Device())
			{
				string screen = OpenPlant(device, server);
				Assert.Contains("activity CustomSystemAlarmActivity \"Plant\"", screen);
				Assert.Contains("Supply Temp | Supply water temperature | 45.20 | °C", screen);
				Assert.Contains("Floor 1 | First floor", screen);
				device.Run("item android:List 1");
				screen = device.Until("Room Temp | Room temperature | 21.50 | °C");
				Assert.Contains("activity CustomSystemAlarmActivity \"Floor 1\"", screen);
				Assert.Contains("Mode | Operating mode | Heat", screen);
				// Up returns to Plant; back from Plant then reaches the System root, titled with
				// the SYSTEM resource string.
				device.Run("up");
				screen = device.Until("Supply Temp");
				Assert.Contains("activity CustomSystemAlarmActivity \"Plant\"", screen);
				Assert.Contains("[7] Supply Temp | Supply water temperature | 45.20 | °C", screen);
				device.Run("back");
				screen = device.Until("Custom View | Chosen points");
				Assert.Contains("[0] Custom View | Chosen points", screen);
				Assert.Contains("activity CustomSystemAlarmActivity \"" + ResourceStringConstants.SYSTEM + "\"", screen);
			}
		}

		[Fact]
		public void ShowsTheCustomViewTab()
		{
			using (var device = new Device())
			{
				device.LogOn(server);
				device.Run("tab 2");
				string screen = device.Until("Outside Temp");
				Assert.Contains("[0] Outside Temp | Outside air temperature | 8.50 | °C", screen);
				Assert.Contains("activity CustomSystemAlarmActivity \"" + ResourceStringConstants.CUSTOMVIEW + "\"", screen);

				// Back at the root sends the app to the background; the search box still works after.
				device.Run("back");
				device.Run("open");
				Assert.Contains("activity SavedSearchViewActivity", device.Run("tap searchView"));
			}
		}

		[Fact]
		public void RefreshReloadsTheLevel()
		{
			using (var device = new Device())
			{
				OpenPlant(device, server);
				// The refresh command reports the layout as refreshing at once; three seconds
				// later the flag must be gone and rows such as Tank Level still listed.
				Assert.Contains("refresher ScrollChildSwipeRefreshLayout refreshing", device.Run("refresh refresher"));
				device.Run("wait 3");
				string screen = device.Run("screen");
				Assert.DoesNotContain("refreshing", screen);
				Assert.Contains("Tank Level | Expansion tank level | 2.40 | m", screen);
			}
		}

		[Fact]
		public void ShowsAChangedValueAfterAPoll()
		{
			using (var device = new Device())
			{
				Assert.Contains("Pressure | Loop pressure | 101.30 | kPa", OpenPlant(device, server));
				// The server is sent 99.5 and the list shows it with two decimals as 99.50, like
				// 101.30 before; waiting on that text allows time for the next poll.
				SetValue("01/Server 1/Plant/Pressure", "99.5");
				Assert.Contains("[6] Pressure | Loop pressure | 99.50 | kPa", device.Until("99.50"));
			}
		}

		[Fact]
		public void OpensAnAlarmObject()
		{
			using (var device = new Device())
			{
				OpenPlant(device, server);
				device.Run("item android:List 1");
				// Row 2 of Floor 1 is an alarm object, shown with its message and the ALARM state
				// string in place of a value and unit.
				Assert.Contains("[2] High Temp Alarm | Room temperature above 25 °C | " + ResourceStringConstants.ALARM, device.Until("High Temp Alarm"));
				device.Run("item android:List 2");
				string screen = device.Until("activity PointAlarmDetailActivity");
				Assert.Contains("alarmDetailAlarmNameDataTextView TextView \"High Temp Alarm\"", screen);
				Assert.Contains("alarmDetailStateDataTextView TextView \"" + ResourceStringConstants.ALARM + "\"", screen);
				Assert.Contains("alarmDetailSourceNameDataTextView TextView \"Room Temp\"", screen);
				Assert.Contains("alarmDetailSourceDataTextView TextView \"01/Server 1/Plant/Floor 1/Room Temp\"", screen);
				// Back from the alarm detail returns to Floor 1, not to the root.
				Assert.Contains("activity CustomSystemAlarmActivity \"Floor 1\"", device.Run("back"));
			}
		}

		/// <summary>Sets a value on the server as another client would: a plain SetValues request.</summary>
		void SetValue(string id, string value)
		{
			// Posts a SOAP SetValuesRequest with Basic authorization, whose header value is the
			// base64 of the UTF-8 user:password pair.
			var request = (HttpWebRequest)WebRequest.Create("https://" + server.Address + "/EWS/DataExchange");
			request.Method = "POST";
			request.ContentType = "application/soap+xml; charset=utf-8";
			request.Headers["Authorization"] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("admin:admin"));
			byte[] body = Encoding.UTF8.GetBytes("<Envelope><Body><SetValuesRequest><SetValuesItems><ValueItem><Id>" + id + "</Id><Value>" + value
				+ "</Value><ForceValue>0</ForceValue></ValueItem></SetValuesItems></SetValuesRequest></Body></Envelope>");
			using (var stream = request.GetRequestStream())
				stream.Write(body, 0, body.Length);
			// GetResponse throws a WebException on an error status, failing the test; otherwise
			// the body must report success.
			using (var response = new StreamReader(request.GetResponse().GetResponseStream()))
				Assert.Contains("<Success>true</Success>", response.ReadToEnd());
		}
	}
}
