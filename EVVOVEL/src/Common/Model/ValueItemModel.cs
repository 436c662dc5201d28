/*
 * Represents a simpler value-holding item that uses public fields for id, value, unit and
 * staleness. Its constructors mirror ItemModel's but carry no display, status or enum data. None
 * of the members declared in this class have data contract attributes.
 */
using Obmedor.Core.Models;

namespace EVVOVEL.Common.Model
{
    public class ValueItemModel : BaseItemModel
    {
        /// <summary>
        /// These are public fields rather than properties, so code that reflects over properties
        /// does not see these four.
        /// </summary>
        public string ValueItemId;
        public string Value;
        public string Unit;
        public bool IsStale;

        /// <summary>
        /// Sets IsStale to false explicitly, the same as its default; Value and Unit stay null.
        /// </summary>
        public ValueItemModel(ModelType type, string id, string name, string description, string containerId,
            string containerName)
            : base(type, id, name, description, containerId, containerName)
        {
            IsStale = false;
        }

        /// <summary>
        /// Constructors without a ModelType leave the type to the five-argument base constructor.
        /// </summary>
        public ValueItemModel(string id, string name, string description, string containerId, string containerName,
            string value, bool isStale)
            : base(id, name, description, containerId, containerName)
        {
            Value = value;
            IsStale = isStale;
        }

        public ValueItemModel(string id, string name, string description, string containerId, string containerName,
            string value, string unit, bool isStale)
            : base(id, name, description, containerId, containerName)
        {
            Value = value;
            Unit = unit;
            IsStale = isStale;
        }

        public ValueItemModel(ModelType type, string id, string name, string description, string containerId,
            string containerName,
             string value, bool isStale)
            : base(type, id, name, description, containerId, containerName)
        {
            Value = value;
            IsStale = isStale;
        }
        public ValueItemModel(ModelType type, string id, string name, string description, string containerId, string containerName,
            string value, string unit, bool isStale)
            : base(type, id, name, description, containerId, containerName)
        {
            Value = value;
            Unit = unit;
            IsStale = isStale;
        }

        public ValueItemModel()
        {
        }
    }
}
