/*
 * Holds filter criteria: four text fields, a list of priority ranges and two date windows, with a
 * flag for each window and for the priority list. Both classes are plain field holders, each with
 * a full constructor and an empty one, and nothing here checks that a start comes before its end.
 */
using System;
using System.Collections.Generic;

namespace EVVOVEL.Common.Model
{
   public class FilterModel
    {
        public FilterModel(string name, string alarmText, string sourceID, string sourceName, List<PrioritiesModel> priorities,
            DateTime timestampStart, DateTime timeStampEnd, DateTime triggeredtimeStart,
            DateTime triggeredTimeEnd, bool isPriorityChecked, bool isTimeStampChecked, bool isTriggeredTimeChecked)
        {
            this.Name = name;
            this.AlarmText = alarmText;
            this.SourceID = sourceID;
            this.SourceName = sourceName;
            // The caller's list reference is kept as is, so later changes to that list show
            // through here.
            this.Priorities = priorities;
            this.TimeStampStart = timestampStart;
            this.TimeStampEnd = timeStampEnd;
            this.TriggeredTimeStart = triggeredtimeStart;
            this.TriggeredTimeEnd = triggeredTimeEnd;
            this.IsPriorityChecked = isPriorityChecked;
            this.IsTimeStampChecked = isTimeStampChecked;
            this.IsTriggeredTimeChecked = isTriggeredTimeChecked;
        }
        /// <summary>
        /// Leaves the strings and Priorities null, every DateTime at DateTime.MinValue and every
        /// flag false.
        /// </summary>
        public FilterModel()
        {

        }
        public string Name;
        public string AlarmText;
        public string SourceID;
        public string SourceName;
        public List<PrioritiesModel> Priorities;
        public DateTime TimeStampStart;
        public DateTime TimeStampEnd;
        public DateTime TriggeredTimeStart;
        public DateTime TriggeredTimeEnd;
        public bool IsTimeStampChecked;
        public bool IsTriggeredTimeChecked;
        public bool IsPriorityChecked;

    }

    public class PrioritiesModel
    {
        /// <summary>
        /// Each bound is stored twice, so new PrioritiesModel(1, 5) sets both FromPriority and
        /// FromPriorityValue to 1.
        /// </summary>
        public PrioritiesModel(int from, int to)
        {
            this.FromPriority = from;
            this.ToPriority = to;

            this.FromPriorityValue = from;
            this.ToPriorityValue = to;

        }
        /// <summary>
        /// Leaves both int bounds at 0 and both nullable bounds null.
        /// </summary>
        public PrioritiesModel()
        {

        }
        public int FromPriority;
        public int ToPriority;
        public int? FromPriorityValue;
        public int? ToPriorityValue;


    }
}
