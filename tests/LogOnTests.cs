/*
 * Logs on by typing into the Log On tab directly, checking that a dialog appears right after
 * submit and that the alarm activity then opens with the success toast and its tabs.
 */
using Xunit;

namespace EVVOVEL.Tests
{
	public class LogOnTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture server;

		public LogOnTests(ServerFixture server)
		{
			this.server = server;
		}

		[Fact]
		public void LogsOnThroughTheScreen()
		{
			using (var device = new Device())
			{
				string screen = device.Until("activity LogOnFavoritesActivity");
				Assert.Contains("tabs Favorites | [Log On]", screen);
				device.Run("type ipAddress " + server.Address);
				device.Run("type username admin");
				device.Run("type password admin");
				// The dialog is on the screen as soon as the tap returns.
				Assert.Contains("dialog", device.Run("tap submit_button"));
				screen = device.Until("activity CustomSystemAlarmActivity");
				Assert.Contains("toast \"" + CyvoVo.ResourceStringConstants.LOGON_SUCCESSFUL + "\"", screen);
				Assert.Contains("tabs [Alarm", screen);
				Assert.Contains("System | Custom View", screen);
			}
		}
	}
}
