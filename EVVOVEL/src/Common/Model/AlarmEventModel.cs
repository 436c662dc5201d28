/*
 * Carries one alarm event: its source, acknowledgment id, two time stamps, priority, state, type
 * and message. It can be serialized by data contract or through GetObjectData and the matching
 * SerializationInfo constructor, and those two must use the same key names and value types. The
 * full constructor turns both time stamps into local display text. The short constructor fills
 * only the model type, state and message.
 */
using System;
using System.Runtime.Serialization;
using Obmedor.Core;
using Obmedor.Core.Models;

namespace EVVOVEL.Common.Model
{
    [System.Serializable, DataContract(Name = "AlarmEventModel")]
    public class AlarmEventModel : BaseModel
    {
        [DataMember]
        public string IdForAcknowledge { get; set; }
        [DataMember]
        public string SourceId { get; set; }
        [DataMember]
        public string SourceName { get; set; }
        [DataMember]
        public bool Acknowledgeable { get; set; }
        [DataMember]
        public string TimeStampOccurance { get; set; }
        [DataMember]
        public string TimeStampTransition { get; set; }
        [DataMember]
        public string Priority { get; set; }
        [DataMember]
        public AlarmState State { get; set; }
        [DataMember]
        public string Type { get; set; }
        [DataMember]
        public string Message { get; set; }
        [DataMember]
        public ModelType ModelType { get; set; }

        public AlarmEventModel()
        {
        }
 
        /// <summary>
        /// Writes each alarm field under a key equal to its property name, then lets the base add
        /// its own entries. The deserialization constructor below reads these same keys, so
        /// renaming a key in only one place stops old data from being read.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("IdForAcknowledge", IdForAcknowledge);
            info.AddValue("SourceId", SourceId);
            info.AddValue("SourceName", SourceName);
            info.AddValue("Acknowledgeable", Acknowledgeable);
            info.AddValue("TimeStampOccurance", TimeStampOccurance);
            info.AddValue("TimeStampTransition", TimeStampTransition);
            info.AddValue("Priority", Priority);
            info.AddValue("State", State);
            info.AddValue("Type", Type);
            info.AddValue("Message", Message);
            info.AddValue("ModelType", ModelType);
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Reads the keys written by GetObjectData after the base constructor has restored its
        /// part. GetValue throws a SerializationException when a key is missing, so data written
        /// without any one of these keys cannot be rebuilt.
        /// </summary>
        public AlarmEventModel(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            IdForAcknowledge = (string)info.GetValue("IdForAcknowledge", typeof(string));
            SourceId = (string)info.GetValue("SourceId", typeof(string));
            SourceName = (string)info.GetValue("SourceName", typeof(string));
            Acknowledgeable =(bool)info.GetValue("Acknowledgeable", typeof(bool));
            TimeStampOccurance = (string)info.GetValue("TimeStampOccurance", typeof(string));
            TimeStampTransition = (string)info.GetValue("TimeStampTransition", typeof(string));
            Priority = (string)info.GetValue("Priority", typeof(string));
            State = (AlarmState)info.GetValue("State", typeof(AlarmState));
            Type = (string)info.GetValue("Type", typeof(string));
            Message = (string)info.GetValue("Message", typeof(string));
            ModelType = (ModelType)info.GetValue("ModelType", typeof(ModelType));
        }

        /// <summary>
        /// Both time stamp arguments go through GetFormattedTimeStampValue, so the properties hold
        /// formatted local text rather than the raw input. The id goes to the base constructor.
        /// </summary>
        public AlarmEventModel(ModelType modelType, string id, string idForAcknowledge, string sourceId, string sourceName, 
            bool acknowledgeable, string timeStampOccurance, string timeStampTransition, string priority,
            AlarmState state, string type, string message)
            : base(id)
        {
            ModelType = modelType;
            IdForAcknowledge = idForAcknowledge;
            SourceId = sourceId;
            SourceName = sourceName;
            Acknowledgeable = acknowledgeable;
            TimeStampOccurance = GetFormattedTimeStampValue(timeStampOccurance);
            TimeStampTransition = GetFormattedTimeStampValue(timeStampTransition);
            Priority = priority;
            State = state;
            Type = type;
            Message = message;
        }

        /// <summary>
        /// Uses the base default constructor, so no id is passed. IdForAcknowledge, SourceId,
        /// SourceName, both time stamps, Priority and Type stay null, and Acknowledgeable stays
        /// false.
        /// </summary>
        public AlarmEventModel(ModelType modelType, AlarmState state, string message)
        {
            ModelType = modelType;
            State = state;
            Message = message;
        }

        /// <summary>
        /// Null or empty input returns an empty string without calling the date conversion. Any
        /// other text is converted to local time and formatted with the pattern yyyy-MM-dd
        /// HH:mm:ss.
        /// </summary>
        private string GetFormattedTimeStampValue(string timeStamp)
        {
            if (!string.IsNullOrEmpty(timeStamp))
                return DateExtensions.ConvertDateTimeToLocal(timeStamp).GetFormattedDate("yyyy-MM-dd HH:mm:ss");
            return "";
        }
    }
}
