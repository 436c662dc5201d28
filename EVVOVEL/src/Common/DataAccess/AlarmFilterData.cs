/*
 * Saves, lists, renames and deletes alarm filters in a SQLite file whose name the constructor sets
 * on the SqlData base. Every FilterModel field is flattened to text: the priorities list goes
 * through Serialize to JSON, and dates and flags go through ToString. GetFilters reverses each
 * step with Deserialize, DateTime.Parse and bool.Parse. The create, insert, update and delete
 * methods each hand a column map or where clause to ExecuteNonQuery against the Filters table, so
 * CreateAlarmFilterTable defines the columns the others fill. Those four methods log and swallow
 * any exception, so a caller cannot tell a failed write from a successful one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Content;
using Android.Database.Sqlite;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Obmedor.Core.Data;
using EVVOVEL.Common.Model;
using System.Runtime.Serialization.Json;
using System.Text;
using Logger = Obmedor.Core.Logger;

namespace EVVOVEL.Common.DataAccess
{
    /// <summary>
    /// Stores saved alarm filters in their own SQLite file, keyed by filter name.
    /// </summary>
    public class AlarmFilterData : SqlData
    {
        /// <summary>
        /// Each constant is a key in the maps written out and also the key GetFilters reads from
        /// each result row, so a stored column must carry exactly this name or that lookup throws
        /// KeyNotFoundException.
        /// </summary>
        const string Name = "NAME";
        const string Alarmtext = "ALARMTEXT";
        const string SourceId = "SOURCEID";
        const string SourceName = "SOURCENAME";
        const string PrioritiesList = "PRIORITIESLIST";
        const string TimeStampStart = "TIMESTAMPSTART";
        const string TimeStampEnd = "TIMESTAMPEND";
        const string TriggeredTimeStart = "TRIGGEREDTIMESTART";
        const string TriggeredTimeEnd = "TRIGGEREDTIMEEND";
        const string IsPriorityChecked = "ISPRIORITYCHECKED";
        const string IsTimeStampChecked = "ISTIMESTAMPCHECKED";
        const string IsTriggeredTimeChecked = "ISTRIGGERDDTIMECHECKED";

        /// <summary>
        /// The filters live in a file of their own, apart from the favourites and trends databases,
        /// which use other file names.
        /// </summary>
        const string DBFILE = "EVVOVEL_AlarmFilters.db";
        const string FiltersTable = "Filters";

        /// <summary>
        /// DBFileName is set here, before any query, so every call on this instance goes to the
        /// filters file.
        /// </summary>
        public AlarmFilterData()
        {
            DBFileName = DBFILE;
        }

        public void CreateAlarmFilterTable()
        {
            try
            {
                // All twelve columns are declared as text, so dates, flags and the JSON list are
                // stored as strings and only become typed again in GetFilters.
                var columnNameToTypeMap = new Dictionary<string, string>();
                // There is no unique key, so filters sharing a name are deleted or updated
                // together.
                columnNameToTypeMap.Add(Name, "text");
                columnNameToTypeMap.Add(Alarmtext, "text");
                columnNameToTypeMap.Add(SourceId, "text");
                columnNameToTypeMap.Add(SourceName, "text");
                columnNameToTypeMap.Add(PrioritiesList, "text");
                columnNameToTypeMap.Add(TimeStampStart, "text");
                columnNameToTypeMap.Add(TimeStampEnd, "text");
                columnNameToTypeMap.Add(TriggeredTimeStart, "text");
                columnNameToTypeMap.Add(TriggeredTimeEnd, "text");
                columnNameToTypeMap.Add(IsPriorityChecked, "text");
                columnNameToTypeMap.Add(IsTimeStampChecked, "text");
                columnNameToTypeMap.Add(IsTriggeredTimeChecked, "text");
                ExecuteNonQuery(FiltersTable, columnNameToTypeMap, QueryType.Create);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Adds one row per call, built from the same twelve columns as the table; a null Item
        /// throws inside the try and is only logged.
        /// </summary>
        public void InsertFilter(FilterModel Item)
        {
            try
            {
                var columnNameToValueMap = new Dictionary<string, string>();
                columnNameToValueMap.Add(Name, Item.Name);
                columnNameToValueMap.Add(Alarmtext, Item.AlarmText);
                columnNameToValueMap.Add(SourceId, Item.SourceID);
                columnNameToValueMap.Add(SourceName, Item.SourceName);
                // The priorities list is kept as one JSON text column.
                columnNameToValueMap.Add(PrioritiesList, Serialize(Item.Priorities));
                // Dates are written with the current culture's format and read back by
                // DateTime.Parse, so a culture change between save and load can fail or misread
                // them.
                columnNameToValueMap.Add(TimeStampStart, Item.TimeStampStart.ToString());
                columnNameToValueMap.Add(TimeStampEnd, Item.TimeStampEnd.ToString());
                columnNameToValueMap.Add(TriggeredTimeStart, Item.TriggeredTimeStart.ToString());
                columnNameToValueMap.Add(TriggeredTimeEnd, Item.TriggeredTimeEnd.ToString());
                // bool.ToString gives "True" or "False", which bool.Parse reads back.
                columnNameToValueMap.Add(IsPriorityChecked, Item.IsPriorityChecked.ToString());
                columnNameToValueMap.Add(IsTimeStampChecked, Item.IsTimeStampChecked.ToString());
                columnNameToValueMap.Add(IsTriggeredTimeChecked, Item.IsTriggeredTimeChecked.ToString());
                ExecuteNonQuery(FiltersTable, columnNameToValueMap, QueryType.Insert);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Any row with a malformed date, bool or JSON throws out of this method, since it has no
        /// catch.
        /// </summary>
        public List<FilterModel> GetFilters()
        {
            var query = string.Empty;
            query = "SELECT * FROM Filters";
            // No ORDER BY is given, so the list comes back in whatever order SQLite returns the
            // rows, and an empty table gives an empty list.
            var queryResult = ExecuteQuery(query);
            var outputList = new List<FilterModel>();

            for (int i = 0; i < queryResult.Count; i++)
            {
                var dictionary = new Dictionary<string, string>();
                dictionary = queryResult[i];
                // Values are taken by column name and passed in the order InsertFilter writes
                // them. For example, a row holding ISTIMESTAMPCHECKED "False" yields a model with
                // that flag false, and its PRIORITIESLIST text is turned back into a list by
                // Deserialize.
                var model = new FilterModel(dictionary[Name],
                                        dictionary[Alarmtext],
                                        dictionary[SourceId],
                                        dictionary[SourceName],
                                        Deserialize(dictionary[PrioritiesList]),
                                        DateTime.Parse(dictionary[TimeStampStart]),
                                        DateTime.Parse(dictionary[TimeStampEnd]),
                                        DateTime.Parse(dictionary[TriggeredTimeStart]),
                                        DateTime.Parse(dictionary[TriggeredTimeEnd]),
                                        bool.Parse(dictionary[IsPriorityChecked]),
                                        bool.Parse(dictionary[IsTimeStampChecked]),
                                        bool.Parse(dictionary[IsTriggeredTimeChecked])
                                      );
                outputList.Add(model);
            }
            return outputList;
        }

        /// <summary>
        /// Every row with this NAME is removed at once. A null name becomes an empty literal,
        /// because string.Format writes null as empty, so the clause reads NAME = '' and only rows
        /// with an empty name go.
        /// </summary>
        public void DeleteFilter(string name)
        {
            try
            {
                string whereClause = string.Format(" {0} = '{1}'", Name, EscapeSqlValue(name));
                this.ExecuteNonQuery(FiltersTable, null, QueryType.Delete, whereClause);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// The name argument selects the row; Item.Name may differ, which renames the filter.
        /// </summary>
        public void UpdateFilter(FilterModel Item, string name)
        {
            try
            {
                // The map is built exactly as in InsertFilter, so every column is sent to the
                // update, not only the ones that changed.
                var columnNameToValueMap = new Dictionary<string, string>();
                columnNameToValueMap.Add(Name, Item.Name);
                columnNameToValueMap.Add(Alarmtext, Item.AlarmText);
                columnNameToValueMap.Add(SourceId, Item.SourceID);
                columnNameToValueMap.Add(SourceName, Item.SourceName);
                columnNameToValueMap.Add(PrioritiesList, Serialize(Item.Priorities));
                columnNameToValueMap.Add(TimeStampStart, Item.TimeStampStart.ToString());
                columnNameToValueMap.Add(TimeStampEnd, Item.TimeStampEnd.ToString());
                columnNameToValueMap.Add(TriggeredTimeStart, Item.TriggeredTimeStart.ToString());
                columnNameToValueMap.Add(TriggeredTimeEnd, Item.TriggeredTimeEnd.ToString());
                columnNameToValueMap.Add(IsPriorityChecked, Item.IsPriorityChecked.ToString());
                columnNameToValueMap.Add(IsTimeStampChecked, Item.IsTimeStampChecked.ToString());
                columnNameToValueMap.Add(IsTriggeredTimeChecked, Item.IsTriggeredTimeChecked.ToString());
                // The row is matched on the old name passed in, with quotes doubled; if no row has
                // that name, nothing changes.
                string whereClause = string.Format(" {0} = '{1}'", Name, EscapeSqlValue(name));
                ExecuteNonQuery(FiltersTable, columnNameToValueMap, QueryType.Update, whereClause);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }

        }

        /// <summary>
        /// Produces the UTF-8 JSON text that Deserialize reads back.
        /// </summary>
        private string Serialize(List<PrioritiesModel> model)
        {
            string retVal;
            // The serializer is built for List<PrioritiesModel>, the same type Deserialize reads,
            // so both sides agree on the JSON shape.
            var serializer = new DataContractJsonSerializer(typeof(List<PrioritiesModel>));
            using (var ms = new MemoryStream())
            {
                serializer.WriteObject(ms, model);
                // The stream is rewound so the reader starts at the written JSON instead of its
                // end.
                ms.Position = 0;
                retVal = new StreamReader(ms, Encoding.UTF8).ReadToEnd();
            }
            return retVal;
        }

        /// <summary>
        /// Turns the PRIORITIESLIST text back into a list via its UTF-8 bytes. Text that is not
        /// JSON of that shape makes ReadObject throw, and a null string makes GetBytes throw
        /// ArgumentNullException.
        /// </summary>
        private List<PrioritiesModel> Deserialize(string json)
        {
            List<PrioritiesModel> outputObject;
            using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                var deserializer = new DataContractJsonSerializer(typeof(List<PrioritiesModel>));
                ms.Position = 0;
                outputObject = (List<PrioritiesModel>)deserializer.ReadObject(ms);
            }
            return outputObject;
        }

        /// <summary>
        /// Each single quote is doubled so the value cannot end the quoted literal early: Ann's
        /// filter becomes Ann''s filter, which SQLite reads back as Ann's filter. Null is returned
        /// unchanged.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
    }
}
