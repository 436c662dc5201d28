/*
 * Builds SOAP request strings by joining fixed XML fragments with values taken from the caller's
 * object array, then wrapping the result between ENVELOPE_START and ENVELOPE_END. Each public
 * Create...Packet method takes one object[] and is found by its name through reflection, so
 * renaming one breaks the command that uses it. The envelope opening is a virtual property, which
 * lets a derived generator change the header while reusing every body. Which argument slots are
 * read, and whether a value is HTML-encoded, differs per method, so callers must match each
 * layout.
 */
using System.Net;

namespace EVVOVEL.Common.WebService
{
    /// <summary>
    /// Builds SOAP 1.2 envelopes for the BWS data exchange namespace; method names must match the
    /// command strings used by the agent.
    /// </summary>
    public class SoapPacketGenerator13 : ISOAPPacketGenerator
    {
        private const string H1 = "<soap:Envelope ";
        private const string H2 = "xmlns:soap=\"http://www.w3.org/2003/05/soap-envelope\" ";
        private const string H3 = "xmlns:ns=\"http://www.schneider-electric.com/common/bws/dataexchange/2012/05\">";
        private const string H4 = "<soap:Header/><soap:Body>";

        /// <summary>
        /// Built as a property, so the four header pieces are joined again on every packet; the
        /// result opens the envelope, declares the soap and ns prefixes and adds an empty header.
        /// </summary>
        protected virtual string ENVELOPE_START { get { return H1 + H2 + H3 + H4; } }
        private const string ENVELOPE_END = "</soap:Body></soap:Envelope>";

        private string GETREGISTERSERVICE_FORMAT => ENVELOPE_START + "<ns:RegisterServiceRequest><ns:RegisterServiceParameter><ns:Id></ns:Id><ns:Mode></ns:Mode></ns:RegisterServiceParameter></ns:RegisterServiceRequest>" + ENVELOPE_END;
        private string GETALLCONTAINERITEMS_FORMAT => ENVELOPE_START +"<ns:GetContainerItemsRequest><ns:GetContainerItemsIds><ns:Id></ns:Id></ns:GetContainerItemsIds></ns:GetContainerItemsRequest>" + ENVELOPE_END;

        /// <summary>
        /// The argument is not used; the packet is always the same.
        /// </summary>
        public virtual string CreateGetWebServiceInformationPacket(object[] deviceId)
        {
            // The version attribute is fixed at 1.2, whichever generator class builds the packet.
            return ENVELOPE_START + "<ns:GetWebServiceInformationRequest version=\"1.2\"/>" + ENVELOPE_END;
        }

        /// <summary>
        /// An empty array throws IndexOutOfRangeException and a null first element throws on
        /// ToString; under reflection these reach the connector's catch, which reports
        /// UnexpectedError.
        /// </summary>
        public string CreateRegisterServicePacket(object[] deviceId)
        {
            // Mode 0 registers the device and mode 1 unregisters it; the id is inserted without
            // encoding.
            return ENVELOPE_START + "<ns:RegisterServiceRequest><ns:RegisterServiceParameter><ns:Id>" + deviceId[0].ToString() + "</ns:Id><ns:Mode>0</ns:Mode></ns:RegisterServiceParameter></ns:RegisterServiceRequest>" + ENVELOPE_END;
        }

        /// <summary>
        /// Same envelope as registration but with Mode 1; the same array rules apply.
        /// </summary>
        public string CreateUnRegisterServicePacket(object[] deviceId)
        {

            return ENVELOPE_START + "<ns:RegisterServiceRequest><ns:RegisterServiceParameter><ns:Id>" + deviceId[0].ToString() + "</ns:Id><ns:Mode>1</ns:Mode></ns:RegisterServiceParameter></ns:RegisterServiceRequest>" + ENVELOPE_END;
        }

        /// <summary>
        /// Only the first element is used, and any later ones are ignored.
        /// </summary>
        public string CreateGetContainerItemPacket(object[] customId)
        {
            string strCustomId = string.Empty;

            // An empty array produces an empty Id element rather than an exception.
            if (customId.Length > 0)
            {
                strCustomId = customId[0].ToString();
            }

            string customIdXMl = "<ns:GetContainerItemsRequest><ns:GetContainerItemsIds><ns:Id>";
            string end = "</ns:Id></ns:GetContainerItemsIds></ns:GetContainerItemsRequest>";
            // The id is HTML-encoded before insertion, so "a&b" is sent as "a&amp;b".
            strCustomId = customIdXMl + WebUtility.HtmlEncode(strCustomId) + end;
            return ENVELOPE_START + strCustomId + ENVELOPE_END;
        }

        /// <summary>
        /// A string[] argument is accepted because arrays of reference types convert to object[].
        /// </summary>
        public string CreateGetItemsWithoutRegexpPacket(object[] idList)
        {
            string baseGetItemsXml = "<ns:GetItemsRequest><ns:GetItemsIds>";
            string beginId = "<ns:Id>";
            string endId = "</ns:Id>";

            // Each element must be a string or the cast throws; an empty list gives an empty id
            // set.
            foreach (string id in idList)
            {
                // A null element passes the string cast but throws at ToString; encoding each id
                // keeps characters such as < from breaking the XML.
                baseGetItemsXml += beginId + WebUtility.HtmlEncode(id.ToString()) + endId;
            }

            baseGetItemsXml = baseGetItemsXml + "</ns:GetItemsIds></ns:GetItemsRequest>";

            return ENVELOPE_START + baseGetItemsXml + ENVELOPE_END;
        }

        public string CreateGetItemsPacket(object[] idList)
        {
            string baseGetItemsXml = "<ns:GetItemsRequest><ns:GetItemsIds>";
            string beginId = "<ns:Id>";
            // Each id is sent with a "|regexp" suffix after encoding, so the server treats it as a
            // pattern.
            string endId = "|regexp</ns:Id>";

            foreach (string id in idList)
            {
                // For ["A", "B"] the body holds <ns:Id>A|regexp</ns:Id><ns:Id>B|regexp</ns:Id>.
                baseGetItemsXml += beginId + WebUtility.HtmlEncode(id.ToString()) + endId;
            }

            baseGetItemsXml = baseGetItemsXml + "</ns:GetItemsIds></ns:GetItemsRequest>";

            return ENVELOPE_START + baseGetItemsXml + ENVELOPE_END;
        }

        /// <summary>
        /// Builds the read request used for both value polling and value reads, with the same id
        /// rules as the items packets.
        /// </summary>
        public string CreateGetValuesPacket(object[] idList)
        {
            string baseGetValuesXml = "<ns:GetValuesRequest><ns:GetValuesIds>";
            string beginId = "<ns:Id>";
            string endId = "</ns:Id>";

            foreach (string id in idList)
            {
                baseGetValuesXml += beginId + WebUtility.HtmlEncode(id.ToString()) + endId;
            }

            baseGetValuesXml = baseGetValuesXml  + "</ns:GetValuesIds></ns:GetValuesRequest>";

            return ENVELOPE_START + baseGetValuesXml + ENVELOPE_END;
        }

        /// <summary>
        /// A first element that is not a string makes the cast throw InvalidCastException.
        /// </summary>
        public string CreateGetAlarmEventsPacket(object[] parameters)
        {
            // Index 0 must exist; a null or empty reference omits the parameter block entirely and
            // requests the first page.
            string moreDataRefString = (string)parameters.GetValue(0);

            string SET_GETVALUES_FORMAT_START = "<ns:GetAlarmEventsRequest>\n";
            // Priority filter 0 to 999 requests all alarms.
            string SET_GETVALUES_FORMAT_FILTER = "<ns:GetAlarmEventsFilter>\n<ns:PriorityFrom>0</ns:PriorityFrom>\n<ns:PriorityTo>999</ns:PriorityTo>\n</ns:GetAlarmEventsFilter>\n</ns:GetAlarmEventsRequest>";
            // The reference is inserted without HTML encoding.
            string SET_GETVALUES_MOREDATAREF = "<ns:GetAlarmEventsParameter>\n<ns:MoreDataRef>" + moreDataRefString + "</ns:MoreDataRef>\n</ns:GetAlarmEventsParameter>\n";

            string SET_GETVALUES_FINALSTR = "";

            // For ["ref1"] a MoreDataRef block goes between the request start and the filter,
            // while [null] or [""] goes straight to the filter.
            if (!string.IsNullOrEmpty(moreDataRefString))
            {
                SET_GETVALUES_FINALSTR = SET_GETVALUES_FORMAT_START + SET_GETVALUES_MOREDATAREF + SET_GETVALUES_FORMAT_FILTER;
            }
            else
            {
                SET_GETVALUES_FINALSTR = SET_GETVALUES_FORMAT_START + SET_GETVALUES_FORMAT_FILTER;
            }

            return ENVELOPE_START + SET_GETVALUES_FINALSTR + ENVELOPE_END;
        }

        /// <summary>
        /// Needs at least two elements: index 0 is the more data reference and index 1 the last
        /// update value, and both are cast to string.
        /// </summary>
        public string CreateGetUpdatedAlarmEventsPacket(object[] parameters)
        {
            string moreDataRefString = (string)parameters.GetValue(0);
            string lastUpdateString = (string)parameters.GetValue(1);
            // Both values must be present in the array, but null becomes an empty element instead
            // of dropping it.
            moreDataRefString = moreDataRefString ?? "";
            lastUpdateString = lastUpdateString ?? "";
            string SET_GETVALUES_FORMAT_START = "<ns:GetUpdatedAlarmEventsRequest>\n";
            string SET_GETVALUES_FORMAT_FILTER = "<ns:GetUpdatedAlarmEventsFilter>\n<ns:PriorityFrom>0</ns:PriorityFrom>\n<ns:PriorityTo>999</ns:PriorityTo>\n</ns:GetUpdatedAlarmEventsFilter>\n</ns:GetUpdatedAlarmEventsRequest>";
            // Neither value is HTML-encoded, unlike the ids in the other packets; the parameter
            // block always holds both elements and closes after LastUpdate.
            string SET_GETVALUES_MOREDATAREF = "<ns:GetUpdatedAlarmEventsParameter>\n<ns:MoreDataRef>" + moreDataRefString + "</ns:MoreDataRef>\n";
            string SET_GETVALUES_LASTUPDATE = "<ns:LastUpdate>" + lastUpdateString + "</ns:LastUpdate>\n</ns:GetUpdatedAlarmEventsParameter>\n";

            // The order is parameter block, then filter; the filter string also closes the request
            // element.
            string SET_GETVALUES_STR = SET_GETVALUES_FORMAT_START + SET_GETVALUES_MOREDATAREF + SET_GETVALUES_LASTUPDATE + SET_GETVALUES_FORMAT_FILTER;
            return ENVELOPE_START + SET_GETVALUES_STR + ENVELOPE_END;
        }

        /// <summary>
        /// Sets one item, with index 0 as the id, index 1 as the value and index 2 as the force
        /// flag. A null id or value throws on ToString, while a null flag yields an empty
        /// ForceValue element because string concatenation treats null as empty.
        /// </summary>
        public string CreateSetValuesPacket(object[] parameters)
        {
            string SET_VALUE_FORMAT_START = "<ns:SetValuesRequest><ns:SetValuesItems><ns:ValueItem>";
            string SET_VALUE_ID = "<ns:Id>" + WebUtility.HtmlEncode(parameters[0].ToString()) + "</ns:Id>";
            string SET_VALUE_VALUE = "<ns:Value>" + WebUtility.HtmlEncode(parameters[1].ToString()) + "</ns:Value>";
            // Id and value are encoded; the force flag uses ToString as is, so a bool gives "True"
            // or "False".
            string SET_VALUE_FORCEVALUE = "<ns:ForceValue>" + parameters[2] + "</ns:ForceValue>";
            string SET_VALUE_END = "</ns:ValueItem></ns:SetValuesItems></ns:SetValuesRequest>";

            string setValueMethod = SET_VALUE_FORMAT_START + SET_VALUE_ID + SET_VALUE_VALUE + SET_VALUE_FORCEVALUE + SET_VALUE_END;
            return ENVELOPE_START + setValueMethod + ENVELOPE_END;
        }

        public string CreateAcknowledgeAlarmEventsPacket(object[] parameters)
        {
            string AAE_FORMAT = "<ns:AcknowledgeAlarmEventsRequest><ns:AcknowledgeAlarmEventsIds>";

            string beginId = "<ns:Id>";
            string endId = "</ns:Id>";

            // Each id becomes its own encoded Id element; an empty array sends an empty id list.
            foreach (string id in parameters)
            {
                AAE_FORMAT += beginId + WebUtility.HtmlEncode(id.ToString()) + endId;
            }

            AAE_FORMAT += "</ns:AcknowledgeAlarmEventsIds></ns:AcknowledgeAlarmEventsRequest>";

            return ENVELOPE_START + AAE_FORMAT + ENVELOPE_END;
        }

        public string CreateGetHistoryPacket(object[] parameters)
        {
            string PH_FORMAT_START = "<ns:GetHistoryRequest>\n";
            string PH_FORMAT_END = "</ns:GetHistoryRequest>\n";

            string PH_GETPARAMETERS_FORMAT_START = "<ns:GetHistoryParameter>\n";

            string PH_GETPARAMETERS_FILTER_FORMAT_START = "<ns:GetHistoryFilter>\n";
            // Expects four entries: id, more data reference, start time, end time, each encoded; a
            // null entry throws.
            string PH_GETPARAMETERS_ID = "<ns:Id>" + WebUtility.HtmlEncode(parameters[0].ToString()) + "</ns:Id>\n";
            string PH_GETPARAMETERS_MOREDATA = "<ns:MoreDataRef>" + WebUtility.HtmlEncode(parameters[1].ToString()) + "</ns:MoreDataRef>\n</ns:GetHistoryParameter>\n";
            // Despite its name, this holds the Id and MoreDataRef elements, which close
            // GetHistoryParameter; the dates go into the filter block built next.
            string PH_GETPARAMETERS_BEGINANDENDDATE = PH_GETPARAMETERS_ID + PH_GETPARAMETERS_MOREDATA;
            // Times are sent as their ToString text, so their format is whatever the caller's
            // objects produce.
            string PH_GETPARAMETERS_STARTDATE = "<ns:TimeFrom>" + WebUtility.HtmlEncode(parameters[2].ToString()) + "</ns:TimeFrom>";
            string PH_GETPARAMETERS_ENDDATE = "<ns:TimeTo>" + WebUtility.HtmlEncode(parameters[3].ToString()) + "</ns:TimeTo>\n</ns:GetHistoryFilter>";
            string PH_GETPARAMETERS_FILTERDATE = PH_GETPARAMETERS_FILTER_FORMAT_START + PH_GETPARAMETERS_STARTDATE + PH_GETPARAMETERS_ENDDATE;
            // The result runs in this order: request start, parameter block with id and reference,
            // filter with TimeFrom and TimeTo, then request end.
            return ENVELOPE_START + PH_FORMAT_START + PH_GETPARAMETERS_FORMAT_START + PH_GETPARAMETERS_BEGINANDENDDATE + PH_GETPARAMETERS_FILTERDATE + PH_FORMAT_END + ENVELOPE_END;
        }


    }
}
