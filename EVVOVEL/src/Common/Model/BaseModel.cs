/*
 * Base data model holding an Id and a Name. It can be serialized through data contracts, or
 * through the SerializationInfo pattern. In that pattern GetObjectData writes both values with
 * nulls replaced by empty strings, and the matching constructor reads them back under the same
 * keys.
 */
using System;
using System.Runtime.Serialization;

namespace EVVOVEL.Common.Model
{
    [Serializable]
    [DataContract]
    public class BaseModel
    {
        [DataMember]
        public String Id { get; set; }
        [DataMember]
        public String Name { get; set; }

        public BaseModel() {
        }

        /// <summary>
        /// Maps null to an empty string, so a null Id is stored as "".
        /// </summary>
        protected string GetStringValue(string value)
        {
            if (value != null)
                return value;
            else
                return "";
        }

        public BaseModel(SerializationInfo info, StreamingContext ctxt)
        {
            Id = (String)info.GetValue("Id", typeof(String));
            Name = (String)info.GetValue("Name", typeof(String));
        }

        public BaseModel(string id, string name)
        {
            this.Id = id;
            this.Name = name;
        }

        /// <summary>
        /// Name starts as an empty string rather than null.
        /// </summary>
        public BaseModel(string id)
        {
            this.Id = id;
            Name = String.Empty;
        }

        /// <summary>
        /// Virtual so subclasses can add their own values after Id and Name.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Id", GetStringValue(Id));
            info.AddValue("Name", GetStringValue(Name));
        }
        private static long serialVersionUID = -7632053691322291373L;
    }
}
