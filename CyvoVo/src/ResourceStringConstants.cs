/*
 * Turns a fixed set of resource keys into localized display strings once, and exposes each result
 * as a public static readonly string that screens read by field name. Every field calls
 * GetLocalizedStringFromKey on one shared CyvoVoManager instance, passing its key, the base name
 * "CyvoVo.Resources" and the culture current at that moment. The manager field is declared before
 * every string field, and C# runs static field initializers in textual order, so it is already set
 * when the first lookup uses it. All lookups run together during type initialization, no later
 * than the first read of any field, so every value keeps the culture that was current then.
 */
using System;

namespace CyvoVo
{
	/// <summary>
	/// Being static, the class has no instances and every caller shares the one set of strings.
	/// With no static constructor, the runtime may run the field initializers at any point before
	/// the first field access, but only once per application domain. If any single lookup throws,
	/// the whole type initializer fails, and every later read of any field in this class throws
	/// TypeInitializationException, not only the field whose key failed.
	/// </summary>
	public static class ResourceStringConstants
	{
		//static fields
		private static CyvoVoManager stringManager = CyvoVoManager.GetInstance();
		//ACTUAL FIELDS
		/* SCREEN SPECIFIC TEXTS */
		public static readonly string EDIT = stringManager.GetLocalizedStringFromKey("Edit", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// Each key is passed to the resource lookup exactly as written here. Renaming a field
		/// changes nothing in the lookup, but changing a key string needs the same change in the
		/// "CyvoVo.Resources" entries.
		/// </summary>
		public static readonly string DONE = stringManager.GetLocalizedStringFromKey("Done", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// To add a string, add a field like this one whose key is spelled exactly as in the
		/// resource entries. Its position among the string fields does not matter, but it must stay
		/// below the manager field, or the initializer would call the method on a null reference.
		/// </summary>
		public static readonly string CANCEL = stringManager.GetLocalizedStringFromKey("Cancel", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// CultureInfo.CurrentCulture is read only inside each initializer, so a culture change
		/// made after this class is initialized does not reach these fields; they keep the earlier
		/// language for the life of the application domain.
		/// </summary>
		public static readonly string ADD = stringManager.GetLocalizedStringFromKey("Add", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// The key is "Favoritestab", with only its first letter in capitals. The field name is all
		/// uppercase, so it is the key, not the field, that must match the resource entry.
		/// </summary>
		public static readonly string FAVORITESTAB = stringManager.GetLocalizedStringFromKey("Favoritestab", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);

		/* PUBLIC CONSTANTS */
		public static readonly string SEARCH = stringManager.GetLocalizedStringFromKey("Search", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);

		// FAVORITES                           
		public static readonly string NAME = stringManager.GetLocalizedStringFromKey("Name", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// NAME through FOLDER each make their own independent lookup, so removing one field
		/// removes only that lookup and affects only code that reads that field.
		/// </summary>
		public static readonly string DESCRIPTION = stringManager.GetLocalizedStringFromKey("Description", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string SERVER = stringManager.GetLocalizedStringFromKey("Server", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// USERNAME reads "Username" while USERNAMEPLACEHOLDER further down reads
		/// "UsernamePlaceholder", so a label and its placeholder are separate entries and can be
		/// translated differently.
		/// </summary>
		public static readonly string USERNAME = stringManager.GetLocalizedStringFromKey("Username", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string PASSWORD = stringManager.GetLocalizedStringFromKey("Password", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// The INVALID* fields only supply message text; nothing in this class checks a name,
		/// address or character set.
		/// </summary>
		public static readonly string INVALIDUSERNAME = stringManager.GetLocalizedStringFromKey("InvalidUsername", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string INVALIDSERVERNAME = stringManager.GetLocalizedStringFromKey("InvalidServername", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// INVALIDIP and INVALIDIPORDNSADDRESS read two distinct keys, "InvalidIP" and
		/// "InvalidIPOrDnsAddress", so each message has its own entry and translation.
		/// </summary>
		public static readonly string INVALIDIP = stringManager.GetLocalizedStringFromKey("InvalidIP", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string INVALIDIPORDNSADDRESS = stringManager.GetLocalizedStringFromKey("InvalidIPOrDnsAddress", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string INVALIDCHARACTERSMESSAGE = stringManager.GetLocalizedStringFromKey("InvalidCharactersMessage", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// Short keys such as "OK" are passed unchanged, so the resource entry has to be named
		/// exactly "OK".
		/// </summary>
		public static readonly string OK = stringManager.GetLocalizedStringFromKey("OK", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string INVALIDFOLDERNAME = stringManager.GetLocalizedStringFromKey("InvalidFolderName", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// FOLDER and INVALIDFOLDERNAME read unrelated keys; editing one entry leaves the other
		/// unchanged.
		/// </summary>
		public static readonly string FOLDER = stringManager.GetLocalizedStringFromKey("Folder", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);

		//SCENE SCREEN
		public static readonly string CUSTOMVIEW = stringManager.GetLocalizedStringFromKey("CustomView", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);


		//CONFIGURE SCREEN
		public static readonly string SYSTEM = stringManager.GetLocalizedStringFromKey("System", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// ALARMS reads "Alarms" and the later ALARM reads "Alarm"; they differ only by the final s
		/// but are separate entries.
		/// </summary>
		public static readonly string ALARMS = stringManager.GetLocalizedStringFromKey("Alarms", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// SETTINGS reads "Settings"; its settings-screen options come later in the file under
		/// their own keys.
		/// </summary>
		public static readonly string SETTINGS = stringManager.GetLocalizedStringFromKey("Settings", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);


		//LOGON SCREEN
		public static readonly string SERVERPLACEHOLDER = stringManager.GetLocalizedStringFromKey("ServerPlaceholder", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// The three placeholder fields read keys ending in "Placeholder", separate from the
		/// "Server", "Username" and "Password" labels above.
		/// </summary>
		public static readonly string USERNAMEPLACEHOLDER = stringManager.GetLocalizedStringFromKey("UsernamePlaceholder", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string PASSWORDPLACEHOLDER = stringManager.GetLocalizedStringFromKey("PasswordPlaceholder", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// The key "Rememberme" has a lowercase m in the middle; it is passed as written, so the
		/// resource entry must use the same spelling.
		/// </summary>
		public static readonly string REMEMBERME = stringManager.GetLocalizedStringFromKey("Rememberme", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// LOGON reads "LogonButtonText", while LOGOFFBUTTONTEXT on the next line reads
		/// "LogOffButtonText" with a capital O. Field names do not track their keys here, so search
		/// by key when tracing an entry to its field.
		/// </summary>
		public static readonly string LOGON = stringManager.GetLocalizedStringFromKey("LogonButtonText", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string LOGOFFBUTTONTEXT = stringManager.GetLocalizedStringFromKey("LogOffButtonText", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);

		//ALARMLIST SCREEN
		public static readonly string NORMAL = stringManager.GetLocalizedStringFromKey("Normal", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// NORMAL through ALL hold state and option labels for the alarm list; each reads a one- or
		/// two-word key.
		/// </summary>
		public static readonly string ALARM = stringManager.GetLocalizedStringFromKey("Alarm", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string ACTIVE = stringManager.GetLocalizedStringFromKey("Active", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// TOTALCOUNT reads the key "TotalAlarms", not a key named after the field.
		/// </summary>
		public static readonly string TOTALCOUNT = stringManager.GetLocalizedStringFromKey("TotalAlarms", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string ACKNOWLEDGED = stringManager.GetLocalizedStringFromKey("Acknowledged", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string RESET = stringManager.GetLocalizedStringFromKey("Reset", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string DISABLED = stringManager.GetLocalizedStringFromKey("Disabled", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// ON and OFF read "On" and "Off", entries separate from the "Active" and "Disabled" above.
		/// </summary>
		public static readonly string ON = stringManager.GetLocalizedStringFromKey("On", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string OFF = stringManager.GetLocalizedStringFromKey("Off", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// ERROR reads "Error"; the specific logon error texts further down use their own "Logon…"
		/// keys and do not include it.
		/// </summary>
		public static readonly string ERROR = stringManager.GetLocalizedStringFromKey("Error", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string OFFLINE = stringManager.GetLocalizedStringFromKey("Offline", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// The four TRIMLONGNAME* fields read the plain keys "Start", "Middle", "End" and "Word
		/// wrap". START and END in the filter section read the same "Start" and "End" keys, so
		/// TRIMLONGNAMESTART and START come from one entry, as do TRIMLONGNAMEEND and END; editing
		/// either entry changes both fields of its pair.
		/// </summary>
		public static readonly string TRIMLONGNAMESTART = stringManager.GetLocalizedStringFromKey("Start", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string TRIMLONGNAMEMIDDLE = stringManager.GetLocalizedStringFromKey("Middle", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string TRIMLONGNAMEEND = stringManager.GetLocalizedStringFromKey("End", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// The key "Word wrap" contains a space. Keys are passed exactly as written, so the space
		/// is part of the entry name.
		/// </summary>
		public static readonly string TRIMLONGNAMEWORDWRAP = stringManager.GetLocalizedStringFromKey("Word wrap", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// SECOND reads the one-letter key "S" and MINUTE reads "Min". Short keys like these are
		/// easily confused with ordinary words, so check the resource entry before renaming either
		/// one.
		/// </summary>
		public static readonly string SECOND = stringManager.GetLocalizedStringFromKey("S", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string MINUTE = stringManager.GetLocalizedStringFromKey("Min", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// AUTOMATICLOGOFFDIRECT and the later DIRECT both read "Direct", and AUTOMATICLOGOFFNEVER
		/// and NEVER both read "Never". Each pair shares one entry, so changing its text changes
		/// both fields.
		/// </summary>
		public static readonly string AUTOMATICLOGOFFDIRECT = stringManager.GetLocalizedStringFromKey("Direct", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string AUTOMATICLOGOFFNEVER = stringManager.GetLocalizedStringFromKey("Never", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// NONE and ALL read "None" and "All", plain words shared by no other field here.
		/// </summary>
		public static readonly string NONE = stringManager.GetLocalizedStringFromKey("None", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string ALL = stringManager.GetLocalizedStringFromKey("All", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);

		//Settings Screen
		public static readonly string TRIMLONGNAMEAT = stringManager.GetLocalizedStringFromKey("Trim long names at", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// Settings keys are written as phrases with spaces: "Automatic logoff", "Poll rate", "No
		/// of decimals", "Name as header", and "Trim long names at" above.
		/// </summary>
		public static readonly string AUTOMATICLOGOFF = stringManager.GetLocalizedStringFromKey("Automatic logoff", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string POLLRATE = stringManager.GetLocalizedStringFromKey("Poll rate", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// NOOFDECIMALS reads "No of decimals" and DECIMALS reads "Decimals"; these are two
		/// separate entries even though both describe decimals.
		/// </summary>
		public static readonly string NOOFDECIMALS = stringManager.GetLocalizedStringFromKey("No of decimals", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string DECIMALS = stringManager.GetLocalizedStringFromKey("Decimals", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// NAMEASHEADER reads "Name as header", a phrase with spaces like the other settings keys.
		/// </summary>
		public static readonly string NAMEASHEADER = stringManager.GetLocalizedStringFromKey("Name as header", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);

		/// <summary>
		/// VERSION reads "Version", a plain single-word key.
		/// </summary>
		public static readonly string VERSION = stringManager.GetLocalizedStringFromKey("Version", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);

		/// <summary>
		/// FILTERLIST reads "FilterList", a camel-case key with no spaces, unlike the settings keys
		/// above it.
		/// </summary>
		public static readonly string FILTERLIST = stringManager.GetLocalizedStringFromKey("FilterList", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);

		// LOGON_SCREEN_VIEWMODEL

		public static readonly string LOGON_SUCCESSFUL = stringManager.GetLocalizedStringFromKey("LogonSuccessful", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// The LOGON_*_ERROR fields hold one message for each outcome of a logon attempt. Which
		/// outcome shows which text is decided by the code that reads these fields, not here.
		/// </summary>
		public static readonly string LOGON_AUTHENTICATION_ERROR = stringManager.GetLocalizedStringFromKey("LogonAuthenticationError", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string LOGON_CONNECTION_TIMEOUT_ERROR = stringManager.GetLocalizedStringFromKey("LogonConnectionTimeOutError", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string LOGON_SERVER_NOT_FOUND_ERROR = stringManager.GetLocalizedStringFromKey("LogonServerNotFoundError", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// LOGON_INCOMPATIBLE_SERVER_ERROR reads "LogonIncompatibleServerError", while
		/// LOGON_INCOMPATABLE_SERVER_ERROR reads "LogonIncompatableServerMessage". The two fields
		/// have nearly the same name but separate keys and separate texts.
		/// </summary>
		public static readonly string LOGON_INCOMPATIBLE_SERVER_ERROR = stringManager.GetLocalizedStringFromKey("LogonIncompatibleServerError", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string LOGON_NOT_CONNECTED_TO_NETWORK_ERROR = stringManager.GetLocalizedStringFromKey("LogonNotConnectedToNetworkError", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);

		/// <summary>
		/// This key ends in "Message" even though the field name ends in "ERROR"; its title partner
		/// is on the next line.
		/// </summary>
		public static readonly string LOGON_INCOMPATABLE_SERVER_ERROR = stringManager.GetLocalizedStringFromKey("LogonIncompatableServerMessage", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// This title belongs with LOGON_INCOMPATABLE_SERVER_ERROR above; the two keys share the
		/// prefix "LogonIncompatableServer".
		/// </summary>
		public static readonly string LOGON_INCOMPATABLE_SERVER_ERROR_TITLE = stringManager.GetLocalizedStringFromKey("LogonIncompatableServerTitle", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// The key ends in "Errortitle" with a lowercase t; it is passed as written, so the
		/// resource entry must use the same spelling.
		/// </summary>
		public static readonly string LOGON_NOT_CONNECTED_TO_NETWORK_ERROR_TITLE = stringManager.GetLocalizedStringFromKey("LogonNotConnectedToNetworkErrortitle", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// The key is "LogonInvalidIpAlertTilte", spelled that way; a resource entry spelled
		/// "Title" would be a different key.
		/// </summary>
		public static readonly string LOGON_INVALID_IP_ERROR_TITLE = stringManager.GetLocalizedStringFromKey("LogonInvalidIpAlertTilte", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// LOGON_INVALID_SERVER_IP reads "LogonInvalidServer", a key with no "Ip" in it.
		/// </summary>
		public static readonly string LOGON_INVALID_SERVER_IP = stringManager.GetLocalizedStringFromKey("LogonInvalidServer", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// This covers an empty server or empty username with one message; the EMPTY_* fields below
		/// hold separate texts for each field.
		/// </summary>
		public static readonly string LOGON_SERVER_OR_USERNAME_EMPTY_ERROR = stringManager.GetLocalizedStringFromKey("LogonServerOrUsernameEmptyError", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// The progress dialog title and its message, LOGON_PROGRESS_DIALOG_MESSAGE further down,
		/// read separate keys.
		/// </summary>
		public static readonly string LOGON_PROGRESS_DIALOG_TITLE = stringManager.GetLocalizedStringFromKey("LogonProgressDialogTitle", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// LOGON_DEFAULT_MESSAGE and LOGON_DEFAULT_TITLE form one message-and-title pair read from
		/// two keys.
		/// </summary>
		public static readonly string LOGON_DEFAULT_MESSAGE = stringManager.GetLocalizedStringFromKey("LogonDefaultMessage", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string LOGON_DEFAULT_TITLE = stringManager.GetLocalizedStringFromKey("LogonDefaultTitle", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// LOGON_PERMISSION_DENIED_ERROR and LOGON_PERMISSION_DENIED_TITLE are a pair with matching
		/// key prefixes.
		/// </summary>
		public static readonly string LOGON_PERMISSION_DENIED_ERROR = stringManager.GetLocalizedStringFromKey("LogonPermissionDeniedError", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string LOGON_PERMISSION_DENIED_TITLE = stringManager.GetLocalizedStringFromKey("LogonPermissionDeniedTitle", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// LOGON_CONNECTION_LOST_ERROR_TITLE reads "NetworkConnectionLost", a key without the
		/// "Logon" prefix that most fields in this group use.
		/// </summary>
		public static readonly string LOGON_CONNECTION_LOST_ERROR_TITLE = stringManager.GetLocalizedStringFromKey("NetworkConnectionLost", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// The EMPTY_*_MESSAGE fields read keys ending in "Text", for example "EmptyServerText".
		/// </summary>
		public static readonly string EMPTY_SERVER_MESSAGE = stringManager.GetLocalizedStringFromKey("EmptyServerText", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// The EMPTY_*_TITLE fields read keys spelled "Tittle" for server and username, but
		/// "EmptyPasswordTitle" for password. Each key must match its own resource entry.
		/// </summary>
		public static readonly string EMPTY_SERVER_TITLE = stringManager.GetLocalizedStringFromKey("EmptyServerTittle", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// Username empty-field message and title, read from "EmptyUsernameText" and
		/// "EmptyUsernameTittle".
		/// </summary>
		public static readonly string EMPTY_USERNAME_MESSAGE = stringManager.GetLocalizedStringFromKey("EmptyUsernameText", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string EMPTY_USERNAME_TITLE = stringManager.GetLocalizedStringFromKey("EmptyUsernameTittle", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// Password empty-field message, read from "EmptyPasswordText".
		/// </summary>
		public static readonly string EMPTY_PASSWORD_MESSAGE = stringManager.GetLocalizedStringFromKey("EmptyPasswordText", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string EMPTY_PASSWORD_TITLE = stringManager.GetLocalizedStringFromKey("EmptyPasswordTitle", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// The message partner of LOGON_PROGRESS_DIALOG_TITLE further up.
		/// </summary>
		public static readonly string LOGON_PROGRESS_DIALOG_MESSAGE = stringManager.GetLocalizedStringFromKey("LogonProgressDialogMessage", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// The key "LogonAuthenticationAlertTilte" uses the same "Tilte" spelling as the invalid-IP
		/// title key and must match its entry exactly.
		/// </summary>
		public static readonly string LOGON_AUTHENTICATION_ALERT_TITLE = stringManager.GetLocalizedStringFromKey("LogonAuthenticationAlertTilte", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);

		/// <summary>
		/// The field name ends in MESSAGE but the key is "LogonAlertTilteWrongServer"; only the key
		/// decides which entry is read.
		/// </summary>
		public static readonly string LOGON_ALERT_MESSAGE_WRONGSERVER = stringManager.GetLocalizedStringFromKey("LogonAlertTilteWrongServer", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);


		// POINTS ON THE SCENE SCREEN AND ALARM-INFO PAGE
		public static readonly string NEXT = stringManager.GetLocalizedStringFromKey("Next", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// NEXT through VERIFYSELECTEDDATE hold labels for points and alarm details, each from its
		/// own key.
		/// </summary>
		public static readonly string PREVIOUS = stringManager.GetLocalizedStringFromKey("Previous", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string LIST = stringManager.GetLocalizedStringFromKey("List", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string PROPERTIES = stringManager.GetLocalizedStringFromKey("Properties", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// TYPE reads "Type", a single-word key.
		/// </summary>
		public static readonly string TYPE = stringManager.GetLocalizedStringFromKey("Type", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string SOURCE = stringManager.GetLocalizedStringFromKey("Source", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string REFRESH = stringManager.GetLocalizedStringFromKey("Refresh", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// ACKNOWLEDGE reads "Acknowledge", while ACKNOWLEDGED further up reads "Acknowledged";
		/// they are separate entries.
		/// </summary>
		public static readonly string ACKNOWLEDGE = stringManager.GetLocalizedStringFromKey("Acknowledge", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string STATE = stringManager.GetLocalizedStringFromKey("State", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// The key "Alarmtext" has a lowercase t, unlike most camel-case keys here.
		/// </summary>
		public static readonly string ALARMTEXT = stringManager.GetLocalizedStringFromKey("Alarmtext", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// TRIGGERED reads "Triggered"; TRIGGEREDTIME in the alarm-info group reads
		/// "TriggeredTime", a separate entry.
		/// </summary>
		public static readonly string TRIGGERED = stringManager.GetLocalizedStringFromKey("Triggered", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string CATEGORY = stringManager.GetLocalizedStringFromKey("Category", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string PRIORITY = stringManager.GetLocalizedStringFromKey("Priority", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// TIMESTAMP reads "Timestamp", separate from TIME in the filter section.
		/// </summary>
		public static readonly string TIMESTAMP = stringManager.GetLocalizedStringFromKey("Timestamp", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string VALUE = stringManager.GetLocalizedStringFromKey("Value", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string FORCE = stringManager.GetLocalizedStringFromKey("Force", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// FROMDATEGREATER reads "FromDateGreater", a date-range message separate from
		/// FROMPRIORITYGREATER in the filter section.
		/// </summary>
		public static readonly string FROMDATEGREATER = stringManager.GetLocalizedStringFromKey("FromDateGreater", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// DUPLICATEFAVORITEERROR and DUPLICATEFAVORITEMESSAGE read "DuplicateFavError" and
		/// "DuplicateFavMessage", shortening Favorite to Fav in both keys.
		/// </summary>
		public static readonly string DUPLICATEFAVORITEERROR = stringManager.GetLocalizedStringFromKey("DuplicateFavError", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string DUPLICATEFAVORITEMESSAGE = stringManager.GetLocalizedStringFromKey("DuplicateFavMessage", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// VERIFYSELECTEDDATE reads "VerifySelectedDate".
		/// </summary>
		public static readonly string VERIFYSELECTEDDATE = stringManager.GetLocalizedStringFromKey("VerifySelectedDate", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);


		//CONTEXTUAL FILTER

		public static readonly string CONTEXUAL_FILTER_SAVED_SEARCH_HEADER = stringManager.GetLocalizedStringFromKey("SavedSearchHeader", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);

		/// <summary>
		/// The CONTEXUAL_FILTER_* fields keep that spelling in their names, but their keys, such as
		/// "PastSearchHeader", carry no filter prefix at all.
		/// </summary>
		public static readonly string CONTEXUAL_FILTER_PAST_SEARCH_HEADER = stringManager.GetLocalizedStringFromKey("PastSearchHeader", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);

		/// <summary>
		/// The search-query header reads "SearchQueryHeader", not "SearchHeader".
		/// </summary>
		public static readonly string CONTEXUAL_FILTER_SEARCH_HEADER = stringManager.GetLocalizedStringFromKey("SearchQueryHeader", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);

		/// <summary>
		/// The invalid-query message reads "InvalidSearchQuery".
		/// </summary>
		public static readonly string CONTEXUAL_FILTER_INVALID_SEARCH_QUERY = stringManager.GetLocalizedStringFromKey("InvalidSearchQuery", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);

		/// <summary>
		/// DIRECT and NEVER repeat the "Direct" and "Never" lookups already made for the
		/// automatic-logoff fields, so each pair always reads the same entry.
		/// </summary>
		public static readonly string DIRECT = stringManager.GetLocalizedStringFromKey("Direct", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string NEVER = stringManager.GetLocalizedStringFromKey("Never", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// The invalid-value message and title read "InvalidPointValueMessage" and
		/// "InvalidPointValueTitle", so the keys name a point value although the fields do not.
		/// </summary>
		public static readonly string INVALIDVALUEENTEREDMESSAGE = stringManager.GetLocalizedStringFromKey("InvalidPointValueMessage", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string INVALIDVALUEENTEREDTITLE = stringManager.GetLocalizedStringFromKey("InvalidPointValueTitle", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// The unit conversion warning has a caption, a message, and a read-only message variant
		/// further down, each from its own key.
		/// </summary>
		public static readonly string UNIT_CONVERSION_WARNING_CAPTION = stringManager.GetLocalizedStringFromKey("UnitConversionWarningCaption", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string UNIT_CONVERSION_WARNING_MESSAGE = stringManager.GetLocalizedStringFromKey("UnitConversionWarningMessage", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// NEXTVALUE reads "NextValue", separate from NEXT further up.
		/// </summary>
		public static readonly string NEXTVALUE = stringManager.GetLocalizedStringFromKey("NextValue", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// The read-only variant reads "UnitConversionWarningReadOnlyMessage", separate from the
		/// plain message two lines above.
		/// </summary>
		public static readonly string UNIT_CONVERSION_WARNING_MESSAGE_READONLY = stringManager.GetLocalizedStringFromKey("UnitConversionWarningReadOnlyMessage", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);

		/// <summary>
		/// LOAD, DELETE and NOTHINGSELECTED read single camel-case keys matching their names.
		/// </summary>
		public static readonly string LOAD = stringManager.GetLocalizedStringFromKey("Load", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string DELETE = stringManager.GetLocalizedStringFromKey("Delete", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string NOTHINGSELECTED = stringManager.GetLocalizedStringFromKey("NothingSelected", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);

		// HISTORY SCREEN
		public static readonly string FROM = stringManager.GetLocalizedStringFromKey("From", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// FROM and TO read the short keys "From" and "To".
		/// </summary>
		public static readonly string TO = stringManager.GetLocalizedStringFromKey("To", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string TRANSITION = stringManager.GetLocalizedStringFromKey("Transition", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// TIMETO and TIMESINCE read "TimeTo" and "TimeSince".
		/// </summary>
		public static readonly string TIMETO = stringManager.GetLocalizedStringFromKey("TimeTo", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string TIMESINCE = stringManager.GetLocalizedStringFromKey("TimeSince", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// RETRY reads "Retry".
		/// </summary>
		public static readonly string RETRY = stringManager.GetLocalizedStringFromKey("Retry", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string SCHEDULE = stringManager.GetLocalizedStringFromKey("Schedule", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// The key "notacknowledgable" is all lowercase, unlike the camel-case keys around it, and
		/// is passed as written.
		/// </summary>
		public static readonly string NOT_ACKNOWLEDGABLE = stringManager.GetLocalizedStringFromKey("notacknowledgable", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);

		//CONFIRMATION ALERTS
		public static readonly string DELETEFAVORITEFOLDERCONFIRMATION = stringManager.GetLocalizedStringFromKey("DeleteFavoriteFolderConfirmation", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// Folder and server deletion each have their own confirmation key.
		/// </summary>
		public static readonly string DELETEFAVORITESERVERCONFIRMATION = stringManager.GetLocalizedStringFromKey("DeleteFavoriteServerConfirmation", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// The key "EmptyNameOrServerFavoriteToast" covers an empty name and an empty server with
		/// one text.
		/// </summary>
		public static readonly string EMPTYNAMEORSERVERFAVORITETOAST = stringManager.GetLocalizedStringFromKey("EmptyNameOrServerFavoriteToast", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// UNSUCCESSFULUPDATE reads "UnsuccessfulUpdate".
		/// </summary>
		public static readonly string UNSUCCESSFULUPDATE = stringManager.GetLocalizedStringFromKey("UnsuccessfulUpdate", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);

		//ACCESSIBILITY LABEL 
		public static readonly string LOGOFFSUMMARY = stringManager.GetLocalizedStringFromKey("LogOffSummary", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// The *SUMMARY fields read keys ending in "Summary", separate from the visible labels they
		/// sit next to, such as POLLRATE.
		/// </summary>
		public static readonly string POLLRATESUMMARY = stringManager.GetLocalizedStringFromKey("PollRateSummary", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string DECIMALSUMMARY = stringManager.GetLocalizedStringFromKey("DecimalSummary", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string TRIMSUMMARY = stringManager.GetLocalizedStringFromKey("TrimSummary", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// LOGINSUMMARY reads "LoginSummary", spelled Login, while the nearby LOGOFFSUMMARY reads
		/// "LogOffSummary".
		/// </summary>
		public static readonly string LOGINSUMMARY = stringManager.GetLocalizedStringFromKey("LoginSummary", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);

		//LOGOFF TIMEOUT

		public static readonly string TIMEOUTTITLE = stringManager.GetLocalizedStringFromKey("TimeoutTitle", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// The timeout title and message form one pair.
		/// </summary>
		public static readonly string TIMEOUTMESSAGE = stringManager.GetLocalizedStringFromKey("TimeoutMessage", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// The keys "wait" and "continue" are lowercase and are passed as written.
		/// </summary>
		public static readonly string WAIT = stringManager.GetLocalizedStringFromKey("wait", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string CONTINUE = stringManager.GetLocalizedStringFromKey("continue", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);


		//ALARM INFO PAGE
		public static readonly string SOURCENAME = stringManager.GetLocalizedStringFromKey("SourceName", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// SOURCENAME, SYSTEMALARMID and TRIGGEREDTIME read keys matching their names in camel
		/// case, with "ID" in capitals.
		/// </summary>
		public static readonly string SYSTEMALARMID = stringManager.GetLocalizedStringFromKey("SystemAlarmID", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string TRIGGEREDTIME = stringManager.GetLocalizedStringFromKey("TriggeredTime", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);


		/// <summary>
		/// MYFILTERTITLE reads "MyFilters", not a key ending in "Title".
		/// </summary>
		public static readonly string MYFILTERTITLE = stringManager.GetLocalizedStringFromKey("MyFilters", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string FILTER = stringManager.GetLocalizedStringFromKey("Filter", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// APPLYFILTER reads "ApplyFilter", separate from FILTER on the line above.
		/// </summary>
		public static readonly string APPLYFILTER = stringManager.GetLocalizedStringFromKey("ApplyFilter", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);

		//POINT DETAILS SCREEN
		public static readonly string DEFAULTTAB = stringManager.GetLocalizedStringFromKey("DefaultTab", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// DEFAULTTAB and SHOWPROPERTIES read keys separate from PROPERTIES and FAVORITESTAB.
		/// </summary>
		public static readonly string SHOWPROPERTIES = stringManager.GetLocalizedStringFromKey("ShowProperties", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);

		//FILTER CATEGORY SCREEN

		public static readonly string NEW = stringManager.GetLocalizedStringFromKey("New", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// TIME reads "Time", separate from TIMESTAMP.
		/// </summary>
		public static readonly string TIME = stringManager.GetLocalizedStringFromKey("Time", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// START and END read "Start" and "End", the same entries as TRIMLONGNAMESTART and
		/// TRIMLONGNAMEEND, so editing the text for either pair changes both.
		/// </summary>
		public static readonly string START = stringManager.GetLocalizedStringFromKey("Start", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string END = stringManager.GetLocalizedStringFromKey("End", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// ADDPRIORITIES, SELECTPRIORITIES and PRIORITIES are three separate entries, all separate
		/// from the single PRIORITY label.
		/// </summary>
		public static readonly string ADDPRIORITIES = stringManager.GetLocalizedStringFromKey("AddPriorities", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string SELECTPRIORITIES = stringManager.GetLocalizedStringFromKey("SelectPriorities", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string PRIORITIES = stringManager.GetLocalizedStringFromKey("Priorities", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);

		/// <summary>
		/// FILTERNAMETAKEN through ENTERFILTERNAME are filter validation texts; this class holds
		/// only the wording, not the checks.
		/// </summary>
		public static readonly string FILTERNAMETAKEN = stringManager.GetLocalizedStringFromKey("FilterNameTaken", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string INVALIDPRIORITYRANGE = stringManager.GetLocalizedStringFromKey("InvalidPriorityRange", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// FROMPRIORITYGREATER reads "FromPriorityGreater", a priority message separate from
		/// FROMDATEGREATER.
		/// </summary>
		public static readonly string FROMPRIORITYGREATER = stringManager.GetLocalizedStringFromKey("FromPriorityGreater", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string EMPTYPRIORITYVALUE = stringManager.GetLocalizedStringFromKey("EmptyPriorityValue", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string FILTERNAMETEXT = stringManager.GetLocalizedStringFromKey("FilterNameText", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		/// <summary>
		/// PRIORITYVALUELIMIT reads "PriorityValueLimit".
		/// </summary>
		public static readonly string PRIORITYVALUELIMIT = stringManager.GetLocalizedStringFromKey("PriorityValueLimit", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);
		public static readonly string ENTERFILTERNAME = stringManager.GetLocalizedStringFromKey("EnterFilterName", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);

		/// <summary>
		/// DIGITVALIDATIONMESSAGE reads "DigitValidationMessage" and, like every field here, is
		/// filled once during type initialization.
		/// </summary>
		public static readonly string DIGITVALIDATIONMESSAGE = stringManager.GetLocalizedStringFromKey("DigitValidationMessage", "CyvoVo.Resources", System.Globalization.CultureInfo.CurrentCulture);




	}
}
