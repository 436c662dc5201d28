/*
 * Stores trend history records as rows of a Trends table in a separate database file, using the
 * SqlData helpers for every statement. CreateTrendsTable defines an auto-incrementing sequence
 * column plus text columns for GUID, timestamp and value. InsertTrends adds one row per record,
 * and the two fetch methods read a page starting at the first row with a given GUID.
 * DeleteTrendTable drops the table. Each method logs exceptions instead of throwing, and the
 * fetches return whatever records were built before an error.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Obmedor.Core.Data;
using EVVOVEL.Common.Model;
using Logger = Obmedor.Core.Logger;

namespace EVVOVEL.Common.DataAccess
{
    public class TrendsData : SqlData
    {
        const string SeqColumn = "SEQUENCENUMBER";
        const string GuidColumn = "GUID";
        const string TimestampColumn = "TIMESTAMP";
        const string ValueColumn = "VALUE";
        const string TrendsTable = "Trends";

        const string DBFILE = "EVVOVEL_Trends.db";

        /// <summary>
        /// Sets the inherited DBFileName so this instance works on the trends database file.
        /// </summary>
        public TrendsData()
        {
            DBFileName = DBFILE;
        }

        /// <summary>
        /// SEQUENCENUMBER numbers rows in insert order, and the fetches use it as their paging
        /// cursor; the other columns hold text.
        /// </summary>
        public void CreateTrendsTable()
        {
            try
            {
                var columnNameToTypeMap = new Dictionary<string, string>();
                columnNameToTypeMap.Add(SeqColumn, "integer primary key autoincrement");
                columnNameToTypeMap.Add(GuidColumn, "text");
                columnNameToTypeMap.Add(TimestampColumn, "text");
                columnNameToTypeMap.Add(ValueColumn, "text");
                ExecuteNonQuery(TrendsTable, columnNameToTypeMap, QueryType.Create);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Every item must be a TrendHistoryRecordModel; another type throws, and rows already
        /// inserted for earlier items stay in the table.
        /// </summary>
        public void InsertTrends(List<BaseModel> items)
        {
            try
            {
                foreach (var item in items)
                {
                    Dictionary<string, string> columnNameToValueMap = new Dictionary<string, string>();
                    TrendHistoryRecordModel trendRecord = (TrendHistoryRecordModel)item;
                    columnNameToValueMap.Add(GuidColumn, trendRecord.ObjectGUID.ToString());
                    columnNameToValueMap.Add(TimestampColumn, trendRecord.TimeStampString);
                    columnNameToValueMap.Add(ValueColumn, trendRecord.Value);
                    ExecuteNonQuery(TrendsTable, columnNameToValueMap, QueryType.Insert);
                }
            }
            catch(Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        public List<BaseModel> FetchPagedData(Guid historyGuid, int pageSize = 1000)
        {
            List<BaseModel> history = new List<BaseModel>();
            try
            {
                var query = string.Empty;
                // Guid.Empty means read from the start of the table. Otherwise the subquery finds
                // the first row with that GUID; if no such row exists it yields NULL, the >=
                // comparison matches nothing, and the page is empty.
                if (historyGuid != Guid.Empty)
                {
                    query = "SELECT * FROM Trends Where SEQUENCENUMBER >= (SELECT SEQUENCENUMBER FROM Trends Where GUID = '" + historyGuid.ToString() + "' LIMIT 1)";
                }
                else
                {
                    query = "SELECT * FROM Trends";
                }
                // The limit counts rows before the GUID filter below is applied.
                query += " LIMIT " + pageSize.ToString();
                var resultDictionary = ExecuteQuery(query);

                for (int i = 0; i < resultDictionary.Count; i++)
                {
                    Dictionary<string, string> data = new Dictionary<string, string>();
                    data = resultDictionary[i];
                    // A malformed GUID text throws and ends the loop; the records already added
                    // are still returned.
                    var objectGuid = Guid.Parse(data[GuidColumn]);
                    // Drops every row carrying the cursor GUID, so a 1000-row page that starts at
                    // that row yields at most 999 records, and fewer if the GUID recurs.
                    if (objectGuid != historyGuid)
                    {
                        var timeStamp = data[TimestampColumn];
                        var propVal = data[ValueColumn];

                        var item = new TrendHistoryRecordModel(objectGuid, propVal, timeStamp, "");
                        history.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }

            return history;
        }

        //Calling this method from a different context where we dont need history guid as the call has to be not dependent on historyguid
        public List<BaseModel> FetchTrendPageData(Guid historyGuid, int pageSize = 1000)
        {
            // Runs the same query as FetchPagedData but keeps every row, including those with the
            // starting GUID. For example, with a non-empty GUID and pageSize 1000 it returns up to
            // 1000 records, beginning with that row.
            List<BaseModel> history = new List<BaseModel>();
            try
            {
                var query = string.Empty;
                if (historyGuid != Guid.Empty)
                {
                    query = "SELECT * FROM Trends Where SEQUENCENUMBER >= (SELECT SEQUENCENUMBER FROM Trends Where GUID = '" + historyGuid.ToString() + "' LIMIT 1)";
                }
                else
                {
                    query = "SELECT * FROM Trends";
                }
                query += " LIMIT " + pageSize.ToString();
                var resultDictionary = ExecuteQuery(query);

                for (int i = 0; i < resultDictionary.Count; i++)
                {
                    Dictionary<string, string> data = resultDictionary[i];
                    var objectGuid = Guid.Parse(data[GuidColumn]);
                    var timeStamp = data[TimestampColumn];
                    var propVal = data[ValueColumn];

                    var item = new TrendHistoryRecordModel(objectGuid, propVal, timeStamp, "");
                    history.Add(item);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }

            return history;
        }

        public void DeleteTrendTable()
        {
            try
            {
                // Dropping the table removes all stored trends, and CreateTrendsTable must run
                // again before InsertTrends can add rows.
                this.ExecuteNonQuery(TrendsTable, null, QueryType.Drop);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }
    }
}
