/*
 * Checks the log-on screen: remembering server and user across restarts, logging off, and the
 * toast for each kind of failed log-on. The restarts reuse the first device's Home, so the later
 * runs read what earlier ones stored. ShowsEachLogOnErrorAndStaysUsable walks one tablet device
 * through a run of bad inputs, each leaving the screen usable for the next, then logs on.
 */
using System.Net;
using System.Net.Sockets;
using CyvoVo;
using Xunit;

namespace EVVOVEL.Tests
{
	public class LogOnOffTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture server;

		public LogOnOffTests(ServerFixture server)
		{
			this.server = server;
		}

		[Fact]
		public void RemembersServerAndUserOnlyWhenTicked()
		{
			string home;
			using (var device = new Device())
			{
				home = device.Home;
				device.Until("submit_button");
				// The box is ticked before LogOn so the run that follows logs on with it set.
				device.Run("set rememberme true");
				device.LogOn(server);
			}
			using (var device = new Device(home: home))
			{
				string screen = device.Until("submit_button");
				Assert.Contains("ipAddress EditText \"" + server.Address + "\"", screen);
				Assert.Contains("username EditText \"admin\"", screen);
				Assert.Contains("rememberme CheckBox \"Remember me\" checked", screen);
				// Unticking and logging on again changes what the next run finds.
				device.Run("set rememberme false");
				device.LogOn(server);
			}
			using (var device = new Device(home: home))
			{
				string screen = device.Until("submit_button");
				// The address is still filled in after Remember me was unticked, while the user
				// name is cleared.
				Assert.Contains("ipAddress EditText \"" + server.Address + "\"", screen);
				Assert.Contains("username EditText \"\"", screen);
				Assert.DoesNotContain("Remember me\" checked", screen);
			}
		}

		[Fact]
		public void LogsOffAndNeedsANewLogOn()
		{
			using (var device = new Device())
			{
				device.LogOn(server);
				device.Until("[0] ");
				device.Run("menu menu_logout");
				device.Until("activity LogOnFavoritesActivity");
				// Waiting two seconds shows the log-on screen stays up and nothing crashes after
				// the log-off.
				string screen = device.Run("wait 2");
				Assert.Contains("activity LogOnFavoritesActivity", screen);
				Assert.DoesNotContain("crash", screen);
				Assert.Contains("password EditText \"\"", screen);
				Assert.Contains("toast \"" + ResourceStringConstants.LOGON_SUCCESSFUL + "\"", device.LogOn(server));
			}
		}

		[Fact]
		public void ShowsEachLogOnErrorAndStaysUsable()
		{
			// Binding to port 0 gets a free port, and stopping at once leaves nothing listening on
			// it.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int freePort = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			string badServer = "toast \"" + ResourceStringConstants.LOGON_INVALID_IP_ERROR_TITLE + ": \n" + ResourceStringConstants.INVALIDCHARACTERSMESSAGE + "\"";
			string badUser = "toast \"" + ResourceStringConstants.LOGON_AUTHENTICATION_ERROR + "\"";
			using (var device = new Device(tablet: true))
			{
				Assert.DoesNotContain("connect_usb", device.Until("submit_button"));
				// An empty address raises the same toast as "bad/server" below.
				Assert.Contains(badServer, device.Run("tap submit_button"));
				device.Run("type ipAddress bad/server");
				Assert.Contains(badServer, device.Run("tap submit_button"));
				device.Run("type ipAddress " + server.Address);
				// A valid address with no user name gives the authentication error.
				Assert.Contains(badUser, device.Run("tap submit_button"));
				device.Run("type username admin");
				// Enter in the password field submits just like the button.
				Assert.Contains(badUser, device.Run("key password enter"));
				device.Run("type password wrong");
				device.Run("tap submit_button");
				// Until waits here because the server's refusal arrives after the tap returns.
				AssertToastAndNoDialog(device, badUser);
				device.Run("type password admin");
				device.Run("network off");
				Assert.Contains("toast \"" + ResourceStringConstants.LOGON_NOT_CONNECTED_TO_NETWORK_ERROR + "\"", device.Run("tap submit_button"));
				device.Run("network on");
				device.Run("type ipAddress localhost:" + freePort);
				device.Run("tap submit_button");
				AssertToastAndNoDialog(device, "toast \"" + ResourceStringConstants.LOGON_SERVER_NOT_FOUND_ERROR + "\"");
				// A normal log-on at the end shows the screen still works after every error.
				device.LogOn(server);
			}
		}

		static void AssertToastAndNoDialog(Device device, string toast)
		{
			string screen = device.Until(toast);
			Assert.DoesNotContain("dialog", screen);
			Assert.Contains("activity LogOnFavoritesActivity", screen);
		}
	}
}
