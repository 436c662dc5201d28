/*
 * Extends ItemModel with the point's state and its write, force and object-property flags, and
 * derives DisplayValue from the raw value according to the point type. GetObjectData adds the four
 * extra fields before the base entries, and the SerializationInfo constructor reads them after the
 * base has restored its fields. Analog values are reformatted with the configured decimal option,
 * and time stamp values have their T turned into a space, while Value keeps the raw text.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Obmedor.Core.Models;
using ValueItemState = EVVOVEL.Common.Model.ValueItemState;

namespace EVVOVEL.Common.Model
{
    [System.Serializable, DataContract(Name = "PointModel")]
    public class PointModel : ItemModel
    {
        [DataMember]
        public ValueItemState State { get; set; }
        [DataMember]
        public bool IsWriteable { get; set; }
        [DataMember]
        public bool IsForceable { get; set; }
        [DataMember]
        public bool IsObjectProperty { get; set; }

        public PointModel()
        {
        }

        /// <summary>
        /// The four keys written here must match those read by the deserialization constructor
        /// below.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("State", State);
            info.AddValue("IsWriteable", IsWriteable); 
            info.AddValue("IsForceable", IsForceable);
            info.AddValue("IsObjectProperty", IsObjectProperty);
            base.GetObjectData(info, context);
        }

        public PointModel(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            State = (ValueItemState)info.GetValue("State", typeof(ValueItemState));
            IsWriteable = (bool)info.GetValue("IsWriteable", typeof(bool));
            IsForceable = (bool)info.GetValue("IsForceable", typeof(bool));
            IsObjectProperty = (bool)info.GetValue("IsObjectProperty", typeof(bool));
        }

        public PointModel(ModelType type, string id, string name, string description, string containerId,
            string containerName,
            string value, string unit, ValueItemState itemState, bool forceable, bool writeable, bool isStale, bool isObjectProperty)
            : base(
                type, id, name, description, containerId, containerName, value, unit, isStale, "")
        {
            // DisplayValue starts as the raw value and is replaced only for AnalogPoint and
            // DateTimePoint; every other type shows the value unchanged.
            DisplayValue = value;
            if (type == ModelType.AnalogPoint)
            {
                // Formatting reads BootStrapper.DecimalOption when the point is constructed, so
                // the stored display text does not follow later changes to that option.
                DisplayValue = value.ToDoubleFormatted(BootStrapper.DecimalOption);
            }
            if (type == ModelType.DateTimePoint)
            {
                DisplayValue = GetFormattedTimeStampValue(value);
            }
            State = itemState;
            IsWriteable = writeable;
            IsForceable = forceable;
            IsObjectProperty = isObjectProperty;
        }

        public PointModel(ModelType type, string id, string name, string description, string containerId,
            string containerName,
            string value, string unit, bool isEnum, Dictionary<string, string> enumDictionary,
            ValueItemState itemState, bool forceable, bool writeable, bool isStale, bool isObjectProperty)
            : base(type, id, name, description, containerId, containerName, value, unit, isStale, isEnum, enumDictionary)
        {
            // This enum-aware constructor has no DateTimePoint branch, so a time stamp value
            // passed here is shown unformatted.
            DisplayValue = value;
            IsEnum = isEnum;
            EnumDictionary = enumDictionary;
            if (type == ModelType.AnalogPoint)
            {
                DisplayValue = value.ToDoubleFormatted(BootStrapper.DecimalOption);
            }
            State = itemState;
            IsWriteable = writeable;
            IsForceable = forceable;
            IsObjectProperty = isObjectProperty;
        }

        /// <summary>
        /// Replaces every 'T' with a space, not only the date-time separator, and does no time zone
        /// conversion, unlike the alarm time stamp formatting. Null or empty input gives an empty
        /// string.
        /// </summary>
        private string GetFormattedTimeStampValue(string timeStamp)
        {
            return !string.IsNullOrEmpty(timeStamp) ? timeStamp.Replace("T", " ") : "";
        }

        /// <summary>
        /// Same as the first constructor, except that it passes regexp through to ItemModel instead
        /// of an empty string.
        /// </summary>
        public PointModel(ModelType type, string id, string name, string description, string containerId,
            string containerName,
            string value, string unit, ValueItemState itemState, bool forceable, bool writeable, bool isStale,
            string regexp, bool isObjectProperty)
            :
                base(
                type, id, name, description, containerId, containerName, value, unit, isStale, regexp)
        {
            DisplayValue = value;
            if (type == ModelType.AnalogPoint)
            {
                DisplayValue = value.ToDoubleFormatted(BootStrapper.DecimalOption);
            }
            if (type == ModelType.DateTimePoint)
            {
                DisplayValue = GetFormattedTimeStampValue(value);
            }
            State = itemState;
            IsWriteable = writeable;
            IsForceable = forceable;
            this.IsObjectProperty = isObjectProperty;
        }
    }
}
