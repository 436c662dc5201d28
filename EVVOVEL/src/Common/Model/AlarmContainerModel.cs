/*
 * Holds three lists of alarm models split into normal, reset and acknowledged groups; each list
 * stays null until a caller assigns it.
 */
using System.Collections.Generic;
using Obmedor.Core.Models;

namespace EVVOVEL.Common.Model
{
    public class AlarmContainerModel
    {
        public List<BaseModel> NormalAlarms { get; set; }
        public List<BaseModel> ResetAlarms { get; set; }
        public List<BaseModel> AcknowledgedAlarms { get; set; }
    }
}
