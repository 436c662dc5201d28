/*
 * Turns UI requests into calls on SBOHelper and delivers each outcome to a UIEventHandler as
 * UIResponseArgs. Replies are parsed with XMLParser, then often merged, sorted or unit-converted
 * before delivery. Browsing a container takes up to three chained requests: children, then item
 * details, then device status values. Trend history is written to a local TrendsData store as it
 * arrives and can be read back in pages, and set-value results are written into the
 * CustomSystemData cache. Shared state lives in static BootStrapper fields: SBOVersion picks
 * between request variants, the GetCustomIdSBOVersionAndAlarmColor chain fills the view ids and
 * alarm colours, and the poll timer is created on first use. Failed requests are logged and
 * usually still reported to the handler, with null, the unchanged list or a false flag.
 */
using Android.Runtime;
using EVVOVEL.Common.Args;
using EVVOVEL.Common.DataAccess;
using EVVOVEL.Common.Model;
using System;
using System.Collections.Generic;
using Obmedor.Core;
using Obmedor.Core.Unit;
using Obmedor.Core.WebService;
using EVVOVEL.Common;
using System.Linq;
using System.Globalization;
using System.Net;
using System.Text;

namespace EVVOVEL.Common.Business
{
    public class CustomSystemBusiness : BaseBusiness
    {
        /// <summary>
        /// Serialises ParseGetHistoryResponse, so replies to overlapping history requests are
        /// parsed, inserted into the trends table and handed to the UI one at a time, without
        /// interleaving their database writes.
        /// </summary>
        private static object trendLock = new object();

        /// <summary>
        /// Fills a ScheduleModel for a calendar item. Returns without changes when item or the
        /// target is null. A null clone only leaves Description untouched, and Name always comes
        /// from item, not from the clone.
        /// </summary>
        public static void FormCalendarInformation(ItemModel item, ItemModel clonedItemForSchedule, ScheduleModel dataForPropertiesPage)
        {
            if (null == item || null == dataForPropertiesPage) return;

            // Digital points carry "1" for on, and any other value, null included, shows as "OFF".
            // Value and NextValue are set alike, so the page shows no pending change.
            if (item.ModelType == ModelType.DigitalPoint)
            {
                dataForPropertiesPage.Value = item.Value == "1" ? "ON" : "OFF";
                dataForPropertiesPage.NextValue = item.Value == "1" ? "ON" : "OFF";
            }
            else
            {
                dataForPropertiesPage.Value = item.Value;
                dataForPropertiesPage.NextValue = item.Value;
            }

            if (null != clonedItemForSchedule) dataForPropertiesPage.Description = clonedItemForSchedule.Description;

            dataForPropertiesPage.ScheduleType = "Calendar";
            dataForPropertiesPage.ScheduleType = dataForPropertiesPage.ScheduleType.Replace("Point", " schedule");
            dataForPropertiesPage.Name = item.Name;
        }


        /// <summary>
        /// Maps schedule property items onto the page by their Description, and items with other
        /// descriptions are ignored. A non-ItemModel in the list ends the loop at once: fields
        /// filled by earlier items stay, and later items are not read.
        /// </summary>
        public static void FormScheduleInformation(List<BaseModel> scheduleValueItems, ScheduleModel dataForPropertiesPage)
        {
            if (null == scheduleValueItems || null == dataForPropertiesPage)
                return;
            var scheduleTypeText = string.Empty;
            foreach (BaseModel i in scheduleValueItems)
            {
                var item = i as ItemModel;
                if (item == null)
                {
                    return;
                }
                switch (item.Description)
                {
                    case "NextTransitionTime":
                        dataForPropertiesPage.NextTransitionTime = item.Value;
                        break;
                    case "NextTransitionValue":
                        dataForPropertiesPage.NextValue = item.Value;
                        dataForPropertiesPage.NextValueUnit = item.Unit;
                        break;
                    case "PreviousTransitionTime":
                        dataForPropertiesPage.PreviousTransistionTime = item.Value;
                        break;
                    case "TimeSincePreviousTransition":
                        dataForPropertiesPage.TimeSinceLastTransition = item.Value;
                        dataForPropertiesPage.TimeSinceLastTransitionUnit = item.Unit;
                        // A unit of "none" or "NoUnit" means unitless and is blanked, so the page
                        // shows no unit text.
                        if (dataForPropertiesPage.TimeSinceLastTransitionUnit == "none" || dataForPropertiesPage.TimeSinceLastTransitionUnit == "NoUnit")
                            dataForPropertiesPage.TimeSinceLastTransitionUnit = string.Empty;
                        break;
                    case "TimeToNextTransition":
                        dataForPropertiesPage.TimeToNextTransition = item.Value;
                        dataForPropertiesPage.TimeToNextTransitionUnit = item.Unit;
                        if (dataForPropertiesPage.TimeToNextTransitionUnit == "none" || dataForPropertiesPage.TimeToNextTransitionUnit == "NoUnit")
                            dataForPropertiesPage.TimeToNextTransitionUnit = string.Empty;
                        break;
                    case "Value":
                        dataForPropertiesPage.Value = item.Value;
                        dataForPropertiesPage.Unit = item.Unit;
                        // Only the "Value" item decides the schedule type, taken from the name of
                        // its ModelType, such as AnalogPoint.
                        scheduleTypeText = item.ModelType.ToString();
                        break;
                }
                // Runs after every item, so the type is rewritten each time and the last "Value"
                // item wins. Until one is seen, the text is just " Schedule". For ModelType
                // AnalogPoint the result is "Analog Schedule".
                scheduleTypeText = scheduleTypeText.Replace("Point", "");
                dataForPropertiesPage.ScheduleType = scheduleTypeText + " Schedule";
            }
        }

        /// <summary>
        /// The iOS fragment carries its "&lt;&gt;" separators percent-encoded as %3C%3E. The id is
        /// passed without escaping, unlike in the Android variant.
        /// </summary>
        public static StringBuilder FormWebViewUrliOS(string scheduleItemId)
        {
            return FormWebViewUrl(scheduleItemId, "/gwt.html#new_window%3C%3EAdministration%3C%3ELocal%3C%3E/");
        }

        /// <summary>
        /// Escapes the id with Uri.EscapeUriString before building, so a space in the path becomes
        /// %20. The fragment here keeps literal "&lt;&gt;" separators.
        /// </summary>
        public static StringBuilder FormWebViewUrlAndroid(string scheduleItemId)
        {
            if (string.IsNullOrEmpty(scheduleItemId))
            {
                return new StringBuilder();
            }
            return FormWebViewUrl(Uri.EscapeUriString(scheduleItemId), "/gwt.html##new_window<>Administration<>Local<>/");
        }

        public static StringBuilder FormWebViewUrl(string encodedScheduleId, string serverUrlAddress)
        {
            if (string.IsNullOrEmpty(encodedScheduleId))
            {
                return new StringBuilder();
            }
            // For an id "01/Srv/Sched" the tail is "Srv/Sched". An id of one or two characters
            // makes Remove throw ArgumentOutOfRangeException.
            encodedScheduleId = encodedScheduleId.Remove(0, 3);
            var builder = new StringBuilder("https://").Append(BootStrapper.ServerName);
            builder.Append(serverUrlAddress).Append(encodedScheduleId);
            return builder;
        }

        /// <summary>
        /// Does nothing for a null handler. The timer is created on first use and kept in
        /// BootStrapper.pollTimer, so later starts reuse the same object.
        /// </summary>
        public static void StartCustomPollTimer(EventHandler pollCustomSystem)
        {
            if (null == pollCustomSystem)
                return;
            if (null == BootStrapper.pollTimer)
            {
                BootStrapper.pollTimer = new ObmedorTimer();
            }
            // The interval is looked up in SettingsData.PollRateValues, using the numeric value of
            // the chosen PollRateOption as the index.
            BootStrapper.pollTimer.Start(SettingsData.PollRateValues[(int)BootStrapper.PollRateOption], pollCustomSystem);
        }

        /// <summary>
        /// Does nothing if the timer was never created. The stopped timer is kept and reused by the
        /// next StartCustomPollTimer.
        /// </summary>
        public static void StopCustomPollTimer()
        {
            if (null == BootStrapper.pollTimer)
                return;
            BootStrapper.pollTimer.Stop();
        }

        /// <summary>
        /// Each call opens its own TrendsData and disposes it when the table work is done.
        /// </summary>
        public static void CreateTrendsDB()
        {
            using (var trendsData = new TrendsData())
            {
                trendsData.CreateTrendsTable();
            }
        }

        /// <summary>
        /// Counterpart of CreateTrendsDB, using the same short-lived TrendsData.
        /// </summary>
        public static void DropTrendsDB()
        {
            using (var trendsData = new TrendsData())
            {
                trendsData.DeleteTrendTable();
            }
        }
        /// <summary>
        /// Chooses the fetch by server version: the descending variant from 1.6 on, the ascending
        /// one before that. Both end in ParseGetHistoryResponse, which stores the rows and delivers
        /// them.
        /// </summary>
        public static void GetHistoryFromWebService(TrendsDataQueryModel trendsDataQuery, UIEventHandler uiHandler)
        {
            List<BaseModel> trendRecords = null;
            try
            {

                if (BootStrapper.SBOVersion >= 1.6)
                {
                    FetchTrendsInDescendingOrder(trendsDataQuery, uiHandler);
                }
                else
                {
                    FetchingTrendsInAscendingOrder(trendsDataQuery, uiHandler);
                }
            }
            catch (Exception ex)
            {
                // An exception thrown while starting the request is reported to the handler as a
                // null list, and then logged.
                trendRecords = null;
                uiHandler.Invoke(null, new UIResponseArgs(trendRecords));
                Logger.Error(ex.ToString());
            }
        }

        private static void FetchingTrendsInAscendingOrder(TrendsDataQueryModel trendsDataQuery, UIEventHandler uiHandler)
        {
            List<BaseModel> trendRecords = null;
            SBOHelper.GetHistory(trendsDataQuery.TrendModelId, trendsDataQuery.TrendMoreDataRef,
            trendsDataQuery.TimeFrom, trendsDataQuery.TimeTo, (sender, e) =>
            {
                // On a non-OK status the handler receives null, because trendRecords is never
                // assigned in this method.
                if (e.StatusCode != ResponseCode.OK)
                {
                    Logger.Error(e.StatusCode.ToString());
                    uiHandler.Invoke(null, new UIResponseArgs(trendRecords));
                    return;
                }
                ParseGetHistoryResponse(e, uiHandler);
            });
        }

        private static void FetchTrendsInDescendingOrder(TrendsDataQueryModel trendsDataQuery, UIEventHandler uiHandler)
        {
            List<BaseModel> trendRecords = null;
            // Same request as the ascending variant, but TimeTo and TimeFrom swap argument
            // positions, so the server is given the range from the later bound to the earlier one.
            SBOHelper.GetHistory(trendsDataQuery.TrendModelId, trendsDataQuery.TrendMoreDataRef,
                trendsDataQuery.TimeTo, trendsDataQuery.TimeFrom, (sender, e) =>
                {
                    if (e.StatusCode != ResponseCode.OK)
                    {
                        Logger.Error(e.StatusCode.ToString());
                        uiHandler.Invoke(null, new UIResponseArgs(trendRecords));
                        return;
                    }
                    ParseGetHistoryResponse(e, uiHandler);
                });
        }

        /// <summary>
        /// Passes GuidSequenceNumber and CountOfTrends to FetchTrendPageData. The handler gets the
        /// resulting list, or null after any exception, which is logged with its message only.
        /// </summary>
        public static void GetHistoryFromDatabase(TrendsDataQueryModel trendsDataQuery, UIEventHandler uiHandler)
        {
            List<BaseModel> trendRecords = null;
            try
            {
                using (var trendsData = new TrendsData())
                {
                    trendRecords = trendsData.FetchTrendPageData(trendsDataQuery.GuidSequenceNumber, trendsDataQuery.CountOfTrends);
                }
                uiHandler.Invoke(null, new UIResponseArgs(trendRecords));
            }
            catch (Exception ex)
            {
                trendRecords = null;
                uiHandler.Invoke(null, new UIResponseArgs(trendRecords));
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Uses the local trend store as a cache. It first calls FetchPagedData with a count of
        /// 1000. If that yields null or an empty list, the server is asked and the reply goes
        /// through ParseGetHistoryResponse. Otherwise the stored rows go straight to the handler
        /// and no request is sent.
        /// </summary>
        public static void GetHistory(string id, string timeFrom, string timeTo, Guid sequenceNumber, string trendMoreDataRef, UIEventHandler uiHandler)
        {
            List<BaseModel> trendRecords = null;
            using (var trendsData = new TrendsData())
            {
                trendRecords = trendsData.FetchPagedData(sequenceNumber, 1000);
            }
            if (null == trendRecords || trendRecords.Count <= 0)
            {
                SBOHelper.GetHistory(id, trendMoreDataRef, timeFrom, timeTo, (sender, e) =>
                {
                    if (e.StatusCode != ResponseCode.OK)
                    {
                        Logger.Error(e.StatusCode.ToString());
                        // trendRecords still holds the null or empty result from the store, and
                        // that is what the handler receives.
                        uiHandler.Invoke(null, new UIResponseArgs(trendRecords));
                        return;
                    }
                    ParseGetHistoryResponse(e, uiHandler);
                });
            }
            else
            {
                uiHandler.Invoke(null, new UIResponseArgs(trendRecords));
            }
        }

        /// <summary>
        /// The reply is written into the trends table before the handler sees it, so later database
        /// reads can serve the same rows. The handler runs while trendLock is still held.
        /// </summary>
        private static void ParseGetHistoryResponse(BWSEventArgs e, UIEventHandler uiHandler)
        {
            lock (trendLock)
            {
                List<BaseModel> trendRecords = XMLParser.ParseGetHistoryResponse(e.BWSResponse);
                using (var trendsData = new TrendsData())
                {
                    trendsData.InsertTrends(trendRecords);
                }
                uiHandler.Invoke(null, new UIResponseArgs(trendRecords));
            }
        }

        /// <summary>
        /// Retrieves the contents of a container with immediate values.
        /// </summary>
        /// <param name="id"> The id of the container item </param>
        /// <param name="uiHandler"> The update ui call back method </param>
        public static void GetContainerItemsImmediate(string id, UIEventHandler uiHandler,string itemType)
        {
            // With a null id or a null handler, nothing is sent and no callback happens. itemType
            // is only passed through to XMLParser.ParseGetItemsResponse in the later stage.
            if (id == null || uiHandler == null)
                return;
            var idForContainerItems = new object[] { id };
            SBOHelper.GetContainerItemsImmediate(idForContainerItems, (sender, e) =>
            {
                if (e.StatusCode != ResponseCode.OK)
                {
                    Logger.Error(e.StatusCode.ToString());
                    // A failed first request reaches the UI as a null list, a false flag and the
                    // status code.
                    uiHandler.Invoke(null, new UIResponseArgs(null, false, e.StatusCode));
                    return;
                }
                ParseContainerItemsImmediate(e, uiHandler, itemType, id);
            });
        }


        /// <summary>
        /// Second stage of container browsing. It parses the children, then asks for the details of
        /// all of them in one request, using the regexp-aware call from server version 1.6 on.
        /// containerId is sent back only when the container has no children.
        /// </summary>
        private static void ParseContainerItemsImmediate(BWSEventArgs e, UIEventHandler uiHandler, string itemType, string containerId = "")
        {
            try
            {
                List<BaseModel> containerItems = XMLParser.ParseGetContainerItemsResponse(e.BWSResponse);
                if (BootStrapper.ShouldHideServerProperties)
                {
                    // When the setting hides server properties, points marked as object properties
                    // are removed here, so their ids are not requested in the next step.
                    containerItems.RemoveAll(x => x is PointModel && (x as PointModel).IsObjectProperty);
                }
                // Every child is cast to ItemModel. A child of another type gives null, and the
                // resulting exception falls to the catch below.
                var containerItemIds = containerItems.Select(i => (i as ItemModel).Id).ToArray();
                if (containerItemIds.Count() > 0)
                {
                    if (BootStrapper.SBOVersion >= 1.6)
                    {
                        SBOHelper.GetItems(containerItemIds, (obj, arg) =>
                       {
                           if (arg.StatusCode != ResponseCode.OK)
                           {
                               // If the details request fails, the UI still gets the children as
                               // parsed, without values, together with a false flag.
                               uiHandler.Invoke(null, new UIResponseArgs(containerItems, false));
                               return;
                           }
                           ParseItemsImmediate(arg, containerItems, uiHandler, itemType);
                       });
                    }
                    else
                    {
                        SBOHelper.GetItemsWithoutRegexp(containerItemIds, (obj, arg) =>
                        {
                            if (arg.StatusCode != ResponseCode.OK)
                            {
                                uiHandler.Invoke(null, new UIResponseArgs(containerItems, false));
                                return;
                            }
                            ParseItemsImmediate(arg, containerItems, uiHandler, itemType);
                        });
                    }

                }
                else
                {
                    // An empty container counts as success: the empty list goes back with true and
                    // the container id.
                    uiHandler.Invoke(null, new UIResponseArgs(containerItems, true, containerId));
                }



            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
                uiHandler.Invoke(null, new UIResponseArgs(null, false));
            }
        }


        /// <summary>
        /// Third stage. It merges the detail reply into the container models and orders them. For
        /// devices and servers it then asks for one status value each before answering the UI.
        /// containerItems is changed in place, and its models are the ones delivered.
        /// </summary>
        private static void ParseItemsImmediate(BWSEventArgs e, List<BaseModel> containerItems, UIEventHandler uiHandler, string itemType)
        {
            try
            {
                List<ItemModel> responseItemsImmediate = XMLParser.ParseGetItemsResponse(e.BWSResponse, itemType);
                var sortedFolderItems = new List<BaseModel>();
                var sortedTrendsPointItems = new List<BaseModel>();
                var listOfDeviceStatusIds = new Dictionary<string, string>();

                var version = responseItemsImmediate.Find(item => item.Description == "SWVersion");
                foreach (var model in containerItems)
                {
                    if ((model as ItemModel).ModelType == ModelType.Device)
                    {
                        string deviceId = model.Id;
                        // Status ids are the item id plus "/Status" (servers use "/DESCR"), with
                        // the first two characters replaced by "11". For "01/Srv/Dev1" that gives
                        // "11/Srv/Dev1/Status". The dictionary maps each status id back to its
                        // item id for the reply.
                        string statusId = model.Id + "/Status";
                        statusId = "11" + statusId.Substring(2);
                        // Add throws on a duplicate key. The catch below then logs it and hands
                        // the container items to the handler.
                        listOfDeviceStatusIds.Add(statusId, model.Id);
                    }

                    if ((model as ItemModel).ModelType == ModelType.Server)
                    {
                        string deviceId = model.Id;
                        string statusId = model.Id + "/DESCR";
                        statusId = "11" + statusId.Substring(2);
                        listOfDeviceStatusIds.Add(statusId, model.Id);

                    }
                }

                // With nothing to merge and no statuses to ask for, the children are only sorted
                // and returned. SortServerObjects keeps the original order if sorting throws.
                if (responseItemsImmediate.Count == 0 && listOfDeviceStatusIds.Keys.Count == 0)
                {
                    List<BaseModel> sortedContainerItems = SortServerObjects(containerItems);
                    uiHandler.Invoke(null, new UIResponseArgs(sortedContainerItems));
                    return;
                }
                foreach (var model in containerItems)
                {
                    // Models are matched to reply items by Id. A model with no match keeps its
                    // value and its stale flag.
                    var item = responseItemsImmediate.Find(x => x.Id == model.Id);
                    if (null != item)
                    {
                        var updatedModel = containerItems.Find(x => x.Id == item.Id) as ItemModel;
                        if (null != updatedModel)
                        {
                            updatedModel.Value = item.Value;
                            updatedModel.IsStale = false;
                            updatedModel.IsEnum = item.IsEnum;
                            updatedModel.EnumDictionary = item.EnumDictionary;
                            updatedModel.Regexp = item.Regexp;

                            // The display text of an enum is the dictionary entry for the raw
                            // value, or empty when the value is not a key.
                            if (updatedModel.IsEnum)
                            {
                                string displayValue;
                                updatedModel.EnumDictionary.TryGetValue(updatedModel.Value, out displayValue);
                                if (displayValue == null)
                                {
                                    displayValue = "";
                                }
                                updatedModel.DisplayValue = displayValue;
                            }
                            // State and IsObjectProperty are copied only when both sides are
                            // points, and alarm state only when both sides are alarms.
                            if (updatedModel is PointModel && item is PointModel)
                            {
                                PointModel pointModel = updatedModel as PointModel;
                                if (null != pointModel)
                                {
                                    pointModel.State = (item as PointModel).State;
                                    pointModel.IsObjectProperty = (item as PointModel).IsObjectProperty;
                                }
                            }
                            if (updatedModel is AlarmModel && item is AlarmModel)
                            {
                                AlarmModel alarmModel = updatedModel as AlarmModel;
                                if (null != alarmModel)
                                {
                                    alarmModel.State = (item as AlarmModel).State;
                                }
                            }
                            // A schedule's value item takes the reply's ModelType, so it is shown
                            // and grouped as the point type it holds rather than as a schedule.
                            if (updatedModel.ModelType == ModelType.Schedule && updatedModel.Name.EndsWith("Value"))
                            {
                                updatedModel.ModelType = item.ModelType;
                            }
                        }
                    }

                    // Folders and devices form the first group, and all other types, servers
                    // included, form the second. Each group is sorted with the tree-view comparer,
                    // and the second group is appended to the first.
                    if ((model as ItemModel).ModelType == ModelType.Folder || (model as ItemModel).ModelType == ModelType.Device)
                    {
                        sortedFolderItems.Add(model);
                    }
                    else
                    {
                        sortedTrendsPointItems.Add(model);
                    }
                }

                sortedFolderItems.Sort(new AlphanumComparatorFast(SortType.CustomSystemTreeView));
                sortedTrendsPointItems.Sort(new AlphanumComparatorFast(SortType.CustomSystemTreeView));

                sortedFolderItems.AddRange(sortedTrendsPointItems);

                if (listOfDeviceStatusIds.Keys.Count > 0)
                {
                    SBOHelper.GetValues(listOfDeviceStatusIds.Keys.ToArray(), (sender, args) =>
                   {
                       if (args.StatusCode != ResponseCode.OK)
                       {
                           Logger.Error(args.StatusCode.ToString());
                           // A failed status request is handed to ProcessWebError, and the merged,
                           // sorted list is not delivered on this path.
                           BaseBusiness.ProcessWebError(args, uiHandler);
                           return;
                       }
                      
                       foreach (PointModel responseStatusItem in XMLParser.ParseGetValuesResponse(args.BWSResponse))
                       {
                           string deviceId;
                           listOfDeviceStatusIds.TryGetValue(responseStatusItem.Id, out deviceId);
                           // sortedFolderItems now holds both groups, so servers placed in the
                           // second group are found as well as devices.
                           var containerItem = sortedFolderItems.Where(i => i.Id == deviceId).ToList();
                           if (null != containerItem && containerItem.Count > 0)
                           {
                               // Any state other than Normal marks the device offline.
                               if (responseStatusItem.State != ValueItemState.Normal)
                               {
                                   (containerItem[0] as ItemModel).Status = StatusEnum.Offline;
                               }
                               else
                               {
                                   (containerItem[0] as ItemModel).Status = StatusEnum.Online;
                               }
                           }
                       }
                       // The hide filter runs again because the merge copied IsObjectProperty from
                       // the detail reply, which may now be set on points the first filter kept.
                       if (BootStrapper.ShouldHideServerProperties)
                       {
                           sortedFolderItems.RemoveAll(x => x is PointModel && (x as PointModel).IsObjectProperty);
                       }
                       uiHandler.Invoke(null, new UIResponseArgs(sortedFolderItems));
                   });
                }
                else
                {
                    // Same filter as on the status path, for containers that hold no devices or
                    // servers.
                    if (BootStrapper.ShouldHideServerProperties)
                    {
                        sortedFolderItems.RemoveAll(x => x is PointModel && (x as PointModel).IsObjectProperty);
                    }
                    uiHandler.Invoke(null, new UIResponseArgs(sortedFolderItems));
                }
            }
            catch (Exception exception)
            {
                // An exception here is logged, and the UI gets the container items as on a failed
                // status.
                Logger.Error(exception.ToString());
                uiHandler.Invoke(null, new UIResponseArgs(containerItems, false));
            }
        }

        /// <summary>
        /// Same grouping and ordering as ParseItemsImmediate, without any merging. A null list
        /// gives null, and an empty list is returned as it is.
        /// </summary>
        private static List<BaseModel> SortServerObjects(List<BaseModel> containerItems)
        {
            if (containerItems == null)
            {
                return null;
            }
            if (containerItems.Count <= 0)
            {
                return containerItems;
            }
            var sortedFolderItems = new List<BaseModel>();
            var sortedTrendsPointItems = new List<BaseModel>();

            foreach (var model in containerItems)
            {
                if ((model as ItemModel).ModelType == ModelType.Folder || (model as ItemModel).ModelType == ModelType.Device)
                {
                    sortedFolderItems.Add(model);
                }
                else
                {
                    sortedTrendsPointItems.Add(model);
                }
            }

            try
            {
                sortedFolderItems.Sort(new AlphanumComparatorFast(SortType.CustomSystemTreeView));
                sortedTrendsPointItems.Sort(new AlphanumComparatorFast(SortType.CustomSystemTreeView));
                sortedFolderItems.AddRange(sortedTrendsPointItems);
            }
            catch (Exception exception)
            {
                Logger.Error(exception.Message);
                // If the comparer throws, the unsorted input list is returned instead of a partly
                // sorted one.
                return containerItems;
            }

            return sortedFolderItems;
        }


        /// <summary>
        /// Writes a value without a container id, so ParseSetValueResponse never updates the cache
        /// for it. On a failed request the handler gets an empty UIResponseArgs.
        /// </summary>
        public static void SetValue(string id, string value, int forceState, UIEventHandler uiHandler)
        {
            SBOHelper.SetValue(id, value, forceState, (sender, e) =>
            {
                if (e.StatusCode != ResponseCode.OK)
                {
                    Logger.Error(e.StatusCode.ToString());
                    uiHandler.Invoke(null, new UIResponseArgs());
                    return;
                }
                ParseSetValueResponse(e, null, value, forceState, uiHandler);


            });
        }

        /// <summary>
        /// Same write as the overload above, but containerItemId lets the cached list of that
        /// container take the new value.
        /// </summary>
        public static void SetValue(string containerItemId, string id, string value, int forceState, UIEventHandler uiHandler)
        {
            SBOHelper.SetValue(id, value, forceState, (sender, e) =>
            {
                if (e.StatusCode != ResponseCode.OK)
                {
                    Logger.Error(e.StatusCode.ToString());
                    uiHandler.Invoke(null, new UIResponseArgs());
                    return;
                }
                ParseSetValueResponse(e, containerItemId, value, forceState, uiHandler);

            });
        }

        /// <summary>
        /// Reads the written id and its state from the reply. Only state "1" together with a
        /// non-null container id touches the cache, and every other case takes the logging branch.
        /// The handler always receives the state string.
        /// </summary>
        private static void ParseSetValueResponse(BWSEventArgs e, string containerItemId, string value, int forceState, UIEventHandler uiHandler)
        {
            var setValueResponse = XMLParser.ParseSetValueResponse(e.BWSResponse);
            string id = setValueResponse["id"];
            string state = setValueResponse["state"];
            if (state == "1" && containerItemId != null)
            {
                // The whole cached list is loaded, one model is patched, and the list is written
                // back with InsertCustomSystem. The write-back happens even when no model matches
                // id.
                List<BaseModel> updatedModels = GetDataFromCache(containerItemId);
                var updatedModel = updatedModels.Find(x => x.Id == id) as ItemModel;
                if (null != updatedModel)
                {
                    updatedModel.Value = value;
                    if (updatedModel.IsEnum)
                    {
                        updatedModel.DisplayValue = updatedModel.EnumDictionary[value];
                    }
                    PointModel pointModel = updatedModel as PointModel;
                    if (pointModel != null)
                    {
                        // forceState is stored as the point's state by casting the integer to
                        // ValueItemState.
                        pointModel.State = (ValueItemState)forceState;
                    }
                }
                CustomSystemData.InsertCustomSystem(updatedModels);
            }
            else
            {
                Logger.Verbose("Error while editing the value");
            }
            uiHandler.Invoke(null, new UIResponseArgs(state));
        }

        /// <summary>
        /// Start-up chain of three requests. It reads and stores the server version, then reads the
        /// custom id list to set the system and custom view ids, then loads the alarm colours. Each
        /// step starts only in the previous step's success callback. The handler is reached through
        /// GetAlarmColorValues at the end or through ProcessWebError on the first failure, and a
        /// null handler sends nothing.
        /// </summary>
        public static void GetCustomIdSBOVersionAndAlarmColor(UIEventHandler uiHandler)
        {
            if (null == uiHandler)
            {
                return;
            }
            try
            {
                var empty = new object[0];

                SBOHelper.GetSBOVersionFromEWSAndStoreIt((obj, args) =>
                {
                    if (args.StatusCode == ResponseCode.OK)
                    {
                        XMLParser.ParseGetWebServiceInformationEWS(args.BWSResponse);
                        // A version of 0 after parsing stops the chain here and is reported as
                        // an error.
                        if (BootStrapper.SBOVersion != 0)
                        {
                            SBOHelper.GetCustomId(empty, (sender, e) =>
                            {
                                if (e.StatusCode != ResponseCode.OK)
                                {
                                    Logger.Error(e.StatusCode.ToString());
                                    ProcessWebError(e, uiHandler);
                                    return;
                                }
                                List<BaseModel> itemModels = XMLParser.ParseGetContainerItemsResponse(e.BWSResponse);
                                // The system view id comes from the ContainerItemId of the first
                                // returned item. No items resets it to empty, which makes
                                // GetAlarmColorValues skip the colour request.
                                if (itemModels.Count == 0)
                                {
                                    //make empty again
                                    BootStrapper.CurrentSystemViewId = string.Empty;
                                }
                                else
                                {
                                    BootStrapper.CurrentSystemViewId = (itemModels[0] as ItemModel).ContainerItemId;
                                }
                                // Only an item named exactly "Custom View" sets the custom view
                                // id. If there are several, the first one is used.
                                var customViewFolder = itemModels.Where(i => (i as ItemModel).Name == "Custom View").ToList();
                                ;
                                if (customViewFolder.Count == 0)
                                {
                                    //make empty again
                                    BootStrapper.CurrentCustomViewId = string.Empty;
                                }
                                else
                                {
                                    BootStrapper.CurrentCustomViewId = (customViewFolder[0] as ItemModel).Id;
                                }
                                
                                // Called inside this callback so the view ids above are set before
                                // the colour paths are built from them.
                                GetAlarmColorValues(uiHandler);
                            });
                        }
                        else
                        {
                            ProcessWebError(args, uiHandler);
                        }
                    }
                    else
                    {
                        ProcessWebError(args, uiHandler);
                    }
                });
            }
            catch (Exception exp)
            {
                // A synchronous exception while starting the chain is reported as a web error with
                // empty event args.
                Logger.Error(exp.Message);
                ProcessWebError(new BWSEventArgs(), uiHandler);
            }
        }


        /// <summary>
        /// Derives the server title from CurrentSystemViewId split on '/'. With four or more
        /// segments including "Servers", the fourth segment is used, so "01/Srv/Servers/Srv2" gives
        /// "Srv2". Otherwise the second segment is used, so "01/Srv" gives "Srv". The SW version
        /// point name is the title plus "-SWVersion".
        /// </summary>
        private static void FetchSwVersionPointName()
        {
            try
            {
                string[] splittedArray;
                if (null == BootStrapper.CurrentSystemViewId) return;

                splittedArray = BootStrapper.CurrentSystemViewId.Split('/');
                if (splittedArray.Length >= 4 && splittedArray.Contains("Servers"))
                {
                    BootStrapper.SBOServerTitle = splittedArray[3];
                }
                else
                {
                    // A view id without '/' splits into one segment, so this index throws. The
                    // catch logs it, and both BootStrapper values keep their earlier contents.
                    BootStrapper.SBOServerTitle = splittedArray[1];
                }

                BootStrapper.SxwVersion = BootStrapper.SBOServerTitle + "-SWVersion";

            }
            catch (Exception exception)
            {
                Logger.Error(exception.Message);
                return;
            }
        }

        /// <summary>
        /// Delivers one item with its value converted to the user's unit system. Points whose unit
        /// is in the non-convertible set are marked neither writeable nor forceable.
        /// </summary>
        private static void ParseItem(BWSEventArgs e, UIEventHandler uiHandler)
        {
            try
            {
                var retrievedItem = XMLParser.ParseGetImmediateItemResponse(e.BWSResponse);
                if (UnitConversion.unitsThatCannotBeConverted.Contains(retrievedItem.Unit))
                {
                    if (retrievedItem is PointModel)
                    {
                        (retrievedItem as PointModel).IsWriteable = false;
                        (retrievedItem as PointModel).IsForceable = false;
                    }
                }

                try
                {
                    // The locale decimal separator becomes '.' before conversion. A conversion
                    // failure is only logged, and the item is still delivered with the
                    // DisplayValue it was parsed with.
                    if (!String.IsNullOrEmpty(retrievedItem.Value))
                    {
                        CultureInfo ukCulture = new CultureInfo("en-GB");
                        var convertedValue = UnitConversion.Convert(retrievedItem.Value.Replace(BootStrapper.DecimalSeparator, '.'), retrievedItem.Unit, BootStrapper.UsesMetricSystem ? UnitTypeSystem.SI : UnitTypeSystem.US);
                        retrievedItem.ConvertedUnit = convertedValue.UnitWithoutPrefix;
                        retrievedItem.DisplayValue = convertedValue.Value.ToDoubleFormatted(BootStrapper.DecimalOption);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex.ToString());
                }
                uiHandler.Invoke(null, new UIResponseArgs(retrievedItem));

            }
            catch (Exception ex)
            {
                // If parsing itself throws, the error is logged and the handler is not called.
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// A blank id is answered at once with empty args, and no request is sent. Otherwise the
        /// single id goes through the version-specific item request and then ParseItem.
        /// </summary>
        public static void GetItem(string id, UIEventHandler uiHandler)
        {
            if (string.IsNullOrWhiteSpace(id))
            {
                uiHandler.Invoke(null, new UIResponseArgs());
                return;
            }
            string[] ids = new string[] { id };
            if (BootStrapper.SBOVersion >= 1.6)
            {
                SBOHelper.GetItems(ids, (sender, e) =>
                {
                    if (e.StatusCode != ResponseCode.OK)
                    {
                        Logger.Error(e.StatusCode.ToString());
                        uiHandler.Invoke(null, new UIResponseArgs());
                        return;
                    }
                    ParseItem(e, uiHandler);
                });
            }
            else
            {
                SBOHelper.GetItemsWithoutRegexp(ids, (sender, e) =>
                {
                    if (e.StatusCode != ResponseCode.OK)
                    {
                        Logger.Error(e.StatusCode.ToString());
                        uiHandler.Invoke(null, new UIResponseArgs());
                        return;
                    }
                    ParseItem(e, uiHandler);
                });
            }
           
        }

        /// <summary>
        /// Gets the cached models of the given parent, or an empty list if none are cached.
        /// </summary>
        /// <param name="parentId"></param>
        /// <returns></returns>
        public static List<BaseModel> GetDataFromCache(string parentId)
        {
            List<BaseModel> cachedData = null;
            if (!String.IsNullOrEmpty(parentId))
                cachedData = CustomSystemData.GetCustomSystem(parentId);
            return cachedData.GetEmptyListIfNull();
        }

        /// <summary>
        /// Updates the polled models in place from a values reply: value, stale flag, a local
        /// DateTime.Now timestamp, enum text, and point or alarm state. An exception part way
        /// through is logged, and the items updated so far keep their changes. The list is still
        /// filtered and delivered after the catch.
        /// </summary>
        private static void ParsePollValue(BWSEventArgs e, List<BaseModel> containerItems, UIEventHandler uiHandler)
        {
            try
            {
                var valuesResponse = XMLParser.ParseGetValuesResponse(e.BWSResponse);
                // An empty reply returns the list untouched, without the hide filter.
                if (0 == valuesResponse.Count)
                {
                    uiHandler.Invoke(null, new UIResponseArgs(containerItems));
                    return;
                }
                foreach (var model in containerItems)
                {
                    var item = valuesResponse.Find(x => x.Id == model.Id);
                    if (null != item)
                    {
                        var updatedModel = containerItems.Find(x => x.Id == item.Id) as ItemModel;
                        if (null != updatedModel)
                        {
                            updatedModel.Value = item.Value;
                            updatedModel.IsStale = false;
                            updatedModel.TimeStamp = DateTime.Now;
                            if (updatedModel.IsEnum)
                            {
                                updatedModel.DisplayValue = updatedModel.EnumDictionary[item.Value];
                            }
                            if (updatedModel is PointModel && item is PointModel)
                            {
                                PointModel pointModel = updatedModel as PointModel;
                                if (pointModel != null)
                                {
                                    pointModel.State = (item as PointModel).State;
                                    pointModel.IsObjectProperty = (item as PointModel).IsObjectProperty;
                                }
                            }
                            if (updatedModel is AlarmModel && item is AlarmModel)
                            {
                                AlarmModel alarmModel = updatedModel as AlarmModel;
                                if (null != alarmModel)
                                {
                                    alarmModel.State = (item as AlarmModel).State;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Error(exception.ToString());
            }
            if (BootStrapper.ShouldHideServerProperties)
            {
                // The filter removes entries from the caller's own list, not from a copy.
                containerItems.RemoveAll(x => x is PointModel && (x as PointModel).IsObjectProperty);
            }
            uiHandler.Invoke(null, new UIResponseArgs(containerItems));
        }
        /// <summary>
        /// To Get Immediate values of container items in cache.
        /// </summary>
        /// <param name="containerItems"></param> 
        /// <param name="uiHandler"></param> 
        public static void GetPollValue(List<BaseModel> containerItems, UIEventHandler uiHandler)
        {
            // Ids are read through an ItemModel cast of every model. A failed poll returns the
            // same list with false and the status code.
            SBOHelper.GetPollValues(containerItems.Select(i => (i as ItemModel).Id).ToArray(), (sender, e) =>
            {
                if (e.StatusCode != ResponseCode.OK)
                {
                    uiHandler.Invoke(null, new UIResponseArgs(containerItems, false, e.StatusCode));
                    return;
                }
                ParsePollValue(e, containerItems, uiHandler);
            });
        }

        /// <summary>
        /// Used by dashboard and Trending to convert Unit only
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static ValueWithUnit GetConvertedUnit(ItemModel model)
        {
            // Converts in place: ConvertedUnit and DisplayValue are set from the result, with
            // DisplayValue left unformatted, unlike in ParseItem. A null model, an empty value or
            // a conversion exception gives null.
            if (null == model)
                return null;
            try
            {
                if (!String.IsNullOrEmpty(model.Value))
                {
                    CultureInfo ukCulture = new CultureInfo("en-GB");
                    var convertedValue = UnitConversion.Convert(model.Value.Replace(BootStrapper.DecimalSeparator, '.'), model.Unit, BootStrapper.UsesMetricSystem ? UnitTypeSystem.SI : UnitTypeSystem.US);
                    model.ConvertedUnit = convertedValue.UnitWithoutPrefix;
                    model.DisplayValue = convertedValue.Value;
                    return convertedValue;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }

            return null;

        }

        /// <summary>
        /// Use to convert the Value Based off the Unit selection on the Point properties page.
        /// </summary>
        /// <param name="selectedPointModel"></param>
        /// <param name="value"></param>
        public static void ConvertValueUnitForEditing(PointModel selectedPointModel, ref string value)
        {
            // Turns an edited value back into the point's native unit. When the shown unit differs
            // from Unit, it converts from ConvertedUnit to Unit, the reverse of the display
            // conversion. Only analog and multistate points are touched, and the result replaces
            // value through ref.
            if (selectedPointModel.ModelType == ModelType.AnalogPoint || selectedPointModel.ModelType == ModelType.MultistatePoint)
            {
                if (selectedPointModel.ConvertedUnit != selectedPointModel.Unit && !string.IsNullOrEmpty(value))
                {
                    value = UnitConversion.Convert(value, selectedPointModel.ConvertedUnit, selectedPointModel.Unit);
                }
                if (selectedPointModel.ModelType == ModelType.MultistatePoint)
                {
                    double roundedValue = (Convert.ToDouble(value, CultureInfo.InvariantCulture)).RoundDoubleNumber();
                    value = roundedValue.ToString(CultureInfo.InvariantCulture);
                }
                if (selectedPointModel.ModelType == ModelType.MultistatePoint)
                {
                    // Large numbers print in exponent form, such as "1E+20". The "#" format writes
                    // them out in plain digits, here "100000000000000000000".
                    if (value.Contains("e") || value.Contains("E"))
                    {
                        var scientificValue = double.Parse(value, CultureInfo.InvariantCulture);
                        value = $"{scientificValue:#}";
                    }
                }


            }
        }

        /// <summary>
        /// Converts the item's value to the selected unit system for display.
        /// </summary>
        /// <param name="item"></param>
        public static void ConvertValueUnitForDisplay(ItemModel item)
        {
            // Converts item.Value to the selected unit system and sets ConvertedUnit and a
            // DisplayValue string. An empty value, or any exception, leaves DisplayValue equal to
            // the raw value.
            if (null == item)
                return;
            try
            {
                CultureInfo ukCulture = new CultureInfo("en-GB");
                if (!String.IsNullOrEmpty(item.Value))
                {
                    var convertedValue = UnitConversion.Convert(item.Value.Replace(BootStrapper.DecimalSeparator, '.'), item.Unit, BootStrapper.UsesMetricSystem ? UnitTypeSystem.SI : UnitTypeSystem.US);
                    item.ConvertedUnit = convertedValue.UnitWithoutPrefix;
                    // The converted text is parsed with the invariant culture but printed with the
                    // current culture, so it may carry the locale separator. For multistate and
                    // plain points, the next step swaps BootStrapper.DecimalSeparator back to '.'.
                    var displayValue = double.Parse(convertedValue.Value, CultureInfo.InvariantCulture);
                    item.DisplayValue = displayValue.ToString();
                    if (item.ModelType == ModelType.MultistatePoint || item.ModelType == ModelType.Point)
                    {
                        if (!item.DisplayValue.Contains('e') && !item.DisplayValue.Contains('E'))
                        {
                            item.DisplayValue = item.DisplayValue.Replace(BootStrapper.DecimalSeparator, '.');
                            item.DisplayValue = item.DisplayValue.ToDoubleFormatted(DecimalOption.None); ;
                        }
                        else
                        {
                            // In exponent form, DisplayValue keeps that form unless the value,
                            // written out in plain digits, runs past 20 characters; then it is
                            // blanked. For 1E+25 the digits run to 26 characters, so nothing is
                            // shown.
                            convertedValue.Value = convertedValue.Value.Replace(BootStrapper.DecimalSeparator, '.');
                            string str = double.Parse(convertedValue.Value, CultureInfo.InvariantCulture).ToString("#");
                            if (str.Count() > 20)
                            {
                                item.DisplayValue = string.Empty;
                            }

                        }
                    }
                }
                else
                {
                    item.DisplayValue = item.Value;
                }
            }
            catch (Exception exception)
            {
                item.DisplayValue = item.Value;
                Logger.Error(exception.ToString());
            }
        }

        /// <summary>
        /// Retrieves the alarm style colors from the station
        /// </summary>
        /// <param name="uiHandler"> The update ui call back method </param>
        public static void GetAlarmColorValues(UIEventHandler uiHandler)
        {
            // Ten ids, two per style: the background and font colour for the alarm, reset,
            // acknowledged, disabled and fault styles.
            string[] idArray = new string[10];

            // Without a system view (an empty custom-id answer) there are no styles to read: the
            // stored colours stay as they were and the handler is still invoked.
            if (BootStrapper.CurrentSystemViewId.Length < 3)
            {
                uiHandler.Invoke(null, new UIResponseArgs());
                return;
            }

            // The first three characters of the system view id are replaced by "11/". For example,
            // "01/Srv" becomes "11/Srv/System/Alarm Control Panel/Alarm Styles/".
            string alarmStylesPath = "11/" + BootStrapper.CurrentSystemViewId.Remove(0, 3) + "/System/Alarm Control Panel/Alarm Styles/";


            string backColorString = "/BackColor";
            string fontColorString = "/FontColor";
            idArray[0] = alarmStylesPath + "Alarm Style" + backColorString;
            idArray[1] = alarmStylesPath + "Alarm Style" + fontColorString;
            idArray[2] = alarmStylesPath + "Reset Style" + backColorString;
            idArray[3] = alarmStylesPath + "Reset Style" + fontColorString;
            idArray[4] = alarmStylesPath + "Acknowledged Style" + backColorString;
            idArray[5] = alarmStylesPath + "Acknowledged Style" + fontColorString;
            idArray[6] = alarmStylesPath + "Disabled Style" + backColorString;
            idArray[7] = alarmStylesPath + "Disabled Style" + fontColorString;
            idArray[8] = alarmStylesPath + "Fault Style" + backColorString;
            idArray[9] = alarmStylesPath + "Fault Style" + fontColorString;

            SBOHelper.GetValues(idArray, (sender, e) =>
            {
                if (e.StatusCode != ResponseCode.OK)
                {
                    Logger.Error(e.StatusCode.ToString());
                    ProcessWebError(e, uiHandler);
                    return;
                }

                var colorValues = XMLParser.ParseGetValuesResponse(e.BWSResponse);
                // Values are read by position, so the reply must list them in request order. With
                // fewer than ten values the stored colours stay unchanged, and the handler is
                // still called.
                if (null != colorValues && colorValues.Count > 9)
                {
                    // Each colour arrives as an integer. It is printed as eight hex digits, the
                    // first byte is dropped, and "ff" is put in front, making the colour fully
                    // opaque. For example, "16711680" gives "00ff0000", then "ff0000", then
                    // "#ffff0000".
                    BootStrapper.AlarmBackgroundColor = "#ff" + int.Parse(colorValues[0].Value).ToString("x8").Substring(2);
                    BootStrapper.AlarmTextColor = "#ff" + int.Parse(colorValues[1].Value).ToString("x8").Substring(2);
                    BootStrapper.ResetAlarmBackgroundColor = "#ff" + int.Parse(colorValues[2].Value).ToString("x8").Substring(2);
                    BootStrapper.ResetAlarmTextColor = "#ff" + int.Parse(colorValues[3].Value).ToString("x8").Substring(2);
                    BootStrapper.AcknowledgedAlarmBackgroundColor = "#ff" + int.Parse(colorValues[4].Value).ToString("x8").Substring(2);
                    BootStrapper.AcknowledgedAlarmTextColor = "#ff" + int.Parse(colorValues[5].Value).ToString("x8").Substring(2);
                    BootStrapper.DisabledAlarmBackgroundColor = "#ff" + int.Parse(colorValues[6].Value).ToString("x8").Substring(2);
                    BootStrapper.DisabledAlarmTextColor = "#ff" + int.Parse(colorValues[7].Value).ToString("x8").Substring(2);
                    BootStrapper.FaultAlarmBackgroundColor = "#ff" + int.Parse(colorValues[8].Value).ToString("x8").Substring(2);
                    BootStrapper.FaultAlarmTextColor = "#ff" + int.Parse(colorValues[9].Value).ToString("x8").Substring(2);
                }

                uiHandler.Invoke(null, new UIResponseArgs());

            });
        }

    }
}
