/*
 * Passes favorite records between callers and FavoritesData. Each method creates a fresh
 * FavoritesData, makes exactly one call on it, and disposes it at the end of a using block, with
 * Logger.Entry and Logger.Exit around the work. The two reads catch and log any exception and
 * return the result of GetEmptyListIfNull on the list. Table creation, insert, update and delete
 * have no catch, so a failure reaches the caller and skips Logger.Exit.
 */
namespace EVVOVEL.Common.Business
{
	using System;
	using System.Collections.Generic;
	using Obmedor.Core;

	using DataAccess;
	using Model;

    public class FavoriteBusiness : BaseBusiness
    {
		public FavoriteBusiness()
		{
		}

		public void CreateFavoritesTable()
		{
			Logger.Entry();

			using (var favoritesData = new FavoritesData())
			{
				favoritesData.CreateFavoritesTable();
			}

			Logger.Exit();
		}

		public void InsertFavorite(FavoritesModel item)
		{
			Logger.Entry();

			using (var favoritesData = new FavoritesData())
			{
				favoritesData.InsertFavorite(item);
			}

			Logger.Exit();
		}

		public List<FavoritesModel> GetFavorites(string containerId, string name)
		{
			List<FavoritesModel> list = null;
			// If the data call throws, list stays null and execution continues past the finally to
			// the return.
			try
			{
				Logger.Entry();

				using (var favoritesData = new FavoritesData())
				{
					list = favoritesData.GetFavorites(containerId, name);
				}
			}
			catch (Exception e)
			{
				Logger.Error(e.Message);
			}
			finally
			{
				Logger.Exit();
			}

			return list.GetEmptyListIfNull();
		}

		public List<FavoritesModel> GetFavorites(string id)
        {
            List<FavoritesModel> list = null;
			try
			{
				Logger.Entry();

				using (var favoritesData = new FavoritesData())
				{
					list = favoritesData.GetFavorites(id);
				}
			}
			catch (Exception e)
			{
				Logger.Error(e.Message);
			}
			finally
			{
				Logger.Exit();
			}

			return list.GetEmptyListIfNull();
        }

		public void DeleteFavorite(string id)
		{
			Logger.Entry();

			using (var favoritesData = new FavoritesData())
			{
				favoritesData.DeleteFavorite(id);
			}

			Logger.Exit();
		}

		public void UpdateFavorite(FavoritesModel item, string id)
		{
			Logger.Entry();

			using (var favoritesData = new FavoritesData())
			{
				favoritesData.UpdateFavorite(item, id);
			}

			Logger.Exit();
		}
    }
}
