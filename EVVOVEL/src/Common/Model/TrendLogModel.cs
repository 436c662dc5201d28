/*
 * Represents a trend log item that records the id and name of the source it logs, on top of
 * ItemModel's fields. Both extra strings are written through GetStringValue before the base
 * entries. They are read back after the base has been restored.
 */
using System;
using System.Runtime.Serialization;

namespace EVVOVEL.Common.Model
{
    [System.Serializable, DataContract(Name = "TrendLogModel")]
    public class TrendLogModel : ItemModel
    {
        [DataMember]
        public String TrendSourceName { get; set; }
        [DataMember]
        public String TrendSourceId { get; set; }

        public TrendLogModel()
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("TrendSourceName",GetStringValue(TrendSourceName));
            info.AddValue("TrendSourceId", GetStringValue(TrendSourceId)); 
            base.GetObjectData(info, context);
        }

        public TrendLogModel(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            TrendSourceName = (string)info.GetValue("TrendSourceName", typeof(String));
            TrendSourceId = (string)info.GetValue("TrendSourceId", typeof(String));
        }

        /// <summary>
        /// Goes through ItemModel's type-only constructor, so IsStale is false and Value, Unit and
        /// DisplayValue stay null.
        /// </summary>
        public TrendLogModel(ModelType type, string id, string name, string description, string containerId,
            string containerName, string trendSourceId, string trendSourceName)
            : base(type, id, name, description, containerId, containerName)
        {
            TrendSourceName = trendSourceName;
            TrendSourceId = trendSourceId;
        }

    }
}
