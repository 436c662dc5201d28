/*
 * Converts XML responses from a web service into app models and a few pieces of static state. Each
 * public Parse method parses the raw response string with XDocument and selects elements by name
 * in one fixed namespace. ParseGetContainerItemsResponse reads the root container first and then
 * passes each kind of child list to a private Extract helper, joining their results in a fixed
 * order. Several methods also write paging, refresh and version values into BootStrapper and
 * AlarmBusiness, and the schedule checks read BootStrapper.SBOVersion, which
 * ParseGetWebServiceInformationEWS sets. Error handling differs between methods: some log the
 * error and return null or a partial list, one returns an empty list, and the rest let exceptions
 * reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EVVOVEL.Common;
using EVVOVEL.Common.Business;
using EVVOVEL.Common.Model;
using System.Xml.Linq;
using Obmedor.Core;
using Android.App;
using Android.Content;
using EVVOVEL.Droid;
using Android.Views.InputMethods;
using System.Text;

namespace EVVOVEL.Common.DataAccess
{
    /// <summary>
    /// Stateless apart from its static fields, so every member is static and callers use the class
    /// directly without creating an instance.
    /// </summary>
    public class XMLParser
    {
        #region Fields

        /// <summary>
        /// Namespace that the static XName fields below are built from; it is assigned once in the
        /// static constructor.
        /// </summary>
        private static XNamespace BWSv081;
        /// <summary>
        /// Id through Success are names inside BWSv081, used by the Extract helpers and
        /// ParseSetValueResponse. The other parsers build equal names locally from their own copy
        /// of the same namespace.
        /// </summary>
        private static XName Id;
        private static XName Name;
        private static XName Description;
        private static XName Type;
        private static XName Unit;
        private static XName State;
        private static XName Success;
        /// <summary>
        /// Assigned only in ParseGetContainerItemsResponse, and only when the root container has a
        /// non-empty Type. Because it is static, a response without a type leaves the value from
        /// the previous call in place.
        /// </summary>
        private static bool isContainerTypeServer;
        private static bool isContainerTypeDevice;

        /// <summary>
        /// Compared after lowercasing both sides, so "Server" or "SERVER" in a response also
        /// matches.
        /// </summary>
        private const string serverType = "server";
        private const string deviceType = "device";

        // see SBO 1.8 Object Attributes
        private const string objectPropertyStartId = "11";

        #endregion

        #region Constructor

        /// <summary>
        /// Runs once, before the class is first used, so the XName fields are ready for every parse
        /// method.
        /// </summary>
        static XMLParser()
        {
            // The string converts implicitly to an XNamespace, and adding a local name to it
            // produces a qualified XName such as {namespace}Id.
            BWSv081 = "http://www.schneider-electric.com/common/bws/dataexchange/2012/05";
            Id = BWSv081 + "Id";
            Name = BWSv081 + "Name";
            Description = BWSv081 + "Description";
            Type = BWSv081 + "Type";
            Unit = BWSv081 + "Unit";
            State = BWSv081 + "State";
            Success = BWSv081 + "Success";
        }

        #endregion

        #region Methods

        // web service information

        public static void ParseGetWebServiceInformationEWS(string xml)
        {
            // Parsing happens outside any try block, so malformed XML reaches the caller as an
            // exception.
            var xDoc = XDocument.Parse(xml);
            // This response uses a different namespace from every other response in this class.
            var bwsv081 = XNamespace.Get("http://www.schneider-electric.com/common/dataexchange/2011/05");

            // Building the name as "{" + namespace + "}Version" gives the same XName as bwsv081 +
            // "Version". First throws when no Version element exists.
            var version = xDoc.Descendants(XName.Get("{" + bwsv081 + "}Version")).First().Value;
            var longVersion = long.Parse(version.Replace(".", ""), CultureInfo.InvariantCulture);
            var floatVersion = float.Parse(version.Substring(0, 3), CultureInfo.InvariantCulture);

            BootStrapper.SBOVersionComplete = longVersion;
            BootStrapper.SBOVersion = floatVersion;
        }

        #region GetHistoryResponse

        public static List<BaseModel> ParseGetHistoryResponse(string responseString)
        {
            // Parsing happens before the try block, so malformed XML is not caught here and
            // reaches the caller.
            var xDoc = XDocument.Parse(responseString);
            List<BaseModel> baseXmlModelList = null;

            // Any error after parsing is logged. The method then returns null if the list was not
            // yet created, or the records added so far.
            try
            {
                XNamespace bwsv081 = "http://www.schneider-electric.com/common/bws/dataexchange/2012/05";

                // Stores the paging token for the next request. First throws when MoreDataRef is
                // missing, which leads to a null result.
                BootStrapper.TrendMoreDataRef = xDoc.Descendants(XName.Get("{" + bwsv081 + "}MoreDataRef")).First().Value;

                var moreDataAvailable = xDoc.Descendants(XName.Get("{" + bwsv081 + "}MoreDataAvailable")).First().Value;
                // An empty MoreDataAvailable leaves IsMoreTrendDataAvailable at whatever the
                // previous call set. bool.Parse accepts only "true" or "false", ignoring case.
                if(!string.IsNullOrEmpty(moreDataAvailable))
                {
                    BootStrapper.IsMoreTrendDataAvailable = bool.Parse(moreDataAvailable);
                }

                // Selects only HistoryRecord elements that are direct children of a List element,
                // wherever that List appears in the document.
                var historyRecordList = xDoc.Descendants(bwsv081 + "List").Elements(bwsv081 + "HistoryRecord");

                // Count() walks the query once just to size the list; the loop below walks it
                // again.
                baseXmlModelList = new List<BaseModel>(historyRecordList.Count());

                foreach (XElement historyRecord in historyRecordList)
                {
                    // An explicit string cast of a missing element yields null, so a record
                    // without Value, State or TimeStamp still produces a model.
                    string value = (string)historyRecord.Element(bwsv081 + "Value");
                    string state = (string)historyRecord.Element(bwsv081 + "State");
                    string formattedTimestampDateTime = (string)historyRecord.Element(bwsv081 + "TimeStamp");

                    // Each record gets a new Guid, so the same record parsed in two calls ends up
                    // with different ids.
                    var m = new TrendHistoryRecordModel(Guid.NewGuid(), value, formattedTimestampDateTime, state);
                    baseXmlModelList.Add(m);
                }

            }
            catch (Exception E)
            {
                // Only the exception message is logged; the stack trace is dropped.
                Logger.Error(E.Message);
            }


            xDoc = null;
            return baseXmlModelList;
        }

        #endregion

        #region GetContainerItemsResponse

        public static List<BaseModel> ParseGetContainerItemsResponse(string xml)
        {
            // Stays null if parsing or reading the root container fails, and that null is what the
            // caller receives.
            List<BaseModel> baseXmlModelList = null;

            XNamespace bwsv081 = "http://www.schneider-electric.com/common/bws/dataexchange/2012/05";
            XName resItem = bwsv081 + "GetContainerItemsItems";
            XName containerItem = bwsv081 + "ContainerItem";
            XName containerItems = bwsv081 + "ContainerItems";
            XName valueItem = bwsv081 + "ValueItem";
            XName valueItems = bwsv081 + "ValueItems";
            XName historyItems = bwsv081 + "HistoryItems";
            XName historyItem = bwsv081 + "HistoryItem";
            XName alarmItems = bwsv081 + "AlarmItems";
            XName alarmItem = bwsv081 + "AlarmItem";

            try
            {
                // Unlike the history parser, parsing happens inside the try block, so malformed
                // XML is logged and the method returns null.
                var xDoc = XDocument.Parse(xml);

                // The first ContainerItem directly under GetContainerItemsItems is the container
                // being listed. Its Id and Name are attached as parent data to every child model.
                // First throws when it is absent.
                var containerRootElement = xDoc.Descendants(resItem).Elements(containerItem).First();
                var containerId = (string)containerRootElement.Element(Id);
                var containerName = (string)containerRootElement.Element(Name);
                var containerType = (string)containerRootElement.Element(Type);

                if (!string.IsNullOrEmpty(containerType))
                {
                    // Lowercases both sides before comparing, so for a Type of "Device" the server
                    // flag becomes false and the device flag true.
                    isContainerTypeServer = containerType.ToLower().Equals(serverType.ToLower());
                    isContainerTypeDevice = containerType.ToLower().Equals(deviceType.ToLower());
                }


                // Descendants searches the whole document, so matching list elements at any depth
                // are included. An item counts only when its direct parent is the named list
                // element.
                IEnumerable<XElement> containerItemElements = xDoc.Descendants(containerItems).Elements(containerItem);
                IEnumerable<XElement> valueItemElements = xDoc.Descendants(valueItems).Elements(valueItem);
                IEnumerable<XElement> historyItemElements = xDoc.Descendants(historyItems).Elements(historyItem);
                IEnumerable<XElement> alarmItemElements = xDoc.Descendants(alarmItems).Elements(alarmItem);

                // The queries are lazy, so each Count() walks the tree once here, and each Extract
                // helper walks it again.
                baseXmlModelList = new List<BaseModel>(containerItemElements.Count() + valueItemElements.Count() + historyItemElements.Count() + alarmItemElements.Count());

                // containerItems
                List<BaseModel> containerList =
                    ExtractContainerItems(containerItemElements, containerId, containerName);
                // The result order is fixed: containers first, then value items, history items and
                // alarm items.
                baseXmlModelList.AddRange(containerList);

                // valueItems
                List<BaseModel> valueItemList = ExtractValueItems(valueItemElements, containerId, containerName, containerType);
                baseXmlModelList.AddRange(valueItemList);

                // historyItems
                List<BaseModel> historyItemList = ExtractHistoryItems(historyItemElements, containerId, containerName);
                baseXmlModelList.AddRange(historyItemList);

                // alarmItems
                List<BaseModel> alarmItemList = ExtractAlarmItems(alarmItemElements, containerId, containerName);
                baseXmlModelList.AddRange(alarmItemList);
            }
            catch (Exception E)
            {
                // If an Extract helper throws, the groups already added stay in the list, and that
                // partial list is returned.
                Logger.Error(E.Message);
            }

            return baseXmlModelList;
        }

        static List<BaseModel> ExtractAlarmItems(IEnumerable<XElement> alarmItemElements, string containerId, string containerName)
        {
            // Builds the ValueItemId name from the static namespace, which has the same URI as the
            // caller's local one.
            XName valueItemIdName = BWSv081 + "ValueItemId";
            var baseXmlModelList = new List<BaseModel>();

            foreach (XElement alarmItem in alarmItemElements)
            {
                var id = (string)alarmItem.Element(Id);
                var name = (string)alarmItem.Element(Name);
                var description = (string)alarmItem.Element(Description);
                var alarmStateString = (string)alarmItem.Element(State);
                // 4 is used only when State is missing or blank. If the text is present but not
                // numeric, TryParse sets the value to 0, so "abc" gives 0, not 4.
                int alarmStateInteger = 4;
                if (!string.IsNullOrWhiteSpace(alarmStateString))
                    int.TryParse(alarmStateString, out alarmStateInteger);
                // ValueItemId is required: when it is missing, Split throws, which aborts the
                // whole container parse through the caller's catch.
                var valueItemId = (string)alarmItem.Element(valueItemIdName);
                var itemIdArray = valueItemId.Split('/');
                // The item id is the last slash segment, so "a/b/c" gives "c". An id without a
                // slash is used whole.
                var itemId = (string)itemIdArray.GetValue(itemIdArray.Length - 1);

				// The integer is cast without a range check, so numbers outside the defined
				// AlarmState members are kept as they are.
				var alarmState = (AlarmState)alarmStateInteger;
				// Empty strings are passed for the five constructor arguments between the alarm
				// state and the value item id.
				var m = new AlarmModel(ModelType.AlarmPoint, id, name, description, containerId, containerName, alarmState, "", "", "", "", "", valueItemId, itemId);
				baseXmlModelList.Add(m);
			}

			return baseXmlModelList;
		}

		static List<BaseModel> ExtractHistoryItems(IEnumerable<XElement> historyItemElements, string containerId, string containerName)
		{
			XName valueItemIdName = BWSv081 + "ValueItemId";
			var baseXmlModelList = new List<BaseModel>();

			foreach (XElement historyItem in historyItemElements)
			{
				var id = (string)historyItem.Element(Id);
				var name = (string)historyItem.Element(Name);
				var description = (string)historyItem.Element(Description);
				var type = (string)historyItem.Element(Type);
				// ValueItemId is required here too; its last slash segment becomes the item id, as
				// in ExtractAlarmItems.
				var valueItemId = (string)historyItem.Element(valueItemIdName);
				var itemIdArray = valueItemId.Split('/');
				var itemId = (string)itemIdArray.GetValue(itemIdArray.Length - 1);

				// Each history item becomes a TrendLogModel attached to the root container.
				var m = new TrendLogModel(ModelType.TrendLog, id, name, description, containerId, containerName, valueItemId, itemId);
				baseXmlModelList.Add(m);
			}

			return baseXmlModelList;
		}

		static List<BaseModel> ExtractValueItems(IEnumerable<XElement> valueItemElements, string containerId, string containerName, string containerType)
		{
			// The element name is spelled "Writeable", and the lookup has to match that spelling
			// exactly.
			XName bwsv081Writable = BWSv081 + "Writeable";
			XName bwsv081Forceable = BWSv081 + "Forceable";
			var baseXmlModelList = new List<BaseModel>();
			foreach (XElement valueItem in valueItemElements)
			{
				var id = (string)valueItem.Element(Id);
				var name = (string)valueItem.Element(Name);
				var description = (string)valueItem.Element(Description);
				var type = (string)valueItem.Element(Type);
				var unit = (string)valueItem.Element(Unit);
				// Explicit bool casts throw when the element is missing or its text is not a
				// boolean, and either case aborts the whole container parse.
				var isWriteable = (bool)valueItem.Element(bwsv081Writable);
				var isForceable = (bool)valueItem.Element(bwsv081Forceable);
				bool isObjectProperty = false;

                // check if current valueItem has any Object Property and set it to true to not send set/get/force
                String [] pieces = id.Split('/');
                if (pieces != null) {
                    // An item is an object property when its first slash segment equals
                    // objectPropertyStartId. "11/x" matches, while "110/x" and "/11/x" do not,
                    // because the first segment of "/11/x" is empty. A missing Id makes Split
                    // throw.
                    isObjectProperty = pieces[0].Equals(objectPropertyStartId);
                }

				// The Type string decides the model type for both branches below.
				var typeModel = ModelTypeConversion.ConvertedModelType(type);

				//................................BEGIN MYSCHEDULE CHANGE...................
				if (name.EndsWith("-Value") && !isWriteable && id.EndsWith("/Value") && BootStrapper.SBOVersion < 1.6)
				{
					// An item becomes a schedule only when all four conditions hold: the name ends
					// in "-Value", the item is not writeable, the id ends in "/Value", and
					// SBOVersion is below 1.6. For example, a read-only "Sch-Value" with id
					// "S/Value" is a ScheduleModel at version 1.5 but a PointModel at 1.8.
					var m = new ScheduleModel(ModelType.Schedule, 
                                              id, 
                                              name, 
                                              description, 
                                              containerId,
                                              containerName, 
                                              typeModel.ToString(), "", "", "", "", "", "", "", "");
					baseXmlModelList.Add(m);
				}
				//................................END MYSCHEDULE CHANGE..................... 
				else
				{

					// State is not read from the element on this path, so every point built here
					// starts as Normal.
					ValueItemState state = ValueItemState.Normal;

					// The point receives the converted type, the unit and the writeable and
					// forceable flags, and is attached to the root container; its value starts
					// empty.
					var pointModel = new PointModel(typeModel, id, name, description, containerId, containerName, "", unit, state, isForceable, isWriteable, true, isObjectProperty);
					baseXmlModelList.Add(pointModel);
				}
			}

			return baseXmlModelList;
		}


		static List<BaseModel> ExtractContainerItems(IEnumerable<XElement> containerItemElements, string containerId, string containerName)
		{
			var baseXmlModelList = new List<BaseModel>();

			foreach (XElement containerItem in containerItemElements)
			{
				// Missing elements become null instead of throwing, so a child container with no
				// Name or Type still produces a model.
				var id = (string)containerItem.Element(Id);
				var name = (string)containerItem.Element(Name);
				var description = (string)containerItem.Element(Description);
				var itemType = (string)containerItem.Element(Type);

				// Each child container becomes an ItemModel whose model type comes from its own
				// Type element, attached to the root container.
				var m = new ItemModel(ModelTypeConversion.ConvertedModelType(itemType), id, name, description, containerId, containerName);
				baseXmlModelList.Add(m);
			}

			return baseXmlModelList;
		}
        #endregion

        #region GetValues
        /// <summary>
        /// Returns fresh readings for a set of value items, with nothing beyond id, value, state
        /// and the object-property flag filled in.
        /// </summary>
        public static List<ItemModel> ParseGetValuesResponse(string xml)
        {
            XNamespace bwsv081 = "http://www.schneider-electric.com/common/bws/dataexchange/2012/05";
            XName id = bwsv081 + "Id";
            XName state = bwsv081 + "State";
            XName value = bwsv081 + "Value";

            // There is no try block here, so every parse or conversion error reaches the caller.
            var xDoc = XDocument.Parse(xml);
            // Only ValueItem elements that are direct children of GetValuesItems are read.
            IEnumerable<XElement> valueItemElements = xDoc.Descendants(bwsv081 + "GetValuesItems").Elements(bwsv081 + "ValueItem");
            var map = new List<ItemModel>(valueItemElements.Count());
            int j = 0;
            foreach (XElement valueItem in valueItemElements)
            {
                var idValue = (string)valueItem.Element(id);
                // The int cast throws when State is missing or not an integer; the other fields
                // tolerate a missing element.
                var stateValue = (int)valueItem.Element(state);
                var valueValue = (string)valueItem.Element(value);
                bool isObjectProperty = false;

                // check if current valueItem has any Object Property and set it to true to not send set/get/force
                String [] pieces = idValue.Split('/');
                if (pieces != null) {
                    // Uses the same first-segment rule as ExtractValueItems to mark object
                    // properties.
                    isObjectProperty = pieces[0].Equals(objectPropertyStartId);
                }

                var valueItemState = (ValueItemState)stateValue;
                // Name, description and the container fields are empty, and the flags are false,
                // because this response only refreshes values.
                var m = new PointModel(ModelType.Point, idValue, "", "", "", "", valueValue, "", valueItemState, false, false, false, isObjectProperty);

                // Inserting at j while j counts up puts each item at the end, so the list keeps
                // document order.
                map.Insert(j, m);
                j++;
            }
            return map;
        }
        #endregion
        
        #region GetAlarmSourceItemIdResponse

        public static string ParseGetAlarmSourceItemIdResponse(string xml)
        {
            var xDoc = XDocument.Parse(xml);
            XNamespace bwsv081 = "http://www.schneider-electric.com/common/bws/dataexchange/2012/05";

            string alarmValueItemId = string.Empty;
            // Searches AlarmItem elements under AlarmItems anywhere in the document.
            IEnumerable<XElement> alarmItemsList = xDoc.Descendants(bwsv081 + "AlarmItems").Elements(bwsv081 + "AlarmItem");
            foreach (var item in alarmItemsList)
            {
                // Each pass overwrites the result, so the method returns the ValueItemId of the
                // last AlarmItem. It returns an empty string when there are none, and null if the
                // last item has no ValueItemId.
                alarmValueItemId = (string)item.Element(bwsv081 + "ValueItemId");
            }

            return alarmValueItemId;
        }

        #endregion

        #region GetImmediateItemResponse

        public static PointModel ParseGetImmediateItemResponse(string xml)
        {
            var xDoc = XDocument.Parse(xml);
            XNamespace bwsv081 = "http://www.schneider-electric.com/common/bws/dataexchange/2012/05";

            // Only the first ValueItem is used; any further ones are ignored.
            var valueItem = xDoc.Descendants(bwsv081 + "ValueItems").Elements(bwsv081 + "ValueItem").FirstOrDefault();
            if (valueItem == null)
            {
                // Callers must handle null when the response contains no value item.
                return null;
            }

            var pm = new PointModel();
            // The int cast throws when State is missing or not numeric.
            var valueItemState = (ValueItemState)(int)valueItem.Element(bwsv081 + "State");
            pm.Id = (string)valueItem.Element(bwsv081 + "Id");
            // An id can carry a "|regexp=" suffix. For "a/b|regexp=^[0-9]+$" the Id becomes "a/b"
            // and Regexp becomes "^[0-9]+$". Without the marker, Regexp is left untouched.
            var splittedIdArray = pm.Id.Split(new[] { "|regexp=" }, StringSplitOptions.None);

            if (splittedIdArray.Count() > 1)
            {
                pm.Id = splittedIdArray[0];
                pm.Regexp = splittedIdArray[splittedIdArray.Length - 1];
            }

            bool isObjectProperty = false;
            // The object-property check runs on the id after the regexp suffix has been removed.
            String[] pieces = pm.Id.Split('/');

            if (pieces != null)
            {
                isObjectProperty = pieces[0].Equals(objectPropertyStartId);
            }

            pm.IsObjectProperty = isObjectProperty;
            pm.Name = (string)valueItem.Element(bwsv081 + "Name");
            pm.Description = (string)valueItem.Element(bwsv081 + "Description");
            pm.Value = (string)valueItem.Element(bwsv081 + "Value");
            // Writeable and Forceable are required: the bool casts throw when either element is
            // missing.
            pm.IsWriteable = (bool)valueItem.Element(bwsv081 + "Writeable");
            pm.IsForceable = (bool)valueItem.Element(bwsv081 + "Forceable");
            // DisplayValue starts as the raw value.
            pm.DisplayValue = pm.Value;
            pm.State = valueItemState;
            pm.Unit = (string)valueItem.Element(bwsv081 + "Unit");
            pm.ModelType = ModelTypeConversion.ConvertedModelType((string)valueItem.Element(bwsv081 + "Type"));

            // Enum elements are collected from any depth inside this value item.
            IEnumerable<XElement> enums = valueItem.Descendants(bwsv081 + "Enums").Elements(bwsv081 + "Enum");
            XName bwsv081enumValue = bwsv081 + "Value";
            XName bwsv081enumText = bwsv081 + "Text";
            // The dictionary is always created, so a non-enum point has an empty dictionary, not
            // null.
            pm.EnumDictionary = new Dictionary<string, string>();

            foreach (var xEnum in enums)
            {
                // IsEnum is set as soon as one Enum element exists, even if adding its entry then
                // fails.
                pm.IsEnum = true;

                try
                {
                    string valueString = (string)xEnum.Element(bwsv081enumValue);
                    string textString = (string)xEnum.Element(bwsv081enumText);
                    // Add throws on a repeated key, or on a null key when the Value element is
                    // missing. The error is logged and the loop continues, so the first entry for
                    // a key is kept.
                    pm.EnumDictionary.Add(valueString, textString);
                }
                catch (Exception E)
                {
                    Logger.Error(E.ToString());
                }
            }

            return pm;
        }
        #endregion

        #region GetItemsResponse

        /// <summary>
        /// The type argument switches every item to schedule parsing when it equals "Schedule".
        /// Otherwise each item becomes either a schedule value or a point.
        /// </summary>
        public static List<ItemModel> ParseGetItemsResponse(string xml, string type)
        {
            var xDoc = XDocument.Parse(xml);

            XNamespace bwsv081 = "http://www.schneider-electric.com/common/bws/dataexchange/2012/05";
            XName id = bwsv081 + "Id";
            XName state = bwsv081 + "State";
            XName value = bwsv081 + "Value";
            XName text = bwsv081 + "Text";
            XName enums = bwsv081 + "Enums";
            XName enumm = bwsv081 + "Enum";
            // Reads ValueItem elements that are direct children of a ValueItems element anywhere
            // in the document.
            IEnumerable<XElement> valueItemElements = xDoc.Descendants(bwsv081 + "ValueItems").Elements(bwsv081 + "ValueItem");
            var map = new List<ItemModel>(valueItemElements.Count());
            int j = 0;
            foreach (XElement valueItem in valueItemElements)
            {
                var regExp = string.Empty;
                var idValue = (string)valueItem.Element(id);
                // Removes the "|regexp=" suffix the same way as ParseGetImmediateItemResponse,
                // keeping the first part as the id and the last part as the pattern.
                var splittedIdArray = idValue.Split(new[] { "|regexp=" }, StringSplitOptions.None);

                if (splittedIdArray.Count() > 1)
                {
                    idValue = splittedIdArray[0];
                    regExp = splittedIdArray[splittedIdArray.Length - 1];
                }

                bool isObjectProperty = false;
                String [] pieces = idValue.Split('/');

                if (pieces != null) {
                    isObjectProperty = pieces[0].Equals(objectPropertyStartId);
                }

                var stateString = (string)valueItem.Element(state);
                var valueItemState = ValueItemState.Normal;

                // State is optional here: when it is missing or empty, the item is Normal. When
                // present, the int cast throws on non-numeric text.
                if (!string.IsNullOrEmpty(stateString))
                {
                    valueItemState = (ValueItemState)(int)valueItem.Element(state);
                }
                var valueValue = (string)valueItem.Element(value);
                var valueName = (string)valueItem.Element(bwsv081 + "Name");
                // Writeable is required, because the bool cast throws when it is missing.
                var isWriteable = (bool)valueItem.Element(bwsv081 + "Writeable");
                var itemType = (string)valueItem.Element(bwsv081 + "Type");

                //.........BEGIN MY SCHEDULE CHANGE...............................................
                bool isMyScheduleValue = false;
                // Below version 1.6, Name must be present, since EndsWith is called on it. Unlike
                // ExtractValueItems, this check does not look for a "/Value" suffix on the id.
                if (BootStrapper.SBOVersion < 1.6)
                {
                    if (valueName.EndsWith("-Value") && !isWriteable)
                        isMyScheduleValue = true;
                }
                //...............END MY SCHEDULE CHANGE........................................... 

                if (type == "Schedule")
                {
                    // The Schedule type takes precedence over the other branches and builds the
                    // item from the last segment of the stripped id.
                    map.Insert(j, ExtractScheduleInformation(bwsv081, valueItem, idValue));
                }
                else if (isMyScheduleValue && BootStrapper.SBOVersion < 1.6)
                {
                    // A read-only "-Value" item is returned as a ScheduleModel carrying only its
                    // id, name and value.
                    var sm = new ScheduleModel(ModelType.Schedule, idValue, valueName, "", "", "", "", valueValue);
                    map.Insert(j, sm);
                }
                else
                {
                    // The point keeps the regexp pattern, if any; descriptive fields are empty and
                    // the flags are false.
                    var pm = new PointModel(ModelType.Point, idValue, "", "", "", "", valueValue, "", valueItemState, false, false, false, regExp, isObjectProperty);
                    pm.EnumDictionary = new Dictionary<string, string>();
                    IEnumerable<XElement> enumElements = valueItem.Descendants(bwsv081 + "Enums").Elements(bwsv081 + "Enum");
                    foreach (var xEnum in enumElements)
                    {
                        try
                        {
                            pm.IsEnum = true;
                            string valueString = (string)xEnum.Element(bwsv081 + "Value");
                            string textString = (string)xEnum.Element(bwsv081 + "Text");
                            pm.EnumDictionary.Add(valueString, textString);
                        }
                        catch (Exception E)
                        {
                            // Unlike ParseGetImmediateItemResponse, a failing enum entry is logged
                            // and then rethrown as an ObmedorException, which aborts the whole
                            // parse.
                            Logger.Error(E.ToString());
                            throw new ObmedorException(E, "XmlParser->ParseGetItemsResponse");
                        }
                    }
                    map.Insert(j, pm);
                }
                // j grows on every branch, so the result keeps the document's item order.
                j++;
            }

            return map;
        }

        /// <summary>
        /// Builds one schedule field from an item. The last slash segment of the id picks which
        /// elements are read, and that segment becomes the description.
        /// </summary>
        static ItemModel ExtractScheduleInformation(XNamespace bwsv081, XElement element, string id)
        {
            var m = new ItemModel(ModelType.Schedule, id, "", "", "", "");

            char[] delimiters = { '/' };
            string[] strs = id.Split(delimiters);

            int numberOfStrs = strs.GetLength(0);

            // For "Sched/NextTransitionValue" the description is "NextTransitionValue". If the
            // segment matches no case, Value and Unit keep what the constructor set.
            string description = strs[numberOfStrs - 1];

            switch (description)
            {
                case "NextTransitionTime":
                    {
                        m.Value = (string)element.Element(bwsv081 + "Value");
                        break;
                    }
                case "NextTransitionValue":
                    {
                        m.Value = (string)element.Element(bwsv081 + "Value");
                        var type = (string)element.Element(bwsv081 + "Type");
                        if (type == "boolean")
                        {
                            // For boolean schedules, "1" shows as "ON" and any other value,
                            // including null, shows as "OFF".
                            m.Value = (m.Value == "1") ? "ON" : "OFF";
                        }

                        m.Unit = (string)element.Element(bwsv081 + "Unit");
                        break;
                    }
                case "PreviousTransitionTime":
                    {
                        m.Value = (string)element.Element(bwsv081 + "Value");
                        break;
                    }
                case "TimeToNextTransition":
                    {
                        m.Value = (string)element.Element(bwsv081 + "Value");
                        m.Unit = (string)element.Element(bwsv081 + "Unit");
                        break;
                    }
                case "TimeSincePreviousTransition":
                    {
                        m.Value = (string)element.Element(bwsv081 + "Value");
                        m.Unit = (string)element.Element(bwsv081 + "Unit");
                        break;
                    }
                case "Value":
                    {
                        m.Value = (string)element.Element(bwsv081 + "Value");
                        var type = (string)element.Element(bwsv081 + "Type");
                        if (type == "boolean")
                        {
                            m.Value = (m.Value == "1") ? "ON" : "OFF";
                        }

                        // Only the "Value" case replaces the Schedule model type with the one
                        // converted from Type.
                        m.ModelType = ModelTypeConversion.ConvertedModelType(type);
                        m.Unit = (string)element.Element(bwsv081 + "Unit");
                        break;
                    }
            }

            // "NoUnit" and "none" are cleared so that no unit text is shown.
            if (m.Unit == "NoUnit" || m.Unit == "none")
            {
                m.Unit = string.Empty;
            }

            m.Description = description;
            return m;
        }

        #endregion

        #region GetAlarmEventResponse

        public static List<BaseModel> ParseGetAlarmEventsResponse(string xml)
        {
            // Parsing is outside the try block, so malformed XML still reaches the caller.
            var xDoc = XDocument.Parse(xml);

            // Any error after parsing, including a missing required element or bad text, is
            // swallowed without logging, and an empty list is returned.
            try
            {
                XNamespace bwsv081 = "http://www.schneider-electric.com/common/bws/dataexchange/2012/05";
                // Alarm events use "ID" in capitals, unlike "Id" on items, and XML names are
                // case-sensitive.
                XName id = bwsv081 + "ID";
                XName state = bwsv081 + "State";
                XName acknowledgeable = bwsv081 + "Acknowledgeable";
                XName timeStampOccurrence = bwsv081 + "TimeStampOccurrence";
                XName timeStampTransition = bwsv081 + "TimeStampTransition";
                XName priority = bwsv081 + "Priority";
                XName type = bwsv081 + "Type";
                XName message = bwsv081 + "Message";
                XName sourceItemId = bwsv081 + "SourceID";
                XName sourceItemName = bwsv081 + "SourceName";

                IEnumerable<XElement> alarmItemElements = xDoc.Descendants(bwsv081 + "GetAlarmEventsAlarmEvents").Elements(bwsv081 + "AlarmEvent");
                int numberOfAlarmItems = alarmItemElements.Count();

                var moreDataRefChild = xDoc.Descendants(XName.Get("{" + bwsv081 + "}MoreDataRef"));
                // NeedsRefresh is required: First throws when it is missing, and the method then
                // returns an empty list.
                var needsRefreshValue = xDoc.Descendants(XName.Get("{" + bwsv081 + "}NeedsRefresh")).First().Value;
                string moreDataRefValue = string.Empty;
                // An empty value counts as false. Convert.ToBoolean throws on any text other than
                // true or false.
                needsRefreshValue = (string.IsNullOrEmpty(needsRefreshValue)) ? "false" : needsRefreshValue;
                AlarmBusiness.UpdatedAlarmNeedsRefresh = Convert.ToBoolean(needsRefreshValue);

				// MoreDataRef is optional here. When it is missing, AlarmMoreDataRef keeps the
				// value from the previous call.
				if (moreDataRefChild.Count() > 0)
				{
					moreDataRefValue = moreDataRefChild.First().Value;
					AlarmBusiness.AlarmMoreDataRef = moreDataRefValue;
				}

                // An empty or "0" paging reference is treated as the final page, and LastUpdate is
                // then stored, as an empty string when that element is missing.
                if (moreDataRefValue == string.Empty || moreDataRefValue == "0")
                {
                    var lastRef = xDoc.Descendants(XName.Get("{" + bwsv081 + "}LastUpdate")).FirstOrDefault();
                    string lastUpdateRef = "";

                    if (lastRef != null)
                    {
                        lastUpdateRef = lastRef.Value;
                    }

                    AlarmBusiness.AlarmLastUpdatedRef = lastUpdateRef;
                }

                var map = new List<BaseModel>(numberOfAlarmItems);
                int j = 0;
                foreach (XElement alarmItem in alarmItemElements)
                {
                    var idValue = (string)alarmItem.Element(id);
                    // The id is split on '|' and every segment except the last is joined without a
                    // separator. "a|b|c" gives "ab", and an id without '|' gives an empty string.
                    var idString = idValue.Split('|');
                    StringBuilder builder = new StringBuilder();
                    for (int i = 0; i < idString.Length - 1; i++)
                    {
                        builder.Append(idString[i]);
                    }

                    var idStringReturn = builder.ToString();


                    var alarmStateString = (string)alarmItem.Element(state);
                    // Convert.ToInt32 returns 0 for a missing State, and throws on non-numeric
                    // text.
                    var alarmState = (AlarmState)Convert.ToInt32(alarmStateString);
                    // Acknowledgeable is required, because the bool cast throws when it is
                    // missing.
                    var isAcknowledgeable = (bool)alarmItem.Element(acknowledgeable);
                    var timeOccurrence = (string)alarmItem.Element(timeStampOccurrence);
                    var timeTransition = (string)alarmItem.Element(timeStampTransition);
                    var priorityValue = (string)alarmItem.Element(priority);
                    var typeValue = (string)alarmItem.Element(type);
                    var messageValue = (string)alarmItem.Element(message);
                    var sourceItemIdValue = (string)alarmItem.Element(sourceItemId);
                    var sourceItemNameValue = (string)alarmItem.Element(sourceItemName);
                    // Both the shortened id and the full id are passed to the model.
                    var m = new AlarmEventModel(ModelType.AlarmPoint, idStringReturn, idValue, sourceItemIdValue, sourceItemNameValue, isAcknowledgeable, timeOccurrence, timeTransition, priorityValue, alarmState, typeValue, messageValue);
                    map.Insert(j, m);
                    j++;
                }

                return map;

            }
            catch (Exception)
            {
                return new List<BaseModel>();
            }

        }

        #endregion

        #region GetAlarmEventResponse

        public static List<BaseModel> ParseGetUpdatedAlarmEventsResponse(string responseString)
        {
            // Nothing here is caught, so parse errors and missing elements reach the caller.
            var xDoc = XDocument.Parse(responseString);

            XNamespace bwsv081 = "http://www.schneider-electric.com/common/bws/dataexchange/2012/05";
            XName id = bwsv081 + "ID";
            XName state = bwsv081 + "State";
            XName acknowledgeable = bwsv081 + "Acknowledgeable";
            XName timeStampOccurrence = bwsv081 + "TimeStampOccurrence";
            XName timeStampTransition = bwsv081 + "TimeStampTransition";
            XName priority = bwsv081 + "Priority";
            XName type = bwsv081 + "Type";
            XName message = bwsv081 + "Message";
            XName sourceItemId = bwsv081 + "SourceID";
            XName sourceItemName = bwsv081 + "SourceName";

            // MoreDataRef, LastUpdate and NeedsRefresh must all exist, since each First throws
            // otherwise.
            var moreDataRefValue = xDoc.Descendants(XName.Get("{" + bwsv081 + "}MoreDataRef")).First().Value;
            var lastUpdateRefValue = xDoc.Descendants(XName.Get("{" + bwsv081 + "}LastUpdate")).First().Value;
            var needsRefreshValue = xDoc.Descendants(XName.Get("{" + bwsv081 + "}NeedsRefresh")).First().Value;
            // Stores the paging token in UpdatedAlarmMoreDataRef, a separate field from the
            // AlarmMoreDataRef that the full alarm-event parser sets.
            AlarmBusiness.UpdatedAlarmMoreDataRef = moreDataRefValue;
            // Unlike the full alarm-event parser, LastUpdate is stored on every call, not only on
            // the final page.
            AlarmBusiness.AlarmLastUpdatedRef = lastUpdateRefValue;
            needsRefreshValue = (string.IsNullOrEmpty(needsRefreshValue)) ? "false" : needsRefreshValue;
            AlarmBusiness.UpdatedAlarmNeedsRefresh = Convert.ToBoolean(needsRefreshValue);

            // Reads events from GetUpdatedAlarmEventsAlarmEvents; each event is then built exactly
            // as in ParseGetAlarmEventsResponse.
            IEnumerable<XElement> alarmItemElements = xDoc.Descendants(bwsv081 + "GetUpdatedAlarmEventsAlarmEvents").Elements(bwsv081 + "AlarmEvent");
            var map = new List<BaseModel>(alarmItemElements.Count());
            int j = 0;
            foreach (XElement alarmItem in alarmItemElements)
            {
                var idValue = (string)alarmItem.Element(id);
                // Keeps all '|' segments except the last, joined without a separator, the same as
                // the full alarm-event parser.
                var idString = idValue.Split('|');
                StringBuilder builder = new StringBuilder();
                for (int i = 0; i < idString.Length - 1; i++)
                {
                    builder.Append(idString[i]);
                }

                var idStringReturn = builder.ToString();
                var alarmStateString = (string)alarmItem.Element(state);
                var alarmState = (AlarmState)Convert.ToInt32(alarmStateString);
                var isAcknowledgeable = (bool)alarmItem.Element(acknowledgeable);
                var timeOccurrence = (string)alarmItem.Element(timeStampOccurrence);
                var timeTransition = (string)alarmItem.Element(timeStampTransition);
                var priorityValue = (string)alarmItem.Element(priority);
                var typeValue = (string)alarmItem.Element(type);
                var messageValue = (string)alarmItem.Element(message);
                var sourceItemIdValue = (string)alarmItem.Element(sourceItemId);
                var sourceItemNameValue = (string)alarmItem.Element(sourceItemName);
                var m = new AlarmEventModel(ModelType.AlarmPoint, idStringReturn, idValue, sourceItemIdValue, sourceItemNameValue, isAcknowledgeable, timeOccurrence, timeTransition, priorityValue, alarmState, typeValue, messageValue);
                map.Insert(j, m);
                j++;
            }

            return map;
        }
        #endregion

        #region SetValueResponse
        public static Dictionary<string, string> ParseSetValueResponse(string xml)
        {
            var xDoc = XDocument.Parse(xml);
            XNamespace bwsv081 = "http://www.schneider-electric.com/common/bws/dataexchange/2012/05";

            XName setValuesResultsElement = bwsv081 + "SetValuesResults";
            XName setValueResultsResultElement = bwsv081 + "Result";

            // Only the first Result is read, and First throws when the response has none.
            XElement resultElement = xDoc.Descendants(setValuesResultsElement).Elements(setValueResultsResultElement).First();

            var id = (string)resultElement.Element(Id);
            // Success is required, because the bool cast throws when it is missing.
            bool isSetValueSuccess = (bool)resultElement.Element(Success);
            // Success is reported as "1" and failure as "0".
            string state = isSetValueSuccess ? "1" : "0";

            var returnDictionary = new Dictionary<string, string>();
            // Callers read the keys "id" and "state".
            returnDictionary.Add("id", id);
            returnDictionary.Add("state", state);

            return returnDictionary;
        }
        #endregion

        #endregion
    }
}
