using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using EVVOVEL.Common.Model;

namespace EVVOVEL.Common
{
    /// <summary>
    /// JSON text of a model, for passing it between screens; the models that travel inside lists
    /// of BaseModel are known types. Dates are written as ISO text, so an unset date survives a
    /// time zone ahead of UTC.
    /// </summary>
    public static class JsonSerializer<T>
    {
        static readonly DataContractJsonSerializerSettings settings = new DataContractJsonSerializerSettings
        {
            KnownTypes = new[] { typeof(AlarmEventModel), typeof(AlarmModel), typeof(ItemModel), typeof(PointModel), typeof(ScheduleModel), typeof(TrendLogModel) },
            DateTimeFormat = new DateTimeFormat("o") { DateTimeStyles = DateTimeStyles.RoundtripKind }
        };

        public static string Serialize(T model)
        {
            var serializer = new DataContractJsonSerializer(typeof(T), settings);
            using (var ms = new MemoryStream())
            {
                serializer.WriteObject(ms, model);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        public static T Deserialize(string json)
        {
            using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                return (T)new DataContractJsonSerializer(typeof(T), settings).ReadObject(ms);
            }
        }
    }
}
