/*
 * Wraps alarm-filter storage for its callers. Each method opens its own AlarmFilterData in a using
 * block, makes one call on it and disposes it, with Logger.Entry and Logger.Exit around the work.
 * No state is kept between calls.
 */
namespace EVVOVEL.Common.Business
{
	using DataAccess;
	using Model;
	using System;
	using System.Collections.Generic;
	using Obmedor.Core;

	public class AlarmFilterBusiness
	{
		public AlarmFilterBusiness()
		{

		}

		public void CreateAlarmFilterTable()
		{
			Logger.Entry();

			using (var filterData = new AlarmFilterData())
			{
				filterData.CreateAlarmFilterTable();
			}

			Logger.Exit();
		}

		public void InsertFilter(FilterModel item)
		{
			Logger.Entry();

			using (var filterData = new AlarmFilterData())
			{
				filterData.InsertFilter(item);
			}

			Logger.Exit();
		}

		public List<FilterModel> GetFilters()
		{
			// Stays null if the data call throws, so the return below hands null to
			// GetEmptyListIfNull.
			List<FilterModel> filters = null;

			try
			{
				Logger.Entry();

				using (var filterData = new AlarmFilterData())
				{
					filters = filterData.GetFilters();
				}

			}
			catch(Exception e)
			{
				// Only GetFilters catches errors; the other methods let a data-layer exception
				// reach the caller before Logger.Exit runs.
				Logger.Error(e.Message);
			}
			finally
			{
				Logger.Exit();
			}
			
			return filters.GetEmptyListIfNull();
		}

		public void DeleteFilter(string name)
		{
			Logger.Entry();

			using (var filterData = new AlarmFilterData())
			{
				filterData.DeleteFilter(name);
			}

			Logger.Exit();
		}

		public void UpdateFilter(FilterModel item, string name)
		{
			Logger.Entry();

			using (var filterData = new AlarmFilterData())
			{
				filterData.UpdateFilter(item, name);
			}

			Logger.Exit();
		}
	}
}
