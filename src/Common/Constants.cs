/*
 * Gathers the app's fixed values into one static class with nested groups: font sizes, service
 * endpoints and web links, SOAP envelope templates, the local database file name, on-screen text,
 * status strings, and search and reminder settings. No member runs logic; callers read them
 * directly. Strings containing {0} or {1} are composite format strings, so whoever formats them
 * must pass that many arguments. The const members are copied into calling code when it is
 * compiled, while the static and static readonly ones are read at run time. A changed const
 * therefore takes effect only after dependent code is rebuilt.
 */
namespace GARDANIA.RegoCheck.Common
{
    public static class Constants
    {
        //Text, Label and Button sizes
        public const int LabelFontSize = 16;
        public const int TextboxFontSize = 16;
        public const int CellTitleFontSize = 15;
        public const int CellSubTitleFontSize = 14;
        public const int CellFooterFontSize = 11;
       
        /// <summary>
        /// These fields are static but neither const nor readonly, so any code can reassign them,
        /// and the new value then applies process-wide.
        /// </summary>
        public static class MediaTypes
        {
            public static string Json = "application/json";
            public static string SoapXML = "application/soap+xml";
        }

        /// <summary>
        /// The first five entries are const and inlined into callers; the six from TERMS_OF_USE_URL
        /// down are static readonly and read at run time.
        /// </summary>
        public static class URLS
        {
       
            /// <summary>
            /// The text after the question mark is a query string of three name=value pairs joined
            /// by ampersands, so edits must keep that separator layout for the page to receive each
            /// pair.
            /// </summary>
            public const string TNC_RENEWNOWURL = "https://www.service.transport.example/renewregistration/public/Welcome.xhtml?utm_medium=agency-app&utm_source=rego-check&utm_campaign=rego-check-app-renew";

            public const string APPSTORE_UPDATE_URL = "https://itunes.apple.com/au/app/qld-rego-check/id919723338";
            
            public const string APP_VERSION_URL = "https://www.agency.example/~/media/aboutus/app/appversion.txt";

            public const string REGOCHECK_SERVICE_URL = "https://partner.service.transport.example/getregistrationstatus_v3_0/";

            public const string APPMESSAGE_SERVICE_URL = "https://learnerlogbookapp.agency.example/appmessage";         

            public static readonly string TERMS_OF_USE_URL = "https://www.government.example/transport/terms-check-rego?utm_source=rego-check&utm_medium=agency-app&utm_campaign=rego-check-app-terms";

            /// <summary>
            /// Differs from TERMS_OF_USE_URL only in the final campaign value, which ends in
            /// -install, so the two links stay distinguishable by their query string.
            /// </summary>
            public static readonly string TERMS_OF_USE_INSTALL_URL = "https://www.government.example/transport/terms-check-rego?utm_source=rego-check&utm_medium=agency-app&utm_campaign=rego-check-app-terms-install";

            public static readonly string ONLINE_SERVICES_URL = "https://www.agency.example/Online-services.aspx?utm_source=rego-check&utm_medium=agency-app&utm_campaign=rego-check-app-online-services";
            
            public static readonly string LAM_RULES_URL = "http://www.government.example/transport/licensing/motorcycles/learner-approved/";

            /// <summary>
            /// Uses the market: scheme rather than https, so on Android it opens through an app
            /// store handler instead of a web browser.
            /// </summary>
            public static readonly string ANDROID_UPDATE_URL = "market://details?id=com.example.checkrego";

            public static readonly string COIReminder_URL = "https://www.service.transport.example/SBSExternal/CleanBookingVI.jsp";
        }

        public static class SoapMessage
        {
            /// <summary>
            /// The single {0} sits inside the request element, and a formatted SOAP_Plate or
            /// SOAP_VIN string fits that slot. Inserted text is placed verbatim, so it must already
            /// be valid XML. This template declares the v2_0 request namespace, whereas the two V3
            /// templates below declare v3_0.
            /// </summary>
            public const string SOAP_Request = "<soap:Envelope xmlns:soap=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:v1=\"http://agency.example/srvc/getregistrationstatus/v2_0/\">" +
                "\r\n                   <soap:Header/>\r\n                   <soap:Body>\r\n                      <v1:GetRegistrationStatusexecuteRequest1>" +
                "\r\n                         {0}\r\n                      </v1:GetRegistrationStatusexecuteRequest1>\r\n                   </soap:Body>\r\n                </soap:Envelope>";

            /// <summary>
            /// Formatting with a plate gives one element, for example "ABC123" becomes
            /// &lt;PlateNo&gt;ABC123&lt;/PlateNo&gt;; the value is placed as is, so it must not
            /// contain XML markup characters such as &lt; or &amp;.
            /// </summary>
            public const string SOAP_Plate = "<PlateNo>{0}</PlateNo>";

            public const string SOAP_VIN = "<VinNo>{0}</VinNo>";

            /// <summary>
            /// Every request built from this template or the VIN one carries the same fixed
            /// CallerReference, OnBehalfOfUserId and UserId values; in this template {0} comes
            /// before UserId.
            /// </summary>
            public const string SOAP_V3_Request_Rego = "<soap:Envelope xmlns:soap=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:ns2=\"http://agency.example/srvc/getregistrationstatus/v3_0/\">" +
                "\r\n                       <soap:Header />\r\n                       <soap:Body>" +
                "\r\n                          <ns2:GetRegistrationStatusexecuteRequest1>" +
                "\r\n                             <CallerReference>001</CallerReference>" +
                "\r\n                             <OnBehalfOfUserId>tester</OnBehalfOfUserId>" +
                "\r\n                             {0}" +
                "\r\n                             <UserId>serviceuser</UserId>\r\n\r\n                          </ns2:GetRegistrationStatusexecuteRequest1>\r\n                       " +
                "</soap:Body>\r\n                    </soap:Envelope>" +
                "\r\n                    ";

            /// <summary>
            /// Differs from SOAP_V3_Request_Rego only in placing {0} after UserId rather than
            /// before it.
            /// </summary>
            public const string SOAP_V3_Request_VIN = "<soap:Envelope xmlns:soap=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:ns2=\"http://agency.example/srvc/getregistrationstatus/v3_0/\">" +
                "\r\n                       <soap:Header />" +
                "\r\n                       <soap:Body>" +
                "\r\n                          <ns2:GetRegistrationStatusexecuteRequest1>" +
                "\r\n                             <CallerReference>001</CallerReference>" +
                "\r\n                             <OnBehalfOfUserId>tester</OnBehalfOfUserId>" +
                "\r\n                             <UserId>serviceuser</UserId>" +
                "\r\n                             {0}" +
                "\r\n" + "\r\n                          </ns2:GetRegistrationStatusexecuteRequest1>" +
                "\r\n                       </soap:Body>" +
                "\r\n                    </soap:Envelope>" +
                "\r\n                    ";
        }

        public static class FileNames
        {
            /// <summary>
            /// Like the MediaTypes fields, this is a plain static field, so it can be reassigned at
            /// run time, and readers see whatever value is current.
            /// </summary>
            public static string Database = "appdata.db";
        }

        /// <summary>
        /// All members are static readonly strings, read at run time rather than inlined; the
        /// Reminder_ and COIReminder_ entries carry format placeholders.
        /// </summary>
        public static class CommonLabelsAndMessages
        {
            public static readonly string SearchPageInfoLabel = "Enter Registration number or VIN";

            public static readonly string SearchPageErrorLabel = "Please enter a Registration Number or VIN";

            public static readonly string SEARCH_ERROR = "No results found";

            /// <summary>
            /// A VIN-search variant of SEARCH_ERROR whose text sends vessel searches to the
            /// registration number instead.
            /// </summary>
            public static readonly string SEARCH_ERROR_VIN = "No results found - Please use registration number if searching for a vessel";

            public static readonly string VIEW_SEARCH_HISTORY = "View search history";

            public static readonly string CONFIRM_DELETE_TITLE = "Delete selected search history";

            public static readonly string CONFIRM_DELETE_MESSAGE = "Do you really want to delete this selected search history?";

            public static readonly string CLEAR_HISTORY_TITLE = "Clear all search history";

            public static readonly string CLEAR_HISTORY_MESSAGE = "Do you really want to clear all of your search history?";

            public static readonly string CLEAR_FAVOURITES_TITLE = "Clear all favourites";

            public static readonly string CLEAR_FAVOURITES_MESSAGE = "Do you really want to clear all of your saved favourites?";

            public static readonly string CONFIRM_DELETE_FAVOURITES_TITLE = "Delete favourite";

            public static readonly string CONFIRM_DELETE_FAVOURITES_MESSAGE = "Do you really want to delete this saved favourite?";

            public static readonly string APP_UPDATED_REQUIRED_TITLE = "Update available";

            public static readonly string APP_UPDATED_REQUIRED_MESSAGE = "Update to the new version to run a search";

            public static readonly string APP_UPDATED_REQUIRED_SEARCH_DISABLED_TITLE = "Search disabled";

            public static readonly string APP_UPDATED_REQUIRED_SEARCH_DISABLED_MESSAGE = "Searching is disabled until the application is updated";

            public static readonly string ACCEPT_TERMS_TITLE = "Agree to the terms of use";

            public static readonly string ACCEPT_TERMS_MESSAGE = "You are required to read and agree to the following terms of use to access this service. Your use of and/or access to this service constitutes your agreement to the terms of use.";

            public static readonly string VIEW_TERMS_TEXT = "View terms of use on our website";

            public static readonly string VIEW_LAM_TEXT = "Find out more about LAM on our website";

            public static readonly string CONFIRM_UPDATEVERSION_BTNUPDATE = "Update Now";

            public static readonly string CONFIRM_UPDATEVERSION_BTNIGNORE = "Ignore";

            public static readonly string SEARCH_RESULTS_VIEW_LblLAM = "Learner approved motorcycle (LAM)";

            public static readonly string SEARCH_RESULTS_VIEW_LblPlateNumber = "Registration Number";

            public static readonly string SEARCH_RESULTS_VIEW_LBLDescription = "Description";

            public static readonly string SEARCH_RESULTS_VIEW_LBLPurposeOfUse = "Purpose of use";

            public static readonly string SEARCH_RESULTS_VIEW_LblStatus = "Status";

            public static readonly string SEARCH_RESULTS_VIEW_LblExpiry = "Expiry";

            public static readonly string SEARCH_RESULTS_VIEW_LblCOI = "Certificate of Inspection due date";

            public static readonly string SEARCH_RESULTS_VIEW_LblATM = "Aggregate Trailer Mass";

            public static readonly string SEARCH_RESULTS_VIEW_LblTARE = "Tare Weight";

            public static readonly string SEARCH_RESULTS_VIEW_LblNRTC = "National Heavy Vehicle Charging Code";

            public static readonly string SEARCH_RESULTS_VIEW_LblGVM = "Gross Vehicle Mass";

            public static readonly string SEARCH_RESULTS_VIEW_LblGCM = "Gross Combination Mass";

            public static readonly string SEARCH_RESULTS_VIEW_BTNSEARCHAGAIN = "Search Again";

            public static readonly string SEARCH_RESULTS_VIEW_BTNRENEWNOW = "Renew Now";

            public static readonly string SEARCH_RESULTS_VIEW_BTNADDREMINDER = "Add reminder";

            /// <summary>
            /// Holds the same text as SEARCH_RESULTS_VIEW_BTNADDREMINDER but is a separate field,
            /// so the COI button label can change without touching the renewal one.
            /// </summary>
            public static readonly string SEARCH_RESULTS_VIEW_BTNADDCOIREMINDER = "Add reminder";

            // TOASTS
            public static readonly string SEARCHRESULTSVIEW_FAVOURITE_ADDED = "Favourite Added";

            public static readonly string SEARCHRESULTSVIEW_FAVOURITE_REMOVED = "Favourite Removed";

            public static readonly string NO_INTERNET_MESSAGE = "No internet connection";

            public static readonly string NO_CONNECTIVITY_TOAST_MESSAGE = "No internet connectivity found";

            public static readonly string SEARCH_VIEW_LBLPLATE = "Registration number";

            /// <summary>
            /// The 17 in this label must agree with VIN_LENGTH further down.
            /// </summary>
            public static readonly string SEARCH_VIEW_LBLVIN = "VIN (17 Characters)";

            public static readonly string LANDING_VIEW_SEARCH_BUTTON_TITLE = "Rego Check";
            
            public static readonly string LANDING_VIEW_SEARCH_BUTTON_SUBTITLE = "Free information about a Qld registered vehicle or vessel";
            
            public static readonly string LANDING_VIEW_ONLINESERVICES_BUTTON_TITLE = "Online Services";
            
            public static readonly string LANDING_VIEW_ONLINESERVICES_BUTTON_SUBTITLE = "Visit our website in your browser";

            public static readonly string TERMS_OF_USE_DECLINED_TITLE = "Terms of use";

            public static readonly string TERMS_OF_USE_DECLINED_MESSAGE = "You must accept terms of use before utilising this service";

            public static readonly string FAVOURITES_OPTIONS_DIALOG_TITLE = "Favourite options";

            public static readonly string OPTIONS_DIALOG_CANCEL = "Cancel";

            public static readonly string VIEW_LAM_RULES = "Find out more about LAM on our website";

            public static readonly string SEARCH_HISTORY_OPTIONS_DIALOG_TITLE = "Search history options";

            /// <summary>
            /// Takes one placeholder: string.Format(Reminder_Title, "a car") gives "Rego renewal
            /// due for a car".
            /// </summary>
            public static readonly string Reminder_Title = "Rego renewal due for {0}";

            /// <summary>
            /// Takes two placeholders in order: string.Format(Reminder_Description, "a car",
            /// "ABC123") gives "Registration is due for a car with registration ABC123"; passing
            /// only one argument throws a FormatException.
            /// </summary>
            public static readonly string Reminder_Description = "Registration is due for {0} with registration {1}";

            public static readonly string Reminder_URL = "http://";

            /// <summary>
            /// The Droid entries hold the same text as Reminder_Title and Reminder_Description but
            /// are separate fields, so each platform's wording can differ.
            /// </summary>
            public static readonly string Reminder_Title_Droid = "Rego renewal due for {0}";

            public static readonly string Reminder_Description_Droid = "Registration is due for {0} with registration {1}";

            /// <summary>
            /// Uses the same two-placeholder order as Reminder_Description, with {1} following the
            /// word registration.
            /// </summary>
            public static readonly string COIReminder_Title = "Certificate of inspection due for {0}";

            public static readonly string COIReminder_Description = "Certificate of inspection is due for {0} with registration {1}";
        }

        /// <summary>
        /// NOT REGISTERED uses a space, matching the XmlEnum text of
        /// RegistrationPublicStatusTypeName.NOT_REGISTERED rather than its underscore member name.
        /// The other three strings equal enum member names in the response types.
        /// </summary>
        public const string STATUS_NOT_REGISTERED = "NOT REGISTERED";
        public const string STATUS_EXPIRED = "EXPIRED";
        public const string STATUS_REGISTERED = "REGISTERED";
        public const string STATUS_CURRENT = "CURRENT";

        public const int VIN_LENGTH = 17;
        public const int REGO_LENGTH = 8;
        /// <summary>
        /// A negative day count: added to a due date on the 10th, it gives the 7th.
        /// </summary>
        public const int DEFAULTREMINDER_DAYS = -3;
        /// <summary>
        /// The same rule for certificate of inspection dates: a due date on the 10th gives the 3rd.
        /// </summary>
        public const int COIDEFAULTREMINDER_DAYS = -7;
        /// <summary>
        /// This acts as a name, not display text; changing it means anything saved under the old
        /// name is no longer found through this one.
        /// </summary>
        public const string TNCVARIABLE = "TNCAccepted2";

        // vehicle inspection types
        public const string COI_CERTIFICATE_TYPE = "PROGRAMMED_INSPECTION";

        public const string GA_KEY = "UA-XXXXXXXX-X";

        public const int CERT_LENGTH = 2000;

        public const string APP_NAME = "regocheck";

        public const string PLATFORM_IOS = "ios";
        public const string PLATFORM_DROID = "android";
    }
}
