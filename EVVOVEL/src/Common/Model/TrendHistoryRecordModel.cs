/*
 * Holds one sample of trend history: its raw and formatted value, time stamp text, state text and
 * the GUID of the object it belongs to. Custom serialization writes these under fixed keys that
 * the SerializationInfo constructor reads back. The base part is written last and read first.
 */
using System;
using System.Runtime.Serialization;
using Obmedor.Core.Models;
using ValueItemState = EVVOVEL.Common.Model.ValueItemState;

namespace EVVOVEL.Common.Model
{
    [System.Serializable, DataContract(Name = "TrendHistoryRecordModel")]
    public class TrendHistoryRecordModel : BaseItemModel
    {
        [DataMember]
        public string State { get; set; }
        [DataMember]
        public string TimeStampString { get; set; }
        [DataMember]
        public string Value { get; set; }
        [DataMember]
        public string DisplayValue { get; set; }
        [DataMember]
        public Guid ObjectGUID { get; set; }

        public TrendHistoryRecordModel()
        { 
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // State is written as it is, while the text fields go through GetStringValue.
            info.AddValue("State", State);
            info.AddValue("TimeStampString", GetStringValue(TimeStampString));
            info.AddValue("Value", GetStringValue(Value));
            info.AddValue("DisplayValue", GetStringValue(DisplayValue));
            info.AddValue("ObjectGUID", ObjectGUID);
            base.GetObjectData(info, context);
        }

        public TrendHistoryRecordModel(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            State = (string)info.GetValue("State", typeof(string));
            TimeStampString = (string)info.GetValue("TimeStampString", typeof(string));
            Value = (string)info.GetValue("Value", typeof(string));
            DisplayValue = (string)info.GetValue("DisplayValue", typeof(string));
            ObjectGUID = (Guid)info.GetValue("ObjectGUID", typeof(Guid));
        }

        /// <summary>
        /// Uses the base default constructor, so no id, name or container is set. DisplayValue is
        /// the value formatted with BootStrapper.DecimalOption, while the time stamp and state are
        /// stored as passed.
        /// </summary>
        public TrendHistoryRecordModel(Guid guid, string value, string dateTimeStamp, string state)
        {
            Value = value;
            DisplayValue = value.ToDoubleFormatted(BootStrapper.DecimalOption);
            TimeStampString = dateTimeStamp;
            State = state;
            ObjectGUID = guid;
        }

    }

}
