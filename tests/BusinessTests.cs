/*
 * Calls the business layer directly in this process against the ServerFixture, as the screens
 * would. The process-wide BootStrapper fields carry server address, credentials, cookie and view
 * ids from call to call, so tests that reach the server log on first. Wait turns each
 * callback-style call into a returned answer, with an optional check for calls that answer several
 * times.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Runtime;
using CyvoVo;
using EVVOVEL.Common;
using EVVOVEL.Common.Args;
using EVVOVEL.Common.Business;
using EVVOVEL.Common.Model;
using EVVOVEL.Common.WebService;
using EVVOVELCore;
using Xunit;

namespace EVVOVEL.Tests
{
	/// <summary>
	/// The business layer in this process, against the server stand-in, as the screens call it.
	/// </summary>
	public class BusinessTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture server;

		public BusinessTests(ServerFixture server)
		{
			this.server = server;
			// Sets the app's name for its preferences, as the app does when it starts.
			new EVVOVEL.Droid.App(IntPtr.Zero, JniHandleOwnership.DoNotTransfer).OnCreate();
		}

		/// <summary>Starts a business call and waits (up to 30 s) for the first answer that passes the check.</summary>
		static UIResponseArgs Wait(Action<UIEventHandler> call, Func<UIResponseArgs, bool> check = null)
		{
			var answer = new TaskCompletionSource<UIResponseArgs>();
			// The check filters answers, so a call that calls back more than once (such as paged
			// alarm events) is awaited until the answer that matters; the check still runs on
			// answers that come after the task is set.
			call((sender, e) => { if (check == null || check(e)) answer.TrySetResult(e); });
			Assert.True(answer.Task.Wait(30000), "no answer");
			return answer.Task.Result;
		}

		static UIResponseArgs LogOn(string address, string password = "admin")
		{
			// BootStrapper is filled before the call; the final false in LoginModel means
			// remember-me is not ticked.
			BootStrapper.ServerName = address;
			BootStrapper.UserName = "admin";
			BootStrapper.Password = password;
			BootStrapper.DeviceId = Android.OS.Build.Serial;
			return Wait(h => LoginBusiness.LogOnToServer(new LoginModel(address, "admin", password, false), h));
		}

		/// <summary>Logs on and reads the server's version and views, as the Log On tab does.</summary>
		void LogOn()
		{
			Assert.True(LogOn(server.Address).Result.IsSuccess);
			Assert.True(Wait(CustomSystemBusiness.GetCustomIdSBOVersionAndAlarmColor).Result.IsSuccess);
		}

		[Fact]
		public void LogsOnAndFindsTheViews()
		{
			// Clearing the version and view ids first means the asserts below can only pass if
			// this log-on sets them again.
			BootStrapper.SBOVersion = 0;
			BootStrapper.CurrentSystemViewId = BootStrapper.CurrentCustomViewId = null;
			LogOn();
			Assert.True(BootStrapper.SBOVersion >= 1.6f);
			Assert.Equal("01/Server 1", BootStrapper.CurrentSystemViewId);
			Assert.Equal("01/Server 1/Custom View", BootStrapper.CurrentCustomViewId);
			// The password is kept only when remember-me is ticked.
			Assert.Equal("", LoginBusiness.GetLoginFromPreferenceCache().Password);
			LoginBusiness.PutLoginInPreferenceCache(new LoginModel(server.Address, "admin", "admin", true));
			Assert.Equal("admin", LoginBusiness.GetLoginFromPreferenceCache().Password);
			// A custom-id answer without items leaves no system view: the chain still answers.
			BootStrapper.CurrentSystemViewId = string.Empty;
			Assert.True(Wait(CustomSystemBusiness.GetAlarmColorValues).Result.IsSuccess);
		}

		[Fact]
		public void EachRequestOfOneAgentGetsItsOwnAnswer()
		{
			LogOn();
			foreach (ISBOAgent agent in new ISBOAgent[] { new BWSAgent(), new EWSAgent() })
			{
				var first = new TaskCompletionSource<bool>();
				var second = new TaskCompletionSource<bool>();
				agent.GetSBOVersionAndStoreIt((s, e) => first.TrySetResult(true));
				agent.GetSBOVersionAndStoreIt((s, e) => second.TrySetResult(true));
				// Both requests are sent before either answers, so each agent must route every
				// answer to its own handler; both must arrive within 30 seconds.
				Assert.True(Task.WaitAll(new Task[] { first.Task, second.Task }, 30000), agent + ": a request got no answer");
			}
		}

		[Fact]
		public void AFailedAlarmSourceLookupAnswers()
		{
			LogOn();
			// Without a cookie and with a wrong password the lookup fails, and it must still call
			// back, with null arguments.
			BootStrapper.Cookie = string.Empty;
			BootStrapper.Password = "wrong";
			Assert.Null(Wait(h => AlarmBusiness.GetAlarmSourceItemId("01/Server 1/Plant/Floor 1/Room Temp", h)));
		}

		[Fact]
		public void AFavouriteKeepsItsContainerName()
		{
			var favorites = new FavoriteBusiness();
			favorites.CreateFavoritesTable();
			favorites.InsertFavorite(new FavoritesFolderModel(null, "Plant", "", "7", "Site"));
			Assert.Equal("Site", favorites.GetFavorites("7", "Plant").Single().ContainerItemName);
		}

		[Fact]
		public void LogOnErrorsGiveTheirMessages()
		{
			Assert.Equal(ResourceStringConstants.LOGON_AUTHENTICATION_ERROR, LogOn(server.Address, "wrong").Result.AlertMessage);
			Assert.Equal(ResourceStringConstants.LOGON_INVALID_SERVER_IP, LogOn("1.2.3").Result.AlertMessage);
			// Binding port 0 lets the system pick a free port; stopping the listener leaves
			// nothing there, so log-on finds no server.
			var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			listener.Start();
			int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			Assert.Equal(ResourceStringConstants.LOGON_SERVER_NOT_FOUND_ERROR, LogOn("localhost:" + port).Result.AlertMessage);
		}

		[Fact]
		public void ContainerItemsComeWithValues()
		{
			LogOn();
			List<BaseModel> items = Wait(h => CustomSystemBusiness.GetContainerItemsImmediate("01/Server 1/Plant/Floor 1", h, null)).ContainerItems;
			Assert.Equal("21.5", items.OfType<ItemModel>().Single(i => i.Name == "Room Temp").Value);
			Assert.Equal("Heat", items.OfType<ItemModel>().Single(i => i.Name == "Mode").DisplayValue);
		}

		[Fact]
		public void AlarmEventsArriveInPagesAndAcknowledge()
		{
			LogOn();
			int pages = 0;
			// pages counts every answer, since ++pages > 0 holds for each; the wait ends when the
			// three groups together hold all nine alarms, and pages > 1 shows they came over more
			// than one answer.
			AlarmContainerModel alarms = Wait(AlarmBusiness.GetFreshAlarmEvents, e => ++pages > 0 && e.AlarmContainer.NormalAlarms.Count + e.AlarmContainer.ResetAlarms.Count + e.AlarmContainer.AcknowledgedAlarms.Count == 9).AlarmContainer;
			Assert.True(pages > 1);
			var alarm = (AlarmEventModel)alarms.NormalAlarms.Single(a => a.Id == "AE-0001");
			// Acknowledging uses IdForAcknowledge rather than Id.
			Assert.True(Wait(h => AlarmBusiness.AcknowledgeAlarms(new object[] { alarm.IdForAcknowledge }, h)).Result.IsSuccess);
			// The update refreshes the cached groups that GetUnFilteredAlarms reads.
			Wait(AlarmBusiness.GetUpdatedAlarmEvents);
			Assert.Contains(AlarmBusiness.GetUnFilteredAlarms().AcknowledgedAlarms, a => a.Id == "AE-0001");
			Assert.DoesNotContain(AlarmBusiness.GetUnFilteredAlarms().NormalAlarms, a => a.Id == "AE-0001");
		}

		[Fact]
		public void HistoryArrivesForATimeRange()
		{
			LogOn();
			var query = new TrendsDataQueryModel
			{
				TrendModelId = "01/Server 1/Plant/Floor 1/Room Temp Trend",
				TrendMoreDataRef = "",
				TimeFrom = DateTime.UtcNow.AddHours(-2).ToString("yyyy-MM-ddTHH:mm:ssZ"),
				TimeTo = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ"),
			};
			CustomSystemBusiness.DropTrendsDB();
			CustomSystemBusiness.CreateTrendsDB();
			List<BaseModel> records = Wait(h => CustomSystemBusiness.GetHistoryFromWebService(query, h)).ContainerItems;
			Assert.InRange(records.Count, 7, 9);
		}

		[Fact]
		public void ASetValueIsReadBack()
		{
			LogOn();
			// SuccessState "1" marks an accepted write, and reading the item returns the new text.
			Assert.Equal("1", Wait(h => CustomSystemBusiness.SetValue("01/Server 1/Plant/Pressure", "99.5", 0, h)).SuccessState);
			Assert.Equal("99.5", Wait(h => CustomSystemBusiness.GetItem("01/Server 1/Plant/Pressure", h)).itemModel.Value);
		}
	}
}
