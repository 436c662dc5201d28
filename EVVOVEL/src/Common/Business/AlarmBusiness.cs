/*
 * Keeps the client's view of alarms in step with the server: alarm events are fetched page by page
 * through SBOHelper, merged by state into three shared static lists, optionally narrowed by user
 * filters, and handed to a UI callback. GetAlarmEvents and GetUpdatedAlarmEvents send the
 * requests. Their Parse methods call SortAlarmsByStates to update alarmList, resetList and
 * acknowledgeList, store the result in alarmContainer, and then either send it as is or pass it
 * through FilterAlarms, which reads the static filter fields. Polling runs on one shared timer
 * held by BootStrapper. A separate two-step lookup finds an alarm's source item and converts its
 * value to the chosen unit system. All state is static, so every caller shares it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVVOVEL.Common.Args;
using EVVOVEL.Common.DataAccess;
using EVVOVEL.Common.Model;
using EVVOVEL.Common.WebService;
using Obmedor.Core;
using Obmedor.Core.Unit;
using Obmedor.Core.WebService;

namespace EVVOVEL.Common.Business
{
    /// <summary>
    /// Every member except the empty constructor is static, so instances hold no state of their
    /// own.
    /// </summary>
    public class AlarmBusiness : BaseBusiness
    {
        /// <summary>
        /// Matched against each alarm's Message, and empty means no message filter. Any of ~, * or
        /// ? in it switches FilterAlarms from substring matching to wildcard matching.
        /// </summary>
        public static string AlarmFilterText = "";
        /// <summary>
        /// Filter text for SourceId, handled like AlarmFilterText.
        /// </summary>
        public static string SourceFilterText = "";
        /// <summary>
        /// Filter text for SourceName, handled like AlarmFilterText.
        /// </summary>
        public static string SourceNameFilter = "";
        /// <summary>
        /// When true, FilterAlarms keeps only alarms whose Priority lies in one of the
        /// prioritiesSelected ranges, so prioritiesSelected must be set before this is turned on.
        /// </summary>
        public static bool IsPriorityFilterApplied = false;
        /// <summary>
        /// Turns on the TimeStampStart to TimeStampEnd window, tested against TimeStampTransition.
        /// </summary>
        public static bool IsTimeStampFilterApplied = false;
        /// <summary>
        /// Turns on the TriggeredTimeStart to TriggeredTimeEnd window, tested against
        /// TimeStampOccurance.
        /// </summary>
        public static bool IsTriggeredTimeFilterApplied = false;
        /// <summary>
        /// Alarms currently in the Alarm state, one entry per Id, kept across polls and emptied
        /// only by GetFreshAlarmEvents.
        /// </summary>
        public static List<BaseModel> alarmList = new List<BaseModel>();
        /// <summary>
        /// Reset-state alarms. SortAlarmsByStates moves an Id between this list and the other two
        /// as its state changes.
        /// </summary>
        public static List<BaseModel> resetList = new List<BaseModel>();
        /// <summary>
        /// Acknowledged-state alarms, kept in the same way as resetList.
        /// </summary>
        public static List<BaseModel> acknowledgeList = new List<BaseModel>();
        /// <summary>
        /// Priority ranges read by FilterAlarms. If this is null while IsPriorityFilterApplied is
        /// true, the foreach over it throws.
        /// </summary>
        public static List<PrioritiesModel> prioritiesSelected;

        /// <summary>
        /// Scratch buffers for the priority filter. They are filled range by range, copied out
        /// through Distinct, and cleared before FilterAlarms returns.
        /// </summary>
        public static List<BaseModel> filteredNormalAlarms = new List<BaseModel>(),
            filteredAcknowledgeAlarms = new List<BaseModel>(),
            filteredResetAlarms = new List<BaseModel>();

        /// <summary>
        /// Bounds for the two date filters, both inclusive.
        /// </summary>
        public static DateTime TimeStampStart, TimeStampEnd, TriggeredTimeStart, TriggeredTimeEnd;
        /// <summary>
        /// When true, both Parse methods send the result of FilterAlarms instead of the unfiltered
        /// container.
        /// </summary>
        public static bool isAlarmFilterEnabledFromUser = false;       
        /// <summary>
        /// Paging reference sent with GetAlarmEvents. While it is non-empty and not "0" after a
        /// response, ParseAlarmEvents asks for another page. This class only ever clears it.
        /// </summary>
        public static string AlarmMoreDataRef = string.Empty;
        /// <summary>
        /// Reference used for incremental updates. When it is empty, GetUpdatedAlarmEvents falls
        /// back to a full GetAlarmEvents.
        /// </summary>
        public static string AlarmLastUpdatedRef = string.Empty;
        /// <summary>
        /// Paging reference for the updated-events request, handled the same way as
        /// AlarmMoreDataRef.
        /// </summary>
        public static string UpdatedAlarmMoreDataRef = string.Empty;
        /// <summary>
        /// When true, the unfiltered update path sends empty args instead of the merged container.
        /// </summary>
        public static bool UpdatedAlarmNeedsRefresh = false;

        /// <summary>
        /// Result of the latest SortAlarmsByStates call. It is null until the first response is
        /// parsed, and its lists are the same objects as alarmList, resetList and acknowledgeList.
        /// </summary>
        static AlarmContainerModel alarmContainer;

        public AlarmBusiness()
        {
        }

        /// <summary>
        /// Merges a batch of events into the static lists by state and returns a container that
        /// points at those lists, not at copies. For example, a Reset event with Id 7 replaces any
        /// Id 7 in resetList and removes Id 7 from alarmList and acknowledgeList. Each state has
        /// its own try block, so a failure partway through one state's loop skips the rest of that
        /// loop but still runs the later states.
        /// </summary>
        static AlarmContainerModel SortAlarmsByStates(List<BaseModel> alarmItems)
        {
            // The split by state runs before any try block, so a null batch or an item that is not
            // an AlarmEventModel throws to the caller.
            List<BaseModel> alarms = alarmItems.Where(x => ((AlarmEventModel)x).State == AlarmState.Alarm).ToList();
            List<BaseModel> resets = alarmItems.Where(x => ((AlarmEventModel)x).State == AlarmState.Reset).ToList();
            List<BaseModel> acknowledges = alarmItems.Where(x => ((AlarmEventModel)x).State == AlarmState.Acknowledged).ToList();
            List<BaseModel> normals = alarmItems.Where(x => ((AlarmEventModel)x).State == AlarmState.Normal).ToList();
            List<BaseModel> disabled = alarmItems.Where(x => ((AlarmEventModel)x).State == AlarmState.Disabled).ToList();

            try
            {
                foreach (var item in alarms)
                {
                    // SingleOrDefault throws if the list already holds this Id twice; the catch
                    // below then ends this state's loop.
                    var alarmItem = alarmList.SingleOrDefault(r => r.Id == item.Id);

                    if (alarmItem != null)
                        alarmList.Remove(alarmItem);

                    // Removing and then adding, instead of updating in place, puts the newest copy
                    // at the end of the list.
                    alarmList.Add(item);

                    //Remove Alarm Item in any list, if the alarm is already in other list
                    RemoveAlarmFromList(resetList, item);

                    RemoveAlarmFromList(acknowledgeList, item);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }

            try
            {
                foreach (var item in resets)
                {
                    var alarmItem = resetList.SingleOrDefault(r => r.Id == item.Id);

                    if (alarmItem != null)
                        resetList.Remove(alarmItem);

                    resetList.Add(item);

                    RemoveAlarmFromList(alarmList, item);

                    RemoveAlarmFromList(acknowledgeList, item);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }

            try
            {
                foreach (var item in acknowledges)
                {
                    var alarmItem = acknowledgeList.SingleOrDefault(r => r.Id == item.Id);

                    if (alarmItem != null)
                        acknowledgeList.Remove(alarmItem);

                    acknowledgeList.Add(item);

                    RemoveAlarmFromList(resetList, item);

                    RemoveAlarmFromList(alarmList, item);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }

            try
            {
                // Normal events clear entries by SourceId, not by Id, so a source returning to
                // normal removes its entry even when the alarm Id differs. Only the first match in
                // each list is removed.
                foreach (var item in normals)
                {
                    RemoveNormalAlarmFromList(acknowledgeList, item);

                    RemoveNormalAlarmFromList(resetList, item);

                    RemoveNormalAlarmFromList(alarmList, item);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }

            try
            {
                // Disabled events are removed from all three lists by Id and are never stored.
                foreach (var item in disabled)
                {
                    RemoveAlarmFromList(acknowledgeList, item);

                    RemoveAlarmFromList(resetList, item);

                    RemoveAlarmFromList(alarmList, item);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }

            // Because the container shares the static lists, later merges also change what earlier
            // holders of this container see.
            return new AlarmContainerModel() { NormalAlarms = alarmList, ResetAlarms = resetList, AcknowledgedAlarms = acknowledgeList };
        }

        /// <summary>
        /// Removes the first entry with the same Id; if nothing matches, the list is left as it is.
        /// </summary>
        static void RemoveAlarmFromList(List<BaseModel> listToEdit, BaseModel alarmItem)
        {
            if (listToEdit.Count > 0)
            {
                int index = listToEdit.FindIndex(x => x.Id == alarmItem.Id);

                if (index != -1)
                    listToEdit.RemoveAt(index);
            }
        }

        /// <summary>
        /// Same as RemoveAlarmFromList but matches on SourceId. Both items must be AlarmEventModel,
        /// or the cast throws.
        /// </summary>
        static void RemoveNormalAlarmFromList(List<BaseModel> listToEdit, BaseModel alarmItem)
        {
            if (listToEdit.Count > 0)
            {
                int index = listToEdit.FindIndex(x => ((AlarmEventModel)x).SourceId == ((AlarmEventModel)alarmItem).SourceId);
                if (index != -1)
                    listToEdit.RemoveAt(index);
            }
        }

        /// <summary>
        /// Creates the shared timer on first use and starts it with the interval at
        /// PollRateValues[PollRateOption], with pollMethod as the tick handler. Later calls reuse
        /// the same timer object.
        /// </summary>
        public static void StartAlarmPolling(EventHandler pollMethod)
        {
            if (BootStrapper.alarmTimer == null)
                BootStrapper.alarmTimer = new ObmedorTimer();

            BootStrapper.alarmTimer.Start(SettingsData.PollRateValues[(int)BootStrapper.PollRateOption], pollMethod);
        }

        //Call this method while need to call callback immediately rather than executing after timer is up
        public static void StartAlarmPollingImmediate(EventHandler pollMethod)
        {
            // Runs the handler once immediately with a null sender and null args, so the handler
            // must cope with both being null.
            pollMethod.Invoke(null, null);

            StartAlarmPolling(pollMethod);
        }

        /// <summary>
        /// Does nothing if no timer has been created yet.
        /// </summary>
        public static void StopAlarmPolling()
        {
            if (BootStrapper.alarmTimer == null)
                return;

            BootStrapper.alarmTimer.Stop();
        }

        //Sets alarm timer to run the agent's alarm polling method
        public static void SetupAlarmTimer()
        {
            // Starts the timer in the same way as StartAlarmPolling, but the tick handler comes
            // from the agent created for SBOAgentType.BWSAgent rather than from the caller.
            ISBOAgent sboAgent = SBOAgentFactory.CreateSBOAgent(SBOAgentType.BWSAgent);

            if (BootStrapper.alarmTimer == null)
                BootStrapper.alarmTimer = new ObmedorTimer();

            BootStrapper.alarmTimer.Start(SettingsData.PollRateValues[(int)BootStrapper.PollRateOption], sboAgent.GetAlarmPollingMethod());
        }

        /// <summary>
        /// Sends an acknowledge request for the given ids and reports to uiEventHandler with a null
        /// sender. A non-OK status sets Result.IsSuccess to false; an OK status sends default args.
        /// </summary>
        public static void AcknowledgeAlarms(object[] ids, UIEventHandler uiEventHandler)
        {
            SBOHelper.AcknowledgeAlarms(ids, delegate (object sender, BWSEventArgs e)
            {
                if (e.StatusCode != ResponseCode.OK)
                {
                    Logger.Error("Acknowledge Response status " + e.StatusCode);
                    var args = new UIResponseArgs();
                    args.Result.IsSuccess = false;
                    uiEventHandler.Invoke(null, args);
                    return;
                }

                uiEventHandler.Invoke(null, new UIResponseArgs());
                return;
            });
        }

        /// <summary>
        /// Two-step lookup. It first fetches the alarm by its id to read the source ItemID, then
        /// ParseAlarmSourceItemId fetches that item through GetAlarmSourceItem, which calls
        /// uiEventHandler with the final result.
        /// </summary>
        public static void GetAlarmSourceItemId(string id, UIEventHandler uiEventHandler)
        {
            string[] idList = { id };

            if (BootStrapper.SBOVersion >= 1.6)
            {
                //SBO v1.6.0 or higher. -> Use item browse command to retrieve attribute "ItemID" reference of alarm instead of "alarm-item-id" property
                SBOHelper.GetItems(idList, delegate (object sender, BWSEventArgs e)
                {
                    // A failed status reaches the handler as null args, as in GetAlarmSourceItem.
                    if (e.StatusCode != ResponseCode.OK)
                    {
                        Logger.Error("Alarm Event Response status " + e.StatusCode);
                        uiEventHandler.Invoke(null, null);
                        return;
                    }

                    ParseAlarmSourceItemId(e.BWSResponse, uiEventHandler);
                });
            }
            else
            {
                // Used for versions below 1.6; the response is handled exactly as in the branch
                // above.
                SBOHelper.GetItemsWithoutRegexp(idList, delegate (object sender, BWSEventArgs e) {
                    if (e.StatusCode != ResponseCode.OK)
                    {
                        Logger.Error("Alarm Event Response status " + e.StatusCode);
                        uiEventHandler.Invoke(null, null);
                        return;
                    }

                    ParseAlarmSourceItemId(e.BWSResponse, uiEventHandler);
                });
            }
        }

        /// <summary>
        /// Reads the item id from the first response and hands off to GetAlarmSourceItem, which
        /// calls uiEventHandler itself. This method calls the handler only on the empty-id path and
        /// the exception path.
        /// </summary>
        static void ParseAlarmSourceItemId(string responseString, UIEventHandler uiEventHandler)
        {
            try
            {
                string itemId = XMLParser.ParseGetAlarmSourceItemIdResponse(responseString);

                // No ItemID in the response still completes the request, with empty args and no
                // second lookup. A parse exception is logged and completes it with empty args too.
                if (string.IsNullOrEmpty(itemId))
                {
                    uiEventHandler.Invoke(null, new UIResponseArgs());
                    return;
                }

                // A whitespace-only id passes the check above, but GetAlarmSourceItem then returns
                // without ever calling the handler.
                GetAlarmSourceItem(itemId, uiEventHandler);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
                uiEventHandler.Invoke(null, new UIResponseArgs());
            }
        }

        /// <summary>
        /// Fetches one item by id and passes the parsed point to uiEventHandler. A null, empty or
        /// whitespace id returns at once, and the handler is not called.
        /// </summary>
        public static void GetAlarmSourceItem(string id, UIEventHandler uiEventHandler)
        {
            if (string.IsNullOrWhiteSpace(id))
                return;

            string[] idList = { id };

            if (BootStrapper.SBOVersion >= 1.6)
            {
                SBOHelper.GetItems(idList, delegate (object sender, BWSEventArgs e)
                {
                    if (e.StatusCode != ResponseCode.OK)
                    {
                        Logger.Error("GetAlarmSource status " + e.StatusCode);
                        uiEventHandler.Invoke(null, null);
                        return;
                    }

                    ParseAlarmSourceItem(e.BWSResponse, uiEventHandler);
                });
            }
            else
            {
                SBOHelper.GetItemsWithoutRegexp(idList, delegate (object sender, BWSEventArgs e)
                {
                    if (e.StatusCode != ResponseCode.OK)
                    {
                        Logger.Error("GetAlarmSource status " + e.StatusCode);
                        uiEventHandler.Invoke(null, null);
                        return;
                    }

                    ParseAlarmSourceItem(e.BWSResponse, uiEventHandler);
                });
            }
        }

        /// <summary>
        /// Parses the item and sends it in UIResponseArgs, even when the parsed item is null. A
        /// conversion error is only logged, and the item goes out without converted fields; a parse
        /// error sends empty args instead.
        /// </summary>
        static void ParseAlarmSourceItem(string responseString, UIEventHandler uiEventHandler)
        {
            try
            {
                PointModel item = XMLParser.ParseGetImmediateItemResponse(responseString);
                //If this item has an unit that CANNOT be converted to/looses if converted to
                // another unit, it is !!!NOT!!! allowed to be modified in any way!
                if (item != null)
                {
                    if (UnitConversion.unitsThatCannotBeConverted.Contains(item.Unit))
                    {
                        item.IsWriteable = false;
                        item.IsForceable = false;
                    }

                    try
                    {
                        //Convert the raw value to the unit system chosen in the settings
                        if (!string.IsNullOrEmpty(item.Value))
                        {
                            // For example, with DecimalSeparator set to ',', the raw value "21,5"
                            // becomes "21.5" before conversion. UsesMetricSystem chooses SI;
                            // otherwise US is used.
                            var converted = UnitConversion.Convert(item.Value.Replace(BootStrapper.DecimalSeparator, '.'),
                                                item.Unit, BootStrapper.UsesMetricSystem ? UnitTypeSystem.SI : UnitTypeSystem.US);
                            item.ConvertedUnit = converted.UnitWithoutPrefix;
                            item.DisplayValue = converted.Value;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex.ToString());
                    }
                }

                uiEventHandler.Invoke(null, new UIResponseArgs(item));
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
                uiEventHandler.Invoke(null, new UIResponseArgs());
            }
        }

        /// <summary>
        /// Wraps the last merged lists in a new container without copying them. alarmContainer is
        /// null until a response has been parsed, so calling this earlier throws.
        /// </summary>
        public static AlarmContainerModel GetUnFilteredAlarms()
        {
            return new AlarmContainerModel { NormalAlarms = alarmContainer.NormalAlarms, ResetAlarms = alarmContainer.ResetAlarms, AcknowledgedAlarms = alarmContainer.AcknowledgedAlarms };
        }

        /// <summary>
        /// Applies each active filter in turn to the last merged lists, so the filters combine with
        /// AND. Each step builds new lists with ToList and leaves the static lists untouched; with
        /// no filter active, the result holds the static lists themselves. Text matching lowercases
        /// both sides, so the filter "PUMP" keeps the message "Main pump trip".
        /// </summary>
        public static AlarmContainerModel FilterAlarms()
        {
            AlarmContainerModel alarmContainer = new AlarmContainerModel();

            alarmContainer.NormalAlarms = AlarmBusiness.alarmContainer.NormalAlarms;
            alarmContainer.ResetAlarms = AlarmBusiness.alarmContainer.ResetAlarms;
            alarmContainer.AcknowledgedAlarms = AlarmBusiness.alarmContainer.AcknowledgedAlarms;

            if (!string.IsNullOrEmpty(AlarmFilterText))
            {
                // Any of ~, * or ? hands the lowercased pattern to MatchesWildcard; otherwise a
                // plain substring test is used.
                if (AlarmFilterText.Contains("~") || AlarmFilterText.Contains("*") || AlarmFilterText.Contains("?"))
                {
                    alarmContainer.NormalAlarms = alarmContainer.NormalAlarms.MatchesWildcard(item => ((AlarmEventModel)item).Message.ToLower(), AlarmFilterText.ToLower()).ToList();
                    alarmContainer.ResetAlarms = alarmContainer.ResetAlarms.MatchesWildcard(item => ((AlarmEventModel)item).Message.ToLower(), AlarmFilterText.ToLower()).ToList();
                    alarmContainer.AcknowledgedAlarms = alarmContainer.AcknowledgedAlarms.MatchesWildcard(item => ((AlarmEventModel)item).Message.ToLower(), AlarmFilterText.ToLower()).ToList();
                }
                else
                {
                    alarmContainer.ResetAlarms = alarmContainer.ResetAlarms.Where(item => ((AlarmEventModel)item).Message.ToLower().Contains(AlarmFilterText.ToLower())).ToList();
                    alarmContainer.NormalAlarms = alarmContainer.NormalAlarms.Where(item => ((AlarmEventModel)item).Message.ToLower().Contains(AlarmFilterText.ToLower())).ToList();
                    alarmContainer.AcknowledgedAlarms = alarmContainer.AcknowledgedAlarms.Where(item => ((AlarmEventModel)item).Message.ToLower().Contains(AlarmFilterText.ToLower())).ToList();
                }
            }

            if (!string.IsNullOrEmpty(SourceFilterText))
            {
                // Uses the same two modes as the message filter, applied to SourceId.
                if (SourceFilterText.Contains("~") || SourceFilterText.Contains("*") || SourceFilterText.Contains("?"))
                {
                    alarmContainer.NormalAlarms = alarmContainer.NormalAlarms.MatchesWildcard(item => ((AlarmEventModel)item).SourceId.ToLower(), SourceFilterText.ToLower()).ToList();
                    alarmContainer.ResetAlarms = alarmContainer.ResetAlarms.MatchesWildcard(item => ((AlarmEventModel)item).SourceId.ToLower(), SourceFilterText.ToLower()).ToList();
                    alarmContainer.AcknowledgedAlarms = alarmContainer.AcknowledgedAlarms.MatchesWildcard(item => ((AlarmEventModel)item).SourceId.ToLower(), SourceFilterText.ToLower()).ToList();
                }
                else
                {
                    alarmContainer.NormalAlarms = alarmContainer.NormalAlarms.Where(item => ((AlarmEventModel)item).SourceId.ToLower().Contains(SourceFilterText.ToLower())).ToList();
                    alarmContainer.ResetAlarms = alarmContainer.ResetAlarms.Where(item => ((AlarmEventModel)item).SourceId.ToLower().Contains(SourceFilterText.ToLower())).ToList();
                    alarmContainer.AcknowledgedAlarms = alarmContainer.AcknowledgedAlarms.Where(item => ((AlarmEventModel)item).SourceId.ToLower().Contains(SourceFilterText.ToLower())).ToList();
                }
            }

            if (!string.IsNullOrEmpty(SourceNameFilter))
            {
                // Uses the same two modes again, applied to SourceName.
                if (SourceNameFilter.Contains("~") || SourceNameFilter.Contains("*") || SourceNameFilter.Contains("?"))
                {
                    alarmContainer.NormalAlarms = alarmContainer.NormalAlarms.MatchesWildcard(item => ((AlarmEventModel)item).SourceName.ToLower(), SourceNameFilter.ToLower()).ToList();
                    alarmContainer.ResetAlarms = alarmContainer.ResetAlarms.MatchesWildcard(item => ((AlarmEventModel)item).SourceName.ToLower(), SourceNameFilter.ToLower()).ToList();
                    alarmContainer.AcknowledgedAlarms = alarmContainer.AcknowledgedAlarms.MatchesWildcard(item => ((AlarmEventModel)item).SourceName.ToLower(), SourceNameFilter.ToLower()).ToList();
                }
                else
                {
                    alarmContainer.NormalAlarms = alarmContainer.NormalAlarms.Where(item => ((AlarmEventModel)item).SourceName.ToLower().Contains(SourceNameFilter.ToLower())).ToList();
                    alarmContainer.ResetAlarms = alarmContainer.ResetAlarms.Where(item => ((AlarmEventModel)item).SourceName.ToLower().Contains(SourceNameFilter.ToLower())).ToList();
                    alarmContainer.AcknowledgedAlarms = alarmContainer.AcknowledgedAlarms.Where(item => ((AlarmEventModel)item).SourceName.ToLower().Contains(SourceNameFilter.ToLower())).ToList();
                }
            }

            if (IsPriorityFilterApplied)
            {
                // Ranges are inclusive at both ends: range 2..4 keeps priorities 2, 3 and 4.
                // Results are appended per range, and an alarm inside two overlapping ranges is
                // kept once. A non-numeric Priority makes int.Parse throw out of FilterAlarms.
                foreach (PrioritiesModel priority in prioritiesSelected)
                {

                    // Example: the ranges 1..2 and 2..3 over priorities 1, 2 and 3 append 1, 2 and
                    // then 2, 3. Distinct below reduces this to 1, 2, 3, so the result follows
                    // range order, not the original list order.
                    int
                        min = priority.FromPriority,
                        max = priority.ToPriority;

                    filteredNormalAlarms.AddRange(alarmContainer.NormalAlarms.Where(item => min <= int.Parse(((AlarmEventModel)item).Priority) && !(int.Parse(((AlarmEventModel)item).Priority) > max)));

                    filteredResetAlarms.AddRange(alarmContainer.ResetAlarms.Where(item => min <= int.Parse(((AlarmEventModel)item).Priority) && !(int.Parse(((AlarmEventModel)item).Priority) > max)));

                    filteredAcknowledgeAlarms.AddRange(alarmContainer.AcknowledgedAlarms.Where(item => min <= int.Parse(((AlarmEventModel)item).Priority) && !(int.Parse(((AlarmEventModel)item).Priority) > max)));
                }
                alarmContainer.NormalAlarms = filteredNormalAlarms.Distinct().ToList();
                alarmContainer.ResetAlarms = filteredResetAlarms.Distinct().ToList();
                alarmContainer.AcknowledgedAlarms = filteredAcknowledgeAlarms.Distinct().ToList();

                // Clearing the shared buffers keeps this call's matches out of the next call.
                filteredNormalAlarms.Clear();
                filteredResetAlarms.Clear();
                filteredAcknowledgeAlarms.Clear();
            }
            // Both bounds are inclusive. TimeStampTransition is parsed with DateTime.Parse at each
            // comparison, so a value that cannot be parsed throws out of FilterAlarms.
            if (IsTimeStampFilterApplied)
            {
                alarmContainer.NormalAlarms = alarmContainer.NormalAlarms.Where(item => TimeStampStart <= DateTime.Parse(((AlarmEventModel)item).TimeStampTransition) && TimeStampEnd >= DateTime.Parse(((AlarmEventModel)item).TimeStampTransition)).ToList();
                alarmContainer.ResetAlarms = alarmContainer.ResetAlarms.Where(item => TimeStampStart <= DateTime.Parse(((AlarmEventModel)item).TimeStampTransition) && TimeStampEnd >= DateTime.Parse(((AlarmEventModel)item).TimeStampTransition)).ToList();
                alarmContainer.AcknowledgedAlarms = alarmContainer.AcknowledgedAlarms.Where(item => TimeStampStart <= DateTime.Parse(((AlarmEventModel)item).TimeStampTransition) && TimeStampEnd >= DateTime.Parse(((AlarmEventModel)item).TimeStampTransition)).ToList();
            }
            // Same inclusive window test, applied to TimeStampOccurance with the triggered-time
            // bounds.
            if (IsTriggeredTimeFilterApplied)
            {
                alarmContainer.NormalAlarms = alarmContainer.NormalAlarms.Where(item => TriggeredTimeStart <= DateTime.Parse(((AlarmEventModel)item).TimeStampOccurance) && TriggeredTimeEnd >= DateTime.Parse(((AlarmEventModel)item).TimeStampOccurance)).ToList();
                alarmContainer.ResetAlarms = alarmContainer.ResetAlarms.Where(item => TriggeredTimeStart <= DateTime.Parse(((AlarmEventModel)item).TimeStampOccurance) && TriggeredTimeEnd >= DateTime.Parse(((AlarmEventModel)item).TimeStampOccurance)).ToList();
                alarmContainer.AcknowledgedAlarms = alarmContainer.AcknowledgedAlarms.Where(item => TriggeredTimeStart <= DateTime.Parse(((AlarmEventModel)item).TimeStampOccurance) && TriggeredTimeEnd >= DateTime.Parse(((AlarmEventModel)item).TimeStampOccurance)).ToList();
            }

            return alarmContainer;
        }

        /// <summary>
        /// Empties the accumulated lists so that the next response rebuilds them from scratch.
        /// AlarmMoreDataRef is not reset, so any paging reference still set carries over into this
        /// request.
        /// </summary>
        public static void GetFreshAlarmEvents(UIEventHandler uiEventHandler)
        {
            alarmList.Clear();
            resetList.Clear();
            acknowledgeList.Clear();

            GetAlarmEvents(uiEventHandler);
        }

        public static void GetAlarmEvents(UIEventHandler uiEventHandler)
        {
            // Requests one page using AlarmMoreDataRef. A non-OK status clears the reference so
            // the next call starts over, and the handler receives the request's sender and the
            // status code.
            SBOHelper.GetAlarmEvents(AlarmMoreDataRef, delegate (object sender, BWSEventArgs e)
            {
                if (e.StatusCode != ResponseCode.OK)
                {
                    AlarmMoreDataRef = string.Empty;
                    Logger.Error("GetAlarmEvents Response status " + e.StatusCode);
                    uiEventHandler.Invoke(sender, new UIResponseArgs(e.StatusCode));
                    return;
                }

                ParseAlarmEvents(e, uiEventHandler);
            });
        }

        /// <summary>
        /// Merges one page into the static lists, sends either the filtered or the full container
        /// to the handler, and then requests the next page. With paging, the handler is called once
        /// per page, each time with everything merged so far.
        /// </summary>
        static void ParseAlarmEvents(BWSEventArgs ev, UIEventHandler uiEventHandler)
        {
            try
            {
                List<BaseModel> alarmEvents = XMLParser.ParseGetAlarmEventsResponse(ev.BWSResponse);
                // If the response yields no event list, empty args are sent and paging stops here.
                if (alarmEvents == null)
                {
                    uiEventHandler.Invoke(null, new UIResponseArgs());
                    return;
                }

                alarmContainer = SortAlarmsByStates(alarmEvents);

                AlarmContainerModel filteredAlarmContainer = new AlarmContainerModel();
                if (isAlarmFilterEnabledFromUser)
                {
                    filteredAlarmContainer = FilterAlarms();

                    UIResponseArgs response = new UIResponseArgs(filteredAlarmContainer);
                    // AlarmCount counts only the Alarm-state list after filtering, and Status is
                    // not set on this path.
                    response.AlarmCount = filteredAlarmContainer.NormalAlarms.Count;
                    uiEventHandler.Invoke(null, response);
                }
                else
                {
                    UIResponseArgs response = new UIResponseArgs(alarmContainer);
                    response.AlarmCount = alarmContainer.NormalAlarms.Count;
                    response.Status = ev.StatusCode;
                    uiEventHandler.Invoke(null, response);
                }

                // Recursion is what walks through the pages; the value "0" is treated as meaning
                // no more data.
                if (!string.IsNullOrEmpty(AlarmMoreDataRef) && AlarmMoreDataRef != "0")
                {
                    
                    GetAlarmEvents(uiEventHandler);
                }
            }
            catch (Exception ex)
            {
                // Clearing the reference stops paging and makes the next request start from the
                // beginning.
                AlarmMoreDataRef = string.Empty;
                Logger.Error(ex.Message);
                uiEventHandler.Invoke(null, new UIResponseArgs());
            }
        }

        #region New Alarm Events Reference

        /// <summary>
        /// Asks only for changes since AlarmLastUpdatedRef; without that reference it falls back to
        /// the full paged fetch.
        /// </summary>
        public static void GetUpdatedAlarmEvents(UIEventHandler uiEventHandler)
        {
            if (!string.IsNullOrEmpty(AlarmLastUpdatedRef))
            {
                SBOHelper.GetUpdatedAlarmEvents(UpdatedAlarmMoreDataRef, AlarmLastUpdatedRef, delegate (object sender, BWSEventArgs e)
                {
                    if (e.StatusCode != ResponseCode.OK)
                    {
                        UpdatedAlarmMoreDataRef = string.Empty;
                        Logger.Error("Updated Alarm Event status " + e.StatusCode);
                        uiEventHandler.Invoke(sender, new UIResponseArgs(e.StatusCode));
                        return;
                    }

                    ParseUpdatedAlarmEvents(e, uiEventHandler);
                });
            }
            else
            {
                GetAlarmEvents(uiEventHandler);
            }
        }

        /// <summary>
        /// Merges an update batch like ParseAlarmEvents but without a null check. A null list
        /// throws inside SortAlarmsByStates, and the catch below sends empty args.
        /// </summary>
        static void ParseUpdatedAlarmEvents(BWSEventArgs ev, UIEventHandler uiEventHandler)
        {
            try
            {
                List<BaseModel> updatedAlarmEvents = XMLParser.ParseGetUpdatedAlarmEventsResponse(ev.BWSResponse);
                
                alarmContainer = SortAlarmsByStates(updatedAlarmEvents);

                AlarmContainerModel filteredAlarmContainer = new AlarmContainerModel();
                if (isAlarmFilterEnabledFromUser)
                {
                    filteredAlarmContainer = FilterAlarms();

                    UIResponseArgs response = new UIResponseArgs(filteredAlarmContainer);
                    response.AlarmCount = filteredAlarmContainer.NormalAlarms.Count;

                    //Invoke Alarm page to refresh constantly so that we can manupulate while on the page
                    uiEventHandler.Invoke(null, response);

                    // This is the second call to the handler for the same batch: it sends empty
                    // args when AlarmLastUpdatedRef is blank and otherwise repeats the filtered
                    // response.
                    if (string.IsNullOrWhiteSpace(AlarmLastUpdatedRef))
                    { 
                        uiEventHandler.Invoke(null, new UIResponseArgs());
                    }
                    else
                    {
                        uiEventHandler.Invoke(null, response);
                    }
                }
                else
                {
                    UIResponseArgs response = new UIResponseArgs(alarmContainer);
                    response.AlarmCount = alarmContainer.NormalAlarms.Count;
                    response.Status = ev.StatusCode;

                    // UpdatedAlarmNeedsRefresh is checked first. Either it or a blank
                    // AlarmLastUpdatedRef sends empty args in place of the container, even though
                    // the lists were already merged above.
                    if (UpdatedAlarmNeedsRefresh)
                    {
                        uiEventHandler.Invoke(null, new UIResponseArgs());
                    }
                    else if (string.IsNullOrWhiteSpace(AlarmLastUpdatedRef))
                    {
                        uiEventHandler.Invoke(null, new UIResponseArgs());
                    }
                    else
                    {
                        uiEventHandler.Invoke(null, response);
                    }
                }

                // Same paging rule as in ParseAlarmEvents, driven by UpdatedAlarmMoreDataRef.
                if (!string.IsNullOrEmpty(UpdatedAlarmMoreDataRef) && UpdatedAlarmMoreDataRef != "0")
                {
                    GetUpdatedAlarmEvents(uiEventHandler);
                }
            }
            catch (Exception ex)
            {
                // Unlike ParseAlarmEvents, this catch leaves UpdatedAlarmMoreDataRef unchanged.
                Logger.Error(ex.Message);
                uiEventHandler.Invoke(null, new UIResponseArgs());
            }
        }

        #endregion
    }
}
