/*
 * Drives the app's Favorites tab through a Device process to check that server and folder
 * favorites can be added, browsed, searched, refused, edited, deleted and used to log on. Each
 * test gets a fresh temporary HOME unless one is passed in. The persistence tests keep the first
 * device's Home and open a second device on it, so the second run reads what the first saved.
 * AddServer and AddFolder fill a form field by field and return the screen shown after saving. The
 * shared ServerFixture is needed only for the real log-on in LogsOnFromFavorite.
 */
using CyvoVo;
using Xunit;

namespace EVVOVEL.Tests
{
	public class FavoritesTests : IClassFixture<ServerFixture>
	{
		/// <summary>
		/// xUnit creates one ServerFixture for the whole class, so every test here talks to the
		/// same server process.
		/// </summary>
		readonly ServerFixture server;

		public FavoritesTests(ServerFixture server)
		{
			this.server = server;
		}

		/// <summary>
		/// A null home makes Device create a new temp directory; passing an earlier Device.Home
		/// reopens the app with its stored favorites. It waits for submit_button first so the
		/// log-on screen exists before the tab command is sent.
		/// </summary>
		static Device OpenFavorites(string home = null)
		{
			var device = new Device(home: home);
			device.Until("submit_button");
			device.Run("tab 0");
			return device;
		}

		/// <summary>
		/// The description is always name plus " desc", which is why lists read "Plant | Plant
		/// desc". An empty user or password still sends a type command with no text. The returned
		/// screen is either the list or, when saving is refused, the still-open form with a toast.
		/// </summary>
		static string AddServer(Device device, string menu, string name, string address, string user = "", string password = "")
		{
			device.Run("menu " + menu);
			device.Run("type ServerFavoriteName " + name);
			device.Run("type ServerFavoriteDescriptionID " + name + " desc");
			device.Run("type ServerFavoriteAddressID " + address);
			device.Run("type ServerFavoriteUsernameID " + user);
			device.Run("type ServerFavoritePasswordID " + password);
			return device.Run("menu menu_save_server_changes");
		}

		static string AddFolder(Device device, string name)
		{
			device.Run("menu menu_addnew_favorite_folder");
			device.Run("type FolderFavoriteName " + name);
			device.Run("type FolderFavoriteDescriptionID " + name + " desc");
			return device.Run("menu menu_save_changes");
		}

		[Fact]
		public void BrowsesFoldersAndSearches()
		{
			using (var device = OpenFavorites())
			{
				// Plant ends up at row 0 and Campus at row 1, so "item android:List 1" opens
				// Campus.
				AddServer(device, "menu_addnew_favorite_server", "Plant", "localhost:1");
				AddFolder(device, "Campus");
				string screen = device.Run("item android:List 1");
				Assert.Contains("activity LogOnFavoritesActivity \"Campus\"", screen);
				Assert.DoesNotContain("Plant", screen);
				// A server added while inside Campus is row 0 of Campus, not of the top level.
				Assert.Contains("[0] Inner", AddServer(device, "menu_addnew_favorite_server", "Inner", "localhost:2"));
				screen = device.Run("up");
				Assert.Contains("activity LogOnFavoritesActivity \"EVVOVEL\"", screen);
				Assert.Contains("[1] Campus | Campus desc", screen);
				// "PLA" still matches Plant, so the match ignores case.
				screen = device.Run("search actionbar_search PLA");
				Assert.Contains("[0] Plant | Plant desc", screen);
				Assert.DoesNotContain("Campus", screen);
				// An empty query brings the full list back.
				Assert.Contains("[1] Campus", device.Run("search actionbar_search"));
			}
		}

		[Fact]
		public void AddsServersThatPersist()
		{
			string home;
			using (var device = OpenFavorites())
			{
				home = device.Home;
				AddServer(device, "menu_addnew_favorite_server", "Plant", "localhost:1");
				// Both server kinds go into the same list, in the order they were added.
				string screen = AddServer(device, "menu_addnew_favorite_es_server", "Site", "localhost:2");
				Assert.Contains("[0] Plant | Plant desc", screen);
				Assert.Contains("[1] Site | Site desc", screen);
			}
			// Same Home, new process: Site at row 1 shows that the list was stored, not only
			// shown.
			using (var device = OpenFavorites(home))
				Assert.Contains("[1] Site | Site desc", device.Run("screen"));
		}

		[Fact]
		public void AddsFolderIntoCurrentFolder()
		{
			using (var device = OpenFavorites())
			{
				Assert.Contains("[0] Campus | Campus desc", AddFolder(device, "Campus"));
				device.Run("item android:List 0");
				// Opening Campus first makes Hall land inside it, at row 0 of that folder.
				string screen = AddFolder(device, "Hall");
				Assert.Contains("[0] Hall | Hall desc", screen);
				Assert.DoesNotContain("[0] Campus", screen);
				Assert.DoesNotContain("Hall", device.Run("up"));
			}
		}

		[Fact]
		public void RefusesEmptyDuplicateAndMalformedEntries()
		{
			using (var device = OpenFavorites())
			{
				AddServer(device, "menu_addnew_favorite_server", "Plant", "localhost:1");
				// The empty address is refused and the form stays open, so the following type
				// commands edit the same form without reopening the menu.
				Assert.Contains("toast \"" + ResourceStringConstants.EMPTYNAMEORSERVERFAVORITETOAST + "\"", AddServer(device, "menu_addnew_favorite_server", "Other", ""));
				device.Run("type ServerFavoriteName Plant");
				device.Run("type ServerFavoriteAddressID localhost:2");
				// Plant is refused as a duplicate even though its address differs from the stored
				// one.
				Assert.Contains("toast \"" + ResourceStringConstants.DUPLICATEFAVORITEMESSAGE + "\"", device.Run("menu menu_save_server_changes"));
				device.Run("type ServerFavoriteName Other");
				device.Run("type ServerFavoriteAddressID bad/host");
				Assert.Contains("toast \"" + ResourceStringConstants.INVALIDIPORDNSADDRESS + "\"", device.Run("menu menu_save_server_changes"));
				// Leaves the server form without saving before the folder checks.
				device.Run("back");
				device.Run("menu menu_addnew_favorite_folder");
				Assert.Contains("toast \"" + ResourceStringConstants.EMPTYNAMEORSERVERFAVORITETOAST + "\"", device.Run("menu menu_save_changes"));
				device.Run("type FolderFavoriteName Plant");
				// A folder named Plant is refused because a server already has that name, so names
				// are compared across both kinds.
				Assert.Contains("toast \"" + ResourceStringConstants.DUPLICATEFAVORITEMESSAGE + "\"", device.Run("menu menu_save_changes"));
			}
		}

		[Fact]
		public void EditsServerAsServerAndFolderAsFolder()
		{
			using (var device = OpenFavorites())
			{
				AddServer(device, "menu_addnew_favorite_es_server", "Site", "localhost:1");
				AddFolder(device, "Campus");
				// Holding a row opens its context menu; item 0 edits and item 1 deletes.
				device.Run("hold android:List 0");
				string screen = device.Run("menu 0");
				Assert.Contains("activity AddServerActivity", screen);
				Assert.Contains("ServerFavoriteAddressID EditText \"localhost:1\"", screen);
				device.Run("type ServerFavoriteName Site 2");
				// Only the name changed; the description kept its old text.
				Assert.Contains("[0] Site 2 | Site desc", device.Run("menu menu_save_server_changes"));
				device.Run("hold android:List 0");
				Assert.Contains("BoxHeaderImageDescId TextView \"Enterprise server\"", device.Run("menu 0"));
				device.Run("back");
				// Tapping a server row opens the Log On tab with its address filled in.
				Assert.Contains("ipAddress EditText \"localhost:1\"", device.Run("item android:List 0"));
				device.Run("tab 0");
				device.Run("hold android:List 1");
				screen = device.Run("menu 0");
				Assert.Contains("activity AddFolderActivity", screen);
				Assert.Contains("FolderFavoriteName EditText \"Campus\"", screen);
			}
		}

		[Fact]
		public void DeletesFavoriteFromListAndDatabase()
		{
			string home;
			using (var device = OpenFavorites())
			{
				home = device.Home;
				AddServer(device, "menu_addnew_favorite_server", "Plant", "localhost:1");
				AddFolder(device, "Campus");
				device.Run("hold android:List 0");
				Assert.Contains("\"Delete this server?\"", device.Run("menu 1"));
				// After the confirm, Campus moves up to row 0.
				string screen = device.Run("dialog positive");
				Assert.Contains("[0] Campus", screen);
				Assert.DoesNotContain("Plant", screen);
			}
			// Reopening on the same Home shows that the delete also removed the stored entry.
			using (var device = OpenFavorites(home))
				Assert.DoesNotContain("Plant", device.Run("screen"));
		}

		[Fact]
		public void LogsOnFromFavorite()
		{
			using (var device = OpenFavorites())
			{
				AddServer(device, "menu_addnew_favorite_server", "Plant", server.Address, "admin", "admin");
				string screen = device.Run("item android:List 0");
				Assert.Contains("tabs Favorites | [Log On]", screen);
				Assert.Contains("ipAddress EditText \"" + server.Address + "\"", screen);
				Assert.Contains("username EditText \"admin\"", screen);
				Assert.Contains("password EditText \"admin\"", screen);
				device.Run("tap submit_button");
				// Until is needed because the alarm activity appears only once the log-on has
				// finished.
				Assert.Contains("toast \"" + ResourceStringConstants.LOGON_SUCCESSFUL + "\"", device.Until("activity CustomSystemAlarmActivity"));
			}
		}
	}
}
