/*
 * Checks the contextual search on the Plant folder: wildcard filters, refused queries, and recent
 * and saved searches that survive a restart. OpenPlant logs on and opens Plant, taking an optional
 * Home so that PicksASavedSearchAfterARestart can reopen with the same stored searches.
 */
using CyvoVo;
using Xunit;

namespace EVVOVEL.Tests
{
	public class SearchTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture server;

		public SearchTests(ServerFixture server)
		{
			this.server = server;
		}

		// Logs on and opens the Plant folder on the System tab.
		Device OpenPlant(string home = null)
		{
			var device = new Device(home: home);
			device.LogOn(server);
			device.Run("tab 1");
			device.Until("[1] Plant | Plant room");
			device.Run("item android:List 1");
			device.Until("Supply Temp");
			return device;
		}

		[Fact]
		public void FiltersTheLevelByWildcard()
		{
			using (var device = OpenPlant())
			{
				// Stars on both sides match "temp" anywhere in a name.
				string screen = device.Run("search searchView *temp*");
				Assert.Contains("[0] Supply Temp", screen);
				Assert.DoesNotContain("Pressure", screen);
				// "~f*" keeps Power but drops Floor 1 and Flow, so the tilde excludes names that
				// start with f.
				screen = device.Run("search searchView ~f*");
				Assert.Contains("Power", screen);
				Assert.DoesNotContain("Floor 1", screen);
				Assert.DoesNotContain("Flow", screen);

				// Entering a folder clears the query; the empty query is no recent search.
				device.Run("search searchView fl*");
				device.Run("submit searchView");
				device.Run("item android:List 0");
				device.Until("Room Temp");
				screen = device.Run("tap searchView");
				// Only fl* is listed as a recent search.
				Assert.Contains("[0] fl*\n", screen);
				Assert.DoesNotContain("[1]", screen);
			}
		}

		[Fact]
		public void RefusesInvalidQueries()
		{
			using (var device = OpenPlant())
			{
				// Each query is refused with an error dialog, which is dismissed so the next query
				// can be typed.
				foreach (string query in new[] { "a/b", "t**", "t~" })
				{
					string screen = device.Run("search searchView " + query);
					Assert.Contains("dialog \"" + ResourceStringConstants.ERROR + "\" \"" + ResourceStringConstants.CONTEXUAL_FILTER_INVALID_SEARCH_QUERY + "\"", screen);
					device.Run("dialog positive");
				}
			}
		}

		[Fact]
		public void PicksASavedSearchAfterARestart()
		{
			string home;
			using (var device = OpenPlant())
			{
				home = device.Home;
				device.Run("search searchView *temp*");
				// The save button stores the current query as a saved search.
				Assert.Contains("[0] *temp*", device.Run("tap saveSearchButton"));
				device.Run("back");
				device.Run("search searchView pow");
				// Submitting pow records it as a recent search.
				device.Run("submit searchView");
				device.Run("tab 0");
			}
			using (var device = OpenPlant(home))
			{
				string screen = device.Run("tap searchView");
				Assert.Contains("activity SavedSearchViewActivity", screen);
				Assert.Contains(ResourceStringConstants.CONTEXUAL_FILTER_SAVED_SEARCH_HEADER, screen);
				Assert.Contains("[0] pow", screen);
				// Picking the saved search types *temp* again and filters the list with it.
				screen = device.Run("item listSavedSearches 0");
				Assert.Contains("searchView SearchView \"*temp*\"", screen);
				Assert.Contains("[0] Supply Temp", screen);
				Assert.DoesNotContain("Flow", screen);
			}
		}
	}
}
