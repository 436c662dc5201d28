using System;
using System.Runtime.Serialization;
using Obmedor.Core.WebService;

namespace EVVOVEL.Common.Model
{
    [Serializable]
    [DataContract]
    public class AlarmModel : ItemModel
    {
        /// <summary>
        /// This field is not used by the serialization code shown here.
        /// </summary>
        private static long serialVersionUID = 612279578289125024L;

        /// <summary>
        /// Gets or sets state of an alarm
        /// </summary>
        [DataMember]
        public AlarmState State
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets text of an alarm
        /// </summary>
        [DataMember]
        public string Text
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets time stamp of an alarm
        /// </summary>
        [DataMember]
        public string DateTimeString
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets priority of an alarm
        /// </summary>
        [DataMember]
        public string Priority
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets SourceId of an alarm
        /// </summary>
        [DataMember]
        public string SourceId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets sourcename of an alarm
        /// </summary>
        [DataMember]
        public string SourceName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets Triggered time of an alarm
        /// </summary>
        [DataMember]
        public string TriggeredTime
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets Category of an alarm
        /// </summary>
        [DataMember]
        public string Category
        {
            get;
            set;
        }

        /// <summary>
        /// Intialises a new instance of the <see cref="AlarmModel"/> class.
        /// </summary>
        public AlarmModel()
        {
        }

        /// <summary>
        /// Null strings pass through GetStringValue before they are stored. The base part is
        /// written last, after these fields.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("State", State);
            info.AddValue("Text", GetStringValue(Text));
            info.AddValue("DateTimeString", GetStringValue(DateTimeString));
            info.AddValue("Priority", GetStringValue(Priority));
            info.AddValue("SourceId", GetStringValue(SourceId));
            info.AddValue("SourceName", GetStringValue(SourceName));
            info.AddValue("TriggeredTime", GetStringValue(TriggeredTime));
            info.AddValue("Category", GetStringValue(Category));
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// The keys must match exactly those written in GetObjectData.
        /// </summary>
        public AlarmModel(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            State = (AlarmState)info.GetValue("State", typeof(AlarmState));
            Text = (string)info.GetValue("Text", typeof(string));
            DateTimeString = (string)info.GetValue("DateTimeString", typeof(string));
            Priority = (string)info.GetValue("Priority", typeof(string));
            SourceId = (string)info.GetValue("SourceId", typeof(string));
            SourceName = (string)info.GetValue("SourceName", typeof(string));
            TriggeredTime = (string)info.GetValue("TriggeredTime", typeof(string));
            Category = (string)info.GetValue("Category", typeof(string));
        }

        public AlarmModel(ModelType modelType, string id, string name, string description, string containerId, string containerName, AlarmState state, string text, string timeStamp,
            string priority, string triggeredTime, string category, string sourceId, string sourceName)
            : base(modelType, id, name, description, containerId, containerName, state)
        {
            // The base constructor also receives the state. This assignment sets this class's
            // State property.
            State = state;
            Text = text;
            DateTimeString = timeStamp;
            Priority = priority;
            TriggeredTime = triggeredTime;
            Category = category;
            SourceId = sourceId;
            SourceName = sourceName;
        }
    }
}
