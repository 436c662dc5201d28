/*
 * Plain property bag for a trend data query: trend model id, from and to times, a GUID, a trend
 * count and two reference strings.
 */
using System;

namespace EVVOVEL.Common.Model
{
    public class TrendsDataQueryModel
    {
        public string TrendMoreDataRef { get; set; }
        public String TrendModelId { get; set; }
        public String TimeFrom { get; set; }
        public String TimeTo { get; set; }
        public Guid GuidSequenceNumber { get; set; }
        public int CountOfTrends { get; set; }
        public string NextOrPrev { get; set; }
    }
}
