/*
 * Extends the point item with a schedule's present value and its next and following transitions,
 * all held as text. It is serialized two ways: by data contract through the DataMember properties,
 * and through a GetObjectData and serialization-constructor pair. Both sides of the pair handle
 * this class's keys first and then defer to ItemModel, which writes or reads its own keys before
 * reaching its base. Because writer and reader look each key up by name, the key strings on the
 * two sides must stay identical.
 */
using System;
using System.Runtime.Serialization;

namespace EVVOVEL.Common.Model
{
    /// <summary>
    /// Schedule item carrying present, next and following transition values and times as text.
    /// </summary>
    [System.Serializable, DataContract(Name = "ScheduleModel")]
    public class ScheduleModel : ItemModel
    {
        [DataMember]
        public string ScheduleType { get; set; }
        /// <summary>
        /// A DataMember without an explicit Name takes its contract name from the property, so
        /// correcting the "Transistion" spelling here would also rename the data contract member.
        /// </summary>
        [DataMember]
        public string FollowingTransistionTime { get; set; }
        [DataMember]
        public string FollowingTransistionValue { get; set; } 
        [DataMember]
        public string PreviousTransistionTime { get; set; }
        [DataMember]
        public string TimeToFollowingTransistion { get; set; }
        [DataMember]
        public string TimeSinceLastTransition { get; set; }
        [DataMember]
        public string TimeSinceLastTransitionUnit { get; set; }
        [DataMember]
        public string TimeToNextTransitionUnit { get; set; }
        [DataMember]
        public string NextValue { get; set; }
        [DataMember]
        public string NextValueUnit { get; set; }
        [DataMember]
        public string NextTransitionTime { get; set; }
        [DataMember]
        public string TimeToNextTransition { get; set; }

        /// <summary>
        /// Leaves every string null and IsStale false, the defaults inherited from ItemModel.
        /// </summary>
        public ScheduleModel()
        {
        }
        
        /// <summary>
        /// Every string goes through GetStringValue before being written; keys must match the
        /// constructor below.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // SerializationInfo.AddValue throws on a name that has already been added, so none of
            // these keys may reuse a key that ItemModel or its base writes, such as "Value" or
            // "Status".
            info.AddValue("ScheduleType", GetStringValue(ScheduleType));
            info.AddValue("FollowingTransistionTime", GetStringValue(FollowingTransistionTime));
            info.AddValue("FollowingTransistionValue", GetStringValue(FollowingTransistionValue));
            info.AddValue("PreviousTransistionTime", GetStringValue(PreviousTransistionTime));
            info.AddValue("TimeToFollowingTransistion", GetStringValue(TimeToFollowingTransistion));
            info.AddValue("TimeSinceLastTransition", GetStringValue(TimeSinceLastTransition));
            info.AddValue("TimeSinceLastTransitionUnit", GetStringValue(TimeSinceLastTransitionUnit));
            info.AddValue("TimeToNextTransitionUnit", GetStringValue(TimeToNextTransitionUnit));
            info.AddValue("NextValue",GetStringValue(NextValue));
            info.AddValue("NextValueUnit", GetStringValue(NextValueUnit));
            info.AddValue("NextTransitionTime", GetStringValue(NextTransitionTime));
            info.AddValue("TimeToNextTransition", GetStringValue(TimeToNextTransition));
            // Runs after this class's keys are added; ItemModel then adds its keys and the enum
            // pairs before calling its own base.
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Reads the same keys, including the misspelled "Transistion" ones, so renaming any key
        /// breaks reading stored data.
        /// </summary>
        public ScheduleModel(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            // By this point base(info, ctxt) has already restored the ItemModel fields, including
            // a non-null EnumDictionary. GetValue throws when a key is absent, so data written
            // without any one of these twelve keys cannot be read.
            ScheduleType = (string)info.GetValue("ScheduleType", typeof(string));
            FollowingTransistionTime = (string)info.GetValue("FollowingTransistionTime", typeof(string));
            FollowingTransistionValue = (string)info.GetValue("FollowingTransistionValue", typeof(string));
            PreviousTransistionTime = (string)info.GetValue("PreviousTransistionTime", typeof(string));
            TimeToFollowingTransistion = (string)info.GetValue("TimeToFollowingTransistion", typeof(string));
            TimeSinceLastTransition = (string)info.GetValue("TimeSinceLastTransition", typeof(string));
            TimeSinceLastTransitionUnit =(string)info.GetValue("TimeSinceLastTransitionUnit", typeof(string));
            TimeToNextTransitionUnit = (string)info.GetValue("TimeToNextTransitionUnit", typeof(string));
            NextValue = (string)info.GetValue("NextValue", typeof(string));
            NextValueUnit = (string)info.GetValue("NextValueUnit", typeof(string));
            NextTransitionTime = (string)info.GetValue("NextTransitionTime", typeof(string));
            TimeToNextTransition = (string)info.GetValue("TimeToNextTransition", typeof(string));
        }

        /// <summary>
        /// The base call always marks the item stale, and the units and PreviousTransistionTime are
        /// left unset.
        /// </summary>
        public ScheduleModel(ModelType type, string id, string name, string description, string containerId,
            string containerName, string scheduleType, string presentValue, string followingTransistionTime = null, string followingTransistionValue = null,
            string timeToFollowingTransistion = null, string timeSinceLastTransition = null, string nextValue = null,
            string nextTransitionTime = null, string timeToNextTransition = null)
            : base(type, id, name, description, containerId, containerName, presentValue, true)
        {
            // Example: passing only type, ids, names, "Weekly" and "On" gives Value "On" and
            // IsStale true, while every optional transition field stays null. Unit also stays
            // null, because the chosen base constructor sets only Value and IsStale.
            ScheduleType = scheduleType;
            // Repeats the value already passed to the base constructor.
            Value = presentValue;
            FollowingTransistionTime = followingTransistionTime;
            FollowingTransistionValue = followingTransistionValue;
            TimeToFollowingTransistion = timeToFollowingTransistion;
            TimeSinceLastTransition = timeSinceLastTransition;
            NextValue = nextValue;
            NextTransitionTime = nextTransitionTime;
            TimeToNextTransition = timeToNextTransition;
        }
    }
}
