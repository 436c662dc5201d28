/*
 * Maps between type keywords and ModelType values in both directions through two overloads named
 * ConvertedModelType. The string overload accepts lowercase type keywords, several of which share
 * a target. The ModelType overload produces display labels. The two are not inverses, because the
 * labels it returns are not keywords the string overload accepts.
 */
namespace EVVOVEL.Common.Model
{
    public static class ModelTypeConversion
    {
        /// <summary>
        /// Matching is exact and case-sensitive. "Double", a null input and any unknown keyword all
        /// fall to the default and yield Point.
        /// </summary>
        public static ModelType ConvertedModelType(string type)
        {
            switch (type)
            {
                // Short and long keyword forms share targets. For example, "double" and
                // "analogpoint" both give AnalogPoint, and "long" gives MultistatePoint.
                case "datetime":
                    return ModelType.DateTimePoint;
                case "integer":
                    return ModelType.Point;
                case "double":
                    return ModelType.AnalogPoint;
                case "string":
                    return ModelType.StringPoint;
                case "long":
                    return ModelType.MultistatePoint;
                case "boolean":
                    return ModelType.DigitalPoint;
                case "schedule":
                    return ModelType.Schedule;
                case "folder":
                    return ModelType.Folder;
                // Three keywords collapse to Structure: "structure" and "watch" here, and one more
                // further down. Converting back therefore cannot tell them apart.
                case "structure":
                case "watch":
                    return ModelType.Structure;
                case "device":
                    return ModelType.Device;
                case "trendlog":
                    return ModelType.TrendLog;
                case "analogpoint":
                    return ModelType.AnalogPoint;
                case "digitalpoint":
                    return ModelType.DigitalPoint;
                case "datetimepoint":
                    return ModelType.DateTimePoint;
                case "stringpoint":
                    return ModelType.StringPoint;
                case "multistatepoint":
                    return ModelType.MultistatePoint;
				case "alarmpoint":
                    return ModelType.AlarmPoint;
                case "server":
                    return ModelType.Server;
                case "calendar":
                    return ModelType.Calendar;
                case "mentaprogram":
                    return ModelType.Structure;
                case "graphic":
                    return ModelType.Graphic;
                default:
                    return ModelType.Point;
            }
        }

        /// <summary>
        /// Returns a display label. Any value without a case, including the favorites types,
        /// returns "Point". Example: "long" maps to MultistatePoint, which maps back to
        /// "Multistate" rather than "long".
        /// </summary>
        public static string ConvertedModelType(ModelType type)
        {
            switch (type)
            {
                case ModelType.DateTimePoint:
                    return "Time Stamp";
                case ModelType.Point:
                    return "Integer";
                case ModelType.AnalogPoint:
                    return "Analog";
                case ModelType.StringPoint:
                    return "String";
                case ModelType.MultistatePoint:
                    return "Multistate";
                case ModelType.DigitalPoint:
                    return "Digital";
                case ModelType.Schedule:
                    return "Schedule";
                case ModelType.Folder:
                    return "Folder";
                case ModelType.Structure:
                    return "Structure";
                case ModelType.Device:
                    return "Device";
                case ModelType.TrendLog:
                    return "TrendLog";
                case ModelType.AlarmPoint:
                    return "Alarm";
                case ModelType.Server:
                    return "Server";
                case ModelType.Calendar:
                    return "Calendar";
                case ModelType.Graphic:
                    return "Graphic";
                default:
                    return "Point";
            }
        }
    }
}
