/*
 * Checks that graphics open in a web view after log-on, that a link followed inside a graphic
 * opens on its own activity, and that a server that stops answering brings up the time-out
 * message. OpenPlant logs on, opens Plant on the System tab and waits for Occupancy at row 3, so
 * each test starts from the same list. The time-out test starts and pauses a ServerFixture of its
 * own, so the class's shared one keeps answering.
 */
using CyvoVo;
using Xunit;

namespace EVVOVEL.Tests
{
	public class GraphicsTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture server;

		public GraphicsTests(ServerFixture server)
		{
			this.server = server;
		}

		// Logs on and opens Plant on the System tab.
		static void OpenPlant(Device device, ServerFixture server)
		{
			device.LogOn(server);
			device.Run("tab 1");
			device.Until("[1] Plant");
			device.Run("item android:List 1");
			device.Until("[3] Occupancy");
		}

		[Fact]
		public void OpensTheGraphicAfterTheWebLogOn()
		{
			using (var device = new Device())
			{
				OpenPlant(device, server);
				device.Run("item android:List 1");
				device.Until("[1] Floor Plan");
				Assert.Contains("activity GraphicsWebViewActivity \"Floor Plan\"", device.Run("item android:List 1"));
				string screen = device.Until("CustomWebView \"https://" + server.Address + "/gwt.html##new_window<>Administration<>Local<>/Server%201/Plant/Floor%201/Floor%20Plan ");
				// No dialog on the screen means the graphic loaded without an error or log-in
				// prompt.
				Assert.DoesNotContain("dialog", screen);
			}
		}

		[Fact]
		public void OpensALinkFollowedInTheGraphicOnAScreenOfItsOwn()
		{
			using (var device = new Device())
			{
				OpenPlant(device, server);
				device.Run("item android:List 1");
				device.Until("[1] Floor Plan");
				device.Run("item android:List 1");
				device.Until("CustomWebView \"https://" + server.Address + "/gwt.html");
				// "link 0" follows the first link in the page.
				Assert.Contains("activity GraphicNewUrlLoadActivity \"Site Overview\"", device.Run("link 0"));
				string screen = device.Until("CustomWebView \"https://" + server.Address + "/pages/Site%20Overview ");
				Assert.DoesNotContain("dialog", screen);
				// Back on the graphic's screen its own page is shown again, not the log-in page.
				Assert.Contains("activity GraphicsWebViewActivity", device.Run("up"));
				// The wait gives the graphic's page time to reload before the URL is read.
				screen = device.Run("wait 3");
				Assert.Contains("CustomWebView \"https://" + server.Address + "/gwt.html##", screen);
				Assert.DoesNotContain("dialog", screen);
			}
		}

		[Fact]
		public void ShowsTheTimeOutWhenTheServerStopsAnswering()
		{
			using (var stopping = new ServerFixture())
			using (var device = new Device())
			{
				OpenPlant(device, stopping);
				// Pause sends SIGSTOP, so the server still accepts the connection but never
				// replies.
				stopping.Pause();
				Assert.Contains("activity GraphicsWebViewActivity \"Occupancy\"", device.Run("item android:List 3"));
				// Waits 25 seconds so the app's time-out can pass before Until starts its own
				// wait.
				device.Run("wait 25");
				string screen = device.Until(ResourceStringConstants.TIMEOUTTITLE);
				Assert.Contains(ResourceStringConstants.LOGON_CONNECTION_TIMEOUT_ERROR, screen);
				// The web view is gone once the time-out message is shown.
				Assert.DoesNotContain("CustomWebView", screen);
			}
		}
	}
}
