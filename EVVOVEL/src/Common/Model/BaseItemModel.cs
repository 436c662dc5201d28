/*
 * Adds the fields shared by item models on top of BaseModel's id and name: icon, description,
 * container id and name, model type and a creation timestamp. It supports two serialization
 * styles: DataContract through the DataMember attributes, and ISerializable through GetObjectData
 * and the SerializationInfo constructor. Subclasses such as AlarmModel write their own values and
 * then call this GetObjectData, which in turn calls BaseModel's. Each level of the hierarchy
 * therefore adds its own keys.
 */
using System;
using System.Runtime.Serialization;

namespace EVVOVEL.Common.Model
{
    /// <summary>
    /// Holds properties common to all item models
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(ModelType))]
    public class BaseItemModel : BaseModel
    {
        private static long serialVersionUID = 612279578289125024L;

        /// <summary>
        /// Gets or sets Icon of an item model
        /// </summary>
        [DataMember]
        public int Icon
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets Description of an item model
        /// </summary>
        [DataMember]
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets container's name of an item model
        /// </summary>
        [DataMember]
        public string ContainerItemName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets container's id of an item model
        /// </summary>
        [DataMember]
        public string ContainerItemId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets Model type
        /// </summary>
        [DataMember]
        public ModelType ModelType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the timestamp
        /// </summary>
        [DataMember]
        public DateTime TimeStamp
        {
            get;
            set;
        }


        /// <summary>
        /// Intialises a new instance of the <see cref="BaseItemModel"/> class.
        /// </summary>
        public BaseItemModel()
        {
        }

        /// <summary>
        /// The keys written here must match the keys read by the serialization constructor below. A
        /// field added to one side must be added to the other, or reading that key throws during
        /// deserialization. String fields pass through GetStringValue, while Icon, ModelType and
        /// TimeStamp are stored as they are.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Icon", Icon);
            info.AddValue("Description", GetStringValue(Description));
            info.AddValue("ContainerItemName", GetStringValue(ContainerItemName));
            info.AddValue("ContainerItemId", GetStringValue(ContainerItemId));
            info.AddValue("ModelType", ModelType);
            info.AddValue("TimeStamp", TimeStamp);
 
            base.GetObjectData(info, context);
        }

        public BaseItemModel(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            Icon = (int)info.GetValue("Icon", typeof(int));
            Description = (string)info.GetValue("Description", typeof(string));
            ContainerItemName = (string)info.GetValue("ContainerItemName", typeof(string));
            ContainerItemId = (string)info.GetValue("ContainerItemId", typeof(string));
            ModelType = (ModelType)info.GetValue("ModelType", typeof(ModelType));
            TimeStamp = (DateTime)info.GetValue("TimeStamp", typeof(DateTime));
        }

        /// <summary>
        /// Every constructor that takes values sets TimeStamp to DateTime.Now, the local time at
        /// creation. The ones without a ModelType argument set ModelType.Base, and the ones without
        /// container arguments leave ContainerItemId and ContainerItemName null.
        /// </summary>
        public BaseItemModel(string id, string name, string description) :
           base(id, name)
        {
            Description = description;
            ModelType = ModelType.Base;
            TimeStamp = DateTime.Now;
        }

        public BaseItemModel(ModelType type, string id, string name, string description, string containerId, string containerName) :
           base(id, name)
        {
            Description = description;
            ContainerItemId = containerId;
            ContainerItemName = containerName;
            ModelType = type;
            TimeStamp = DateTime.Now;
        }

        public BaseItemModel(string id, string name, string description, string containerId, string containerName) :
           base(id, name)
        {
            Description = description;
            ContainerItemId = containerId;
            ContainerItemName = containerName;
            ModelType = ModelType.Base;
            TimeStamp = DateTime.Now;
        }

        public BaseItemModel(ModelType type, string id, string name, string description) :
          base(id, name)
        {
            Description = description;
            ModelType = type;
            TimeStamp = DateTime.Now;
        }

        /// <summary>
        /// Example: ModelType.Base with id "7" and name "Pump" gives "Base:7 Pump".
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0}:{1} {2}", ModelType.ToString(), Id, Name);
        }
    }
}
