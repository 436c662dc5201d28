/*
 * Represents a readable item such as a point: its raw and display value, units, staleness, a
 * status and, for enumerated items, a label dictionary. Custom serialization writes the scalar
 * fields by name and flattens the dictionary into numbered key and value entries, which the
 * SerializationInfo constructor reads back by the same indexes. Clone builds a fresh ItemModel
 * with its own copy of the dictionary. Each of the many constructors sets a different subset of
 * fields on top of the base constructor.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EVVOVEL.Common.Model
{
    /// <summary>
    /// Point-like item with value, unit, staleness and optional enum labels; serialized by data
    /// contract and by its fields ([Serializable]); the GetObjectData below is not called.
    /// </summary>
    [Serializable, DataContract(Name = "ItemModel"), KnownType(typeof (StatusEnum))]
    public class ItemModel : BaseItemModel, ICloneable
    {
        [DataMember] public string ValueItemId { get; set; }
        [DataMember] public string Value { get; set; }
        [DataMember] public string DisplayValue { get; set; }
        [DataMember] public string Unit { get; set; }
        [DataMember] public string ConvertedUnit { get; set; }
        [DataMember] public bool IsStale { get; set; }
        [DataMember] public bool IsEnum { get; set; }
		[DataMember] public string Regexp { get; set; }
        [DataMember]
        public Dictionary<string, string> EnumDictionary { get; set; }

        [DataMember]
        public StatusEnum Status { get; set; }

        public ItemModel()
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ValueItemId", GetStringValue(ValueItemId));
            info.AddValue("Value", GetStringValue(Value));
            info.AddValue("DisplayValue", GetStringValue(DisplayValue));
            info.AddValue("Unit", GetStringValue(Unit));
            info.AddValue("ConvertedUnit", GetStringValue(ConvertedUnit));
            info.AddValue("IsStale", IsStale);
            info.AddValue("IsEnum", IsEnum);
			info.AddValue("Regexp", Regexp);
            info.AddValue("Status", Status);
            // NoOfEnums tells the reader how many indexed pairs follow. It is 0 whenever IsEnum is
            // false, even if a dictionary is present. When IsEnum is true, EnumDictionary must be
            // non-null or Count throws.
            if(!IsEnum)
            {
                info.AddValue("NoOfEnums", 0);
            }
            else
            {
                info.AddValue("NoOfEnums", EnumDictionary.Count);
            }
           
            if(IsEnum)
            {
                // Each pair is written as EnumKey_n and EnumValue_n, with n counting from 0 in the
                // dictionary's enumeration order. For example, two entries give NoOfEnums 2 plus
                // EnumKey_0/EnumValue_0 and EnumKey_1/EnumValue_1. Keys are written as they are;
                // values go through GetStringValue.
                var count = 0;
                foreach (var key in EnumDictionary.Keys)
                {
                    var addKey = "EnumKey_"+count;
                    var addValue = "EnumValue_"+count;
                    info.AddValue(addKey, key);
                    info.AddValue(addValue, GetStringValue(EnumDictionary[key]));
                    count++;
                }
            }
            info.AddValue("EnumDictionary", EnumDictionary);
            base.GetObjectData(info, context);
        }
        
        /// <summary>
        /// Reads each field under the same name GetObjectData writes, after the base constructor
        /// has restored its part.
        /// </summary>
        public ItemModel(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            ValueItemId = (string)info.GetValue("ValueItemId", typeof(string));
            Value = (string)info.GetValue("Value", typeof(string));
            DisplayValue = (string)info.GetValue("DisplayValue", typeof(string));
            Unit = (string)info.GetValue("Unit", typeof(string));
            ConvertedUnit = (string)info.GetValue("ConvertedUnit", typeof(string));
            IsStale = (bool)info.GetValue("IsStale", typeof(bool));
            IsEnum = (bool)info.GetValue("IsEnum", typeof(bool));
			Regexp = (string)info.GetValue("Regexp", typeof(string));
            Status= (StatusEnum)info.GetValue("Status", typeof(StatusEnum));
            // The dictionary is always created here. A deserialized item therefore has an empty,
            // non-null EnumDictionary when NoOfEnums is 0, whereas a constructed or cloned item
            // may have a null one.
            EnumDictionary = new Dictionary<string, string>();
            var noOfEnums = (int)info.GetValue("NoOfEnums", typeof(int));
            if(noOfEnums>0)
            {
                // Rebuilds the pairs from EnumKey_i and EnumValue_i for i from 0 to NoOfEnums - 1.
                // A missing index key makes GetValue throw.
                for (int i=0; i<noOfEnums; i++)
                {
                    var addKey = "EnumKey_" + i;
                    var addValue = "EnumValue_" + i;
                    var key = (string)info.GetValue(addKey, typeof(string));
                    var value = (string)info.GetValue(addValue, typeof(string));
                    EnumDictionary.Add(key,value);
                }
            }

        }

        /// <summary>
        /// Copies each property one by one into a new ItemModel, including the base Icon and
        /// TimeStamp. The result is always of type ItemModel, so properties declared only in
        /// subclasses are not carried over. Strings are immutable, so sharing them between original
        /// and copy has no side effects.
        /// </summary>
        public object Clone()
        {
            var clone = new ItemModel();
            clone.ContainerItemId = ContainerItemId;
            clone.ContainerItemName = ContainerItemName;
            clone.ConvertedUnit = ConvertedUnit;
            clone.Description = Description;
            clone.DisplayValue = DisplayValue;
            clone.Icon = Icon;
            clone.Id = Id;
            clone.IsEnum = IsEnum;
            clone.IsStale = IsStale;
            clone.ModelType = ModelType;
            clone.Name = Name;
            clone.TimeStamp = TimeStamp;
            clone.Unit = Unit;
            clone.Value = Value;
            clone.ValueItemId = ValueItemId;
			clone.Regexp = Regexp;
            clone.Status = Status;
            // Copies the dictionary entry by entry, so changing the clone's labels leaves this
            // item's dictionary unchanged. A null dictionary stays null in the clone.
            Dictionary<string, string> cloneDictionary = null;
            if(EnumDictionary!=null)
            {
                cloneDictionary = new Dictionary<string, string>();
                foreach (var key in EnumDictionary.Keys)
                {
                    cloneDictionary.Add(key, EnumDictionary[key]);
                }
            }
            clone.EnumDictionary = cloneDictionary;
            return clone;
        }

	    /// <summary>
	    /// Value holds the text of presentState.ToString(), which is the member name for a defined
	    /// enum value. No unit or display value is set.
	    /// </summary>
	    public ItemModel(ModelType type, string id, string name, string description, string containerId,
            string containerName, AlarmState presentState)
            : base(type, id, name, description, containerId, containerName)
        {
            Value = presentState.ToString();
            IsStale = false;
        }

        /// <summary>
        /// Sets only the type, identity and container; Value, Unit and DisplayValue stay null.
        /// </summary>
        public ItemModel(ModelType type, string id, string name, string description,
            string containerId, string containerName)
            : base(type, id, name, description, containerId, containerName)
        {
            IsStale = false;
        }

        /// <summary>
        /// Constructors without a ModelType argument leave the type to whatever the five-argument
        /// base constructor sets.
        /// </summary>
        public ItemModel(string id, string name, string description, string containerId, string containerName,
            string value, bool isStale)
            : base(id, name, description, containerId, containerName)
        {
            Value = value;
            IsStale = isStale;
        }

        public ItemModel(string id, string name, string description, string containerId, string containerName,
            string value, string unit, bool isStale)
            : base(id, name, description, containerId, containerName)
        {
            Value = value;
            Unit = unit;
            IsStale = isStale;
        }

        public ItemModel(ModelType type, string id, string name, string description, string containerId, string containerName,
             string value, bool isStale)
            : base(type, id, name, description, containerId, containerName)
        {
            Value = value;
            IsStale = isStale;
        }



        /// <summary>
        /// regexp defaults to an empty string when omitted. DisplayValue is not set here and is
        /// left to the caller or a subclass, as PointModel does.
        /// </summary>
        public ItemModel(ModelType type, string id, string name, string description, string containerId, string containerName,
            string value, string unit, bool isStale, string regexp="")
            : base(type, id, name, description, containerId, containerName)
        {
            Value = value;
            Unit = unit;
            IsStale = isStale;
            Regexp = regexp;

        }

        /// <summary>
        /// Keeps the passed dictionary reference rather than a copy, so later changes to that
        /// dictionary show through this item.
        /// </summary>
        public ItemModel(ModelType type, string id, string name, string description, string containerId, string containerName,
            string value, string unit, bool isStale, bool isEnum, Dictionary<string, string> enumdictionary)
            : base(type, id, name, description, containerId, containerName)
        {
            Value = value;
            Unit = unit;
            IsStale = isStale;
            IsEnum = isEnum;
            EnumDictionary = enumdictionary;
        }

        /// <summary>
        /// Apart from deserialization, this is the only constructor that sets ConvertedUnit.
        /// </summary>
        public ItemModel(ModelType type, string id, string name, string description, string containerId, string containerName,
            string value, string unit, string convertedUnit, bool isStale)
            : base(type, id, name, description, containerId, containerName)
        {
            Value = value;
            Unit = unit;
            ConvertedUnit = convertedUnit;
            IsStale = isStale;
        }
    }
}
