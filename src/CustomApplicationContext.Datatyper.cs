/*
 * Declares the data shapes that CustomApplicationContext exchanges with outside services: call
 * event records, OAuth-style token and account replies, OData collection wrappers for users,
 * contacts, accounts, phone calls and projects, and a company list. Most types are plain property
 * bags for JSON, with Newtonsoft JsonProperty attributes where a JSON key can't be a C# name. Only
 * two types have behavior. HotkeyManager owns a hidden native window and calls the context's
 * call() when a hotkey with identifier 12399 fires. AblyMessageHandler turns a query-string
 * payload into a new mobile call entry on the same context. Both reach the application only
 * through the static Program.applicationContext, so it must be set before either receives
 * anything.
 */
namespace ZenneLin
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Windows.Forms;
    using ConnectionId = ZenneLin.CSTA_Line.connectionID;

    public partial class CustomApplicationContext : ApplicationContext
    {

        public partial class Event
        {
            /// <summary>
            /// Typed with the alias declared above, CSTA_Line.connectionID, so the event carries
            /// that type's connection identifier rather than a string; the class enforces no link
            /// between it and the device fields below.
            /// </summary>
            public ConnectionId ConnectionId { get; set; }
            /// <summary>
            /// The device fields are independent strings with no rule tying them together, so any
            /// subset may be set and the rest stay null.
            /// </summary>
            public string AlertingDevice { get; set; }
            public string CallingDevice { get; set; }
            public string AnsweringDevice { get; set; }
            public string CalledDevice { get; set; }
            public string LastRedirectionDevice { get; set; }
            public string LocalConnectionInfo { get; set; }
            public string Cause { get; set; }
            public string ReleasingDevice { get; set; }
        }

        /// <summary>
        /// Holds one list of Event records; Events stays null, not empty, when nothing assigns it,
        /// so readers should check for null before iterating.
        /// </summary>
        public class MBNRootObject
        {
            public List<Event> Events { get; set; }
        }



        /// <summary>
        /// Represents a window that receives messages related to changes in global hotkey bindings.
        /// </summary>
        public sealed class HotkeyManager : System.Windows.Forms.NativeWindow, IDisposable
        {
            public HotkeyManager()
            {
                // Only Caption is set, so Style is 0 and there is no parent: the window is created
                // but never shown and serves purely as a target for messages sent to its Handle.
                var cp = new CreateParams { Caption = "" };
                // The handle is created in the constructor, so Handle is usable as soon as the
                // object exists; its messages are dispatched on the thread that created it, which
                // therefore has to run a message loop.
                this.CreateHandle(cp);
            }

            /// <summary>
            /// Every message to the window passes through here; only a hotkey message with the
            /// identifier checked below triggers anything, and all others go straight to default
            /// handling.
            /// </summary>
            protected override void WndProc(ref Message m)
            {
                if (m.Msg == WM_HOTKEY)
                {
                    // For a hotkey message, WParam holds the identifier the hotkey was registered
                    // with; a hotkey with any other identifier is ignored.
                    if (m.WParam.ToInt32() == 12399)
                    {
                        // Runs synchronously inside message dispatch, so a slow call() holds up
                        // further messages to this window, and an exception from it is not caught
                        // here.
                        Program.applicationContext.call();
                    }
                }
                // Reached for every message, hotkeys included, so default processing is never
                // skipped.
                base.WndProc(ref m);
            }

            /// <summary>
            /// Only destroys the native handle; once it is gone the window receives no further
            /// messages, so the hotkey can no longer reach call() through this object.
            /// </summary>
            public void Dispose()
            {
                this.DestroyHandle();
            }
        }


        /// <summary>
        /// Wrapper for an OData collection reply, whose records sit in value. odatacontext has no
        /// JsonProperty attribute, so it binds only to a JSON key spelled like the property
        /// (Newtonsoft ignores case but not punctuation).
        /// </summary>
        public class xrmRootobjectUsers
        {
            public string odatacontext { get; set; }
            /// <summary>
            /// Null when the reply has no value key, and an empty array when the query matched
            /// nothing.
            /// </summary>
            public xrmUser[] value { get; set; }
        }

        /// <summary>
        /// Identifiers are kept as plain strings, so no format check or parsing happens on
        /// deserialization.
        /// </summary>
        public class xrmUser
        {
            public string odataetag { get; set; }
            public string systemuserid { get; set; }
            public string yomifullname { get; set; }
            public string ownerid { get; set; }

        }

        /// <summary>
        /// Private, so only CustomApplicationContext's own code can use it. The field names follow
        /// the OAuth 2.0 token reply.
        /// </summary>
        private class HubspotTokenResponse
        {
            public string token_type { get; set; }
            public string refresh_token { get; set; }
            public string access_token { get; set; }
            /// <summary>
            /// A lifetime in seconds, not an expiry time: it must be added to the time the reply
            /// arrived, e.g. 1800 gives an expiry 30 minutes later. A missing key leaves 0, which
            /// looks the same as an already expired token.
            /// </summary>
            public int expires_in { get; set; }

        }


        public class HSaccountDetails
        {
            public string portalId { get; set; }
            public string accountType { get; set; }
            public string timeZone { get; set; }
            public string companyCurrency { get; set; }
            /// <summary>
            /// Typed as List&lt;object&gt;, so with Newtonsoft each element comes back as a JToken
            /// (a JObject for objects, a JValue for plain values) and must be converted before use.
            /// </summary>
            public List<object> additionalCurrencies { get; set; }
            public string utcOffset { get; set; }
            /// <summary>
            /// Kept beside the textual utcOffset; nothing here checks that the two agree. For
            /// example, an offset of +01:00 is 3600000, and an int holds about ±24 days, so every
            /// real offset fits.
            /// </summary>
            public int utcOffsetMilliseconds { get; set; }
            public string uiDomain { get; set; }
            public string dataHostingLocation { get; set; }
        }

        /// <summary>
        /// Token metadata; scopes is an array of scope strings and is null if the key is absent.
        /// </summary>
        public class HSaccessTokenClass
        {
            public string token { get; set; }
            public string user { get; set; }
            public string hub_domain { get; set; }
            public string[] scopes { get; set; }
            /// <summary>
            /// hub_id, app_id and user_id are int, so a JSON number above 2147483647 makes
            /// Newtonsoft throw instead of truncating, and the whole object fails to deserialize.
            /// </summary>
            public int hub_id { get; set; }
            public int app_id { get; set; }
            /// <summary>
            /// Like HubspotTokenResponse.expires_in, this is a lifetime in seconds and reads as 0
            /// when the key is absent.
            /// </summary>
            public int expires_in { get; set; }
            public int user_id { get; set; }
            public string token_type { get; set; }
        }

        public class HSuserInfo
        {
            /// <summary>
            /// id is a string and userId is a separate int; neither is derived from the other, so
            /// they can differ.
            /// </summary>
            public string id { get; set; }
            public string email { get; set; }
            public string firstName { get; set; }
            public string lastName { get; set; }
            public int userId { get; set; }
            /// <summary>
            /// With Newtonsoft's default settings, an ISO timestamp ending in Z gives a DateTime of
            /// Kind Utc. A JSON null here throws because DateTime is not nullable, while a missing
            /// key leaves DateTime.MinValue.
            /// </summary>
            public DateTime createdAt { get; set; }
            public DateTime updatedAt { get; set; }
            public bool archived { get; set; }
        }

        
//////////////////////////// Ably //////////////////////////////////

        public class AblyMessageHandler
        {
            /// <summary>
            /// Handles one incoming message. It reads the caller's number, strips a fixed prefix,
            /// closes any open call window, and starts a new call entry on the shared context.
            /// Every failure, including a missing key, is logged and swallowed; nothing is
            /// rethrown.
            /// </summary>
            public void OnMessage(IO.Ably.Message message)
            {
                try
                {
                    // Logs the raw payload before any parsing, so payloads that fail later still
                    // leave a trace. A null Data prints as empty here but throws on the next line.
                    logg(string.Format("Talkmore Received message: {0}", message.Data));
                    // Data is read as a URL query string. For example,
                    // "anr=4712345678&svargr=22334455" gives anr "4712345678" and svargr
                    // "22334455". Percent escapes and + are decoded, and a missing key reads as
                    // null.
                    NameValueCollection missedCallData = System.Web.HttpUtility.ParseQueryString(message.Data.ToString());
                    // anr is required: if it is null, the Length check below throws, the catch
                    // logs it, and none of the context's flags change.
                    string anr = missedCallData["anr"];
                    // Optional; when svargr is absent, null is passed through to the new call
                    // unchanged.
                    string calledAnr = missedCallData["svargr"];

                    // A 10-character number starting with "47" loses those two digits:
                    // "4712345678" becomes "12345678". The 8-character result can't pass the
                    // 7-length test below, so at most one strip happens.
                    if (anr.Length == 10 && anr.Substring(0, 2) == "47")
                        anr = anr.Substring(2, 8);
                    // Same rule for 7 characters: "4712345" becomes "12345". Other lengths, or
                    // numbers without the prefix such as "+4712345678", are left as they are.
                    if (anr.Length == 7 && anr.Substring(0, 2) == "47")
                        anr = anr.Substring(2, 5);

                    // A window still open from an earlier message is ended before the flags below
                    // are reset, so it is closed while its state is still marked active.
                    if (Program.applicationContext.TelenorCallVinduAktivt)
                        Program.applicationContext.avsluttMobilSamtale("Telenor");
                    // Cleared before the new call entry is started, whatever value it had before.
                    Program.applicationContext.TelenorCallActive = false;
                    // The returned value is neither awaited nor stored, so the lines below don't
                    // wait for any asynchronous part of it. anr is passed both as the number and
                    // again in the sixth position, and calledAnr goes last.
                    Program.applicationContext.nyMobilSamtaleAsync("Telenor", anr, false, true, true,anr, calledAnr);
                    // Records when this message was handled, using the local clock.
                    Program.applicationContext.TelenorCallSiste = DateTime.Now;
                    // Marks a window as open, so the next message closes it first at the check
                    // above before starting another.
                    Program.applicationContext.TelenorCallVinduAktivt = true;

                }
                catch (Exception ex)
                {
                    // Only the message text is logged, without a stack trace. The handler then
                    // returns normally, so later messages are still processed.
                    logg("Exception ably.onmessage: " + ex.Message);

                }
            }
        }


        public class InHourType
        {
            public string avantit_hourtypeid { get; set; }

            [Newtonsoft.Json.JsonProperty("@odata.type")]
            public string odatatype { get; set; }
        }

        public class InLegalProject
        {
            public string avantit_legalprojectid { get; set; }

            [Newtonsoft.Json.JsonProperty("@odata.type")]
            public string odatatype { get; set; }
        }

        public class InOwner
        {
            public string ownerid { get; set; }

            [Newtonsoft.Json.JsonProperty("@odata.type")]
            public string odatatype { get; set; }
        }

        /// <summary>
        /// Nests the three id-plus-type objects with a date. Any nested object left unset is
        /// written as null under Newtonsoft's default NullValueHandling.
        /// </summary>
        public class HourPriceOnTimeEntry
        {

            [Newtonsoft.Json.JsonProperty("InLegalProject")]
            public InLegalProject InLegalProject { get; set; }

            [Newtonsoft.Json.JsonProperty("InHourType")]
            public InHourType InHourType { get; set; }

            [Newtonsoft.Json.JsonProperty("InOwner")]
            public InOwner InOwner { get; set; }

            /// <summary>
            /// A string, not a DateTime, so whatever format the caller puts here is sent unchanged
            /// and nothing checks it.
            /// </summary>
            [Newtonsoft.Json.JsonProperty("InDate")]
            public string InDate { get; set; }
        }

        /// <summary>
        /// Two float results. A float keeps about seven significant digits, so a value like 1250.5
        /// is held exactly, but longer values are rounded.
        /// </summary>
        public class avantlegal_hourprice
        {
            public float OutHourPrice { get; set; }
            public float OutAgreementDiscount { get; set; }
        }

        /// <summary>
        /// Same OData collection wrapper shape as xrmRootobjectUsers, holding contact records in
        /// value.
        /// </summary>
        public class xrmRootobjectContacts
        {
            public string odatacontext { get; set; }
            public xrmContact[] value { get; set; }
        }
        public class xrmContact
        {
            public string odataetag { get; set; }
            public string yomifullname { get; set; }
            public string address1_postalcode { get; set; }
            public string address1_city { get; set; }
            public string address1_line1 { get; set; }
            public string contactid { get; set; }
            public string address1_composite { get; set; }
            /// <summary>
            /// A nested account object that stays null when the reply doesn't include it; readers
            /// must check for null before reading its address fields.
            /// </summary>
            public xrmParentcustomerid_Account parentcustomerid_account { get; set; }

            [Newtonsoft.Json.JsonProperty("familystatuscode@OData.Community.Display.V1.FormattedValue")]
            public string familystatuscodeFormattedValue { get; set; }

            /// <summary>
            /// Same annotation mapping for new_brukerstatus: it holds display text, not the stored
            /// code.
            /// </summary>
            [Newtonsoft.Json.JsonProperty("new_brukerstatus@OData.Community.Display.V1.FormattedValue")]
            public string new_brukerstatusFormattedValue { get; set; }

            /// <summary>
            /// owninguser and new_brukerkategori are nested objects that stay null when absent from
            /// the reply.
            /// </summary>
            public Owninguser owninguser { get; set; }
            public New_brukerkategori new_brukerkategori { get; set; }
        }

        public class Owninguser
        {
            public string fullname { get; set; }
            public string systemuserid { get; set; }
            public string ownerid { get; set; }
        }

        public class New_brukerkategori
        {
            public string new_name { get; set; }
            public string new_brukerkategoriid { get; set; }
        }


        /// <summary>
        /// Mirrors the name, address and id fields of xrmAccount, without the etag and composite
        /// address, for an account nested inside a contact.
        /// </summary>
        public class xrmParentcustomerid_Account
        {
            public string name { get; set; }
            public string address1_postalcode { get; set; }
            public string address1_city { get; set; }
            public string address1_line1 { get; set; }
            public string accountid { get; set; }
        }


        public class xrmRootobjectAccounts
        {
            public string odatacontext { get; set; }
            public xrmAccount[] value { get; set; }
        }
        /// <summary>
        /// address1_composite is stored beside the separate address parts; nothing here builds it
        /// from them or checks that they match.
        /// </summary>
        public class xrmAccount
        {
            public string odataetag { get; set; }
            public string name { get; set; }
            public string address1_postalcode { get; set; }
            public string address1_city { get; set; }
            public string address1_line1 { get; set; }
            public string accountid { get; set; }
            public string address1_composite { get; set; }
        }

        /// <summary>
        /// Same wrapper shape, with phone call records in value.
        /// </summary>
        public class xrmPhonecalls
        {
            public string odatacontext { get; set; }
            public xrmPhonecall[] value { get; set; }
        }
        /// <summary>
        /// Value-typed members (int, bool, DateTime) need a real JSON value: with Newtonsoft, a
        /// null for them throws, and a missing key leaves the type's default. Members typed object
        /// accept anything, including null, and come back as primitives or JTokens.
        /// </summary>
        public class xrmPhonecall
        {
            public string odataetag { get; set; }
            public string _owningbusinessunit_value { get; set; }
            public string _regardingobjectid_value { get; set; }
            /// <summary>
            /// statuscode and statecode hold raw numeric codes; no label or enum mapping is applied
            /// here.
            /// </summary>
            public int statuscode { get; set; }
            public string activitytypecode { get; set; }
            public string description { get; set; }
            public bool leftvoicemail { get; set; }
            public DateTime createdon { get; set; }
            public int statecode { get; set; }
            public bool isbilled { get; set; }
            public string subject { get; set; }
            public bool directioncode { get; set; }
            public string _ownerid_value { get; set; }
            public string phonenumber { get; set; }
            public DateTime modifiedon { get; set; }
            public int versionnumber { get; set; }
            public int prioritycode { get; set; }
            public int timezoneruleversionnumber { get; set; }
            public bool isregularactivity { get; set; }
            public string _modifiedby_value { get; set; }
            public bool isworkflowcreated { get; set; }
            public string _createdby_value { get; set; }
            /// <summary>
            /// Non-nullable, so a null in the JSON throws, and a missing key leaves
            /// DateTime.MinValue rather than "no value".
            /// </summary>
            public DateTime actualend { get; set; }
            public string _owninguser_value { get; set; }
            public string activityid { get; set; }
            /// <summary>
            /// A whole number of minutes; a fractional JSON value would not bind to this int.
            /// </summary>
            public int actualdurationminutes { get; set; }
            /// <summary>
            /// From here to the end of the class every member is object, so their JSON values are
            /// kept as received and any typed use needs an explicit conversion.
            /// </summary>
            public object formattedscheduledend { get; set; }
            public object scheduledend { get; set; }
            public object senton { get; set; }
            public object exchangeweblink { get; set; }
            public object _slainvokedid_value { get; set; }
            public object stageid { get; set; }
            public object lastonholdtime { get; set; }
            public object ismapiprivate { get; set; }
            public object sortdate { get; set; }
            public object _modifiedonbehalfby_value { get; set; }
            public object _sendermailboxid_value { get; set; }
            public object processid { get; set; }
            public object scheduleddurationminutes { get; set; }
            public object onholdtime { get; set; }
            public object postponeactivityprocessinguntil { get; set; }
            public object utcconversiontimezonecode { get; set; }
            public object actualstart { get; set; }
            public object descriptionblobid_name { get; set; }
            public object traversedpath { get; set; }
            public object _createdonbehalfby_value { get; set; }
            public object activityadditionalparams { get; set; }
            public object community { get; set; }
            public object _owningteam_value { get; set; }
            public object formattedscheduledstart { get; set; }
            public object deliveryprioritycode { get; set; }
            public object exchangerate { get; set; }
            public object scheduledstart { get; set; }
            public object exchangeitemid { get; set; }
            public object _transactioncurrencyid_value { get; set; }
            public object deliverylastattemptedon { get; set; }
            public object descriptionblobid { get; set; }
            public object seriesid { get; set; }
            public object _slaid_value { get; set; }
            public object _serviceid_value { get; set; }
            public object instancetypecode { get; set; }
            public object overriddencreatedon { get; set; }
            public object subcategory { get; set; }
            public object category { get; set; }
            public object importsequencenumber { get; set; }
            public object subscriptionid { get; set; }
        }

        /// <summary>
        /// Same collection wrapper shape, holding avantit_presale records.
        /// </summary>
        public class avantit_presales
        {
            public string odatacontext { get; set; }
            public avantit_presale[] value { get; set; }
        }
        public class avantit_presale
        {
            public string odataetag { get; set; }
            public string avantit_presaleid { get; set; }
            public string avantit_topic { get; set; }
            /// <summary>
            /// Non-nullable like the other DateTime fields, so a null createdon makes the whole
            /// record fail to deserialize.
            /// </summary>
            public DateTime createdon { get; set; }
            public int statecode { get; set; }
        }

        /// <summary>
        /// Same collection wrapper shape, holding avantit_legalproject records.
        /// </summary>
        public class avantit_legalprojects
        {
            public string odatacontext { get; set; }
            public avantit_legalproject[] value { get; set; }
        }
        /// <summary>
        /// Mixes three kinds of members. Plain float, int, bool and DateTime fields require a JSON
        /// value, Nullable ones accept null, and object ones take anything as received.
        /// </summary>
        public class avantit_legalproject
        {
            public string odataetag { get; set; }
            public string _avantit_subagreementid_value { get; set; }
            /// <summary>
            /// Stored as float, which keeps about seven significant digits: 1234567.89 is held as
            /// 1234567.875, because floats near that size are spaced 0.125 apart.
            /// </summary>
            public float avantit_hoursregisteredtotal { get; set; }
            public int avantit_nrofcounterparties { get; set; }
            public string _avantit_client_value { get; set; }
            public string _avantit_agreementid_value { get; set; }
            public bool avantit_clientfundsfixed { get; set; }
            public bool avantit_billable { get; set; }
            public float avantit_fixedpriceinvoiced { get; set; }
            /// <summary>
            /// Nullable, so a JSON null gives null here; a plain float such as
            /// avantit_fixedpriceinvoiced would throw on the same input.
            /// </summary>
            public Nullable<float> avantit_invoicedamountinsurancecompany { get; set; }
            public int avantit_fixedpricecalculatedrollup_state { get; set; }
            public bool avantit_legalaidcoveragecompleted { get; set; }
            /// <summary>
            /// Non-nullable DateTime: a missing key leaves DateTime.MinValue, and a null throws.
            /// </summary>
            public DateTime avantit_fixedpricecalculatedrollup_date { get; set; }
            public string avantit_projectnumber { get; set; }
            public bool avantit_vattimeentry { get; set; }
            public string _avantit_insurancecompanyid_value { get; set; }
            public float avantit_fixedpricecalculatedrollup { get; set; }
            public DateTime modifiedon { get; set; }
            public string _owninguser_value { get; set; }
            public float avantit_hoursinvoiced { get; set; }
            public bool avantit_fixedprice { get; set; }
            public float avantit_notinvoicedamount { get; set; }
            public float avantit_billablehours { get; set; }
            public string avantit_legalprojectid { get; set; }
            public DateTime avantit_fixedpriceinvoiced_date { get; set; }
            public string _ownerid_value { get; set; }
            public bool avantit_transfererp { get; set; }
            public float avantit_hoursnotinvoiced { get; set; }
            public Nullable<float> avantit_deductibleinvoiced { get; set; }
            public Nullable<float> avantit_expensesinvoiced { get; set; }
            public int avantit_fixedpriceinvoiced_state { get; set; }
            public string avantit_sharepointurl { get; set; }
            public int avantit_nrofclients { get; set; }
            /// <summary>
            /// Nullable here but a plain int in xrmPhonecall, so the same JSON null is accepted in
            /// this class and rejected there.
            /// </summary>
            public Nullable<int> timezoneruleversionnumber { get; set; }
            public int statuscode { get; set; }
            public DateTime createdon { get; set; }
            public int avantit_dateforlastregisteredtimeentry_state { get; set; }
            public bool avantit_internalcase { get; set; }
            public Nullable<float> avantit_amountpaid { get; set; }
            public bool avantit_billabletimeentries { get; set; }
            public float avantit_inviocedamount { get; set; }
            public Nullable<float> avantit_sumopentransactions { get; set; }
            public bool avantit_distribution { get; set; }
            public int versionnumber { get; set; }
            public Nullable<float> avantit_insurancecompanycovers { get; set; }
            public bool avantit_preparedforinvoice { get; set; }
            public string avantit_projectheading { get; set; }
            public int avantit_numberofaddressees { get; set; }
            public bool avantit_prepayment { get; set; }
            public Nullable<float> avantit_prepaymentinvoiced { get; set; }
            public string _modifiedby_value { get; set; }
            public string _createdby_value { get; set; }
            public float avantit_timeentriestotalamount { get; set; }
            public bool avantit_convertedresolved { get; set; }
            public string avantit_lastnameclient { get; set; }
            public DateTime avantit_dateforlastregisteredtimeentry { get; set; }
            public DateTime avantit_dateforlastregisteredtimeentry_date { get; set; }
            public Nullable<float> avantit_prepaymentamount { get; set; }
            public bool avantit_deductibleobtained { get; set; }
            /// <summary>
            /// Nullable, so a case without this date deserializes to null rather than
            /// DateTime.MinValue.
            /// </summary>
            public Nullable<DateTime> avantit_insurancecompanycoversfrom { get; set; }
            public Nullable<bool> avantit_includeattachmentinorder { get; set; }
            public int statecode { get; set; }
            public string _owningbusinessunit_value { get; set; }
            public Nullable<float> avantit_amountnotpaid { get; set; }
            public string avantit_description { get; set; }
            public bool avantit_createnewpriceagreementowner { get; set; }
            public string avantit_uniqueid { get; set; }
            /// <summary>
            /// Object-typed members from here on keep their JSON values as received, typically
            /// null, a primitive or a JToken.
            /// </summary>
            public object avantit_invoicecopyemailaddress2 { get; set; }
            public object avantit_isdistributioncorrect { get; set; }
            public object _avantit_client5relation_value { get; set; }
            public object avantit_convertedtextfield2 { get; set; }
            public object _avantit_internalresponsible2_value { get; set; }
            public object avantit_entityimage_timestamp { get; set; }
            public object avantit_conflictsearchresultmessage { get; set; }
            public object avantit_hourprice { get; set; }
            public object _avantit_agreementlockedfield_value { get; set; }
            public object avantit_sumledgerpaymenttransactions { get; set; }
            public object avantit_conflictsearchstatusid { get; set; }
            public object avantit_meetingstarttime { get; set; }
            public object avantit_disputecaseid { get; set; }
            public object new_nrofparties { get; set; }
            public object avantit_urlmsteamssite { get; set; }
            public object avantit_preparedforinvoicinguntildate { get; set; }
            public object avantit_invoicenote { get; set; }
            public object importsequencenumber { get; set; }
            public object _avantit_counterparty_value { get; set; }
            public object avantit_convertedid { get; set; }
            public object utcconversiontimezonecode { get; set; }
            public object avantit_lastinvoicedate { get; set; }
            public object _avantit_court_value { get; set; }
            public object overriddencreatedon { get; set; }
            public object avantit_onloadfocustab { get; set; }
            public object _avantit_client4_value { get; set; }
            public object avantit_sumdueledgertransactions { get; set; }
            public object _avantit_ownercommissionid_value { get; set; }
            public object avantit_invoicecopyemailaddress1 { get; set; }
            public object _avantit_followupdealinetasktype2id_value { get; set; }
            public object avantit_hourtypevalidationid { get; set; }
            public object _avantit_legalaidstatusid_value { get; set; }
            public object _avantit_client3relationid_value { get; set; }
            public object avantit_clientfundsprojectno { get; set; }
            public object _avantit_casecategory1_value { get; set; }
            public object avantit_orderconfirmationsignedstatusid { get; set; }
            public object avantit_entityimage { get; set; }
            public object _avantit_client5_value { get; set; }
            public object avantit_publicformfeetimeentrytext { get; set; }
            public object avantit_administrationfeeamount { get; set; }
            public object avantit_courtcasenumber { get; set; }
            public object avantit_legalaidremainingamount { get; set; }
            public object _avantit_client2_value { get; set; }
            public object _avantit_counterparty4contactpersonid_value { get; set; }
            public object avantit_conflictsearchdate { get; set; }
            public object avantit_portalcasedescription { get; set; }
            public object avantit_managedocumentpcf { get; set; }
            public object _avantit_counterparty5id_value { get; set; }
            public object avantit_firstprobategatheringdate { get; set; }
            public object avantit_converteddescription { get; set; }
            public object avantit_counterpartrefid { get; set; }
            public object avantit_inquirytype { get; set; }
            /// <summary>
            /// One of the few string members among the object-typed ones here, so it can be read
            /// directly as text; the same holds for the other string-typed lookup ids further down.
            /// </summary>
            public string _avantit_legalareaid_value { get; set; }
            /// <summary>
            /// Nullable DateTime, so a null in the JSON is accepted here.
            /// </summary>
            public Nullable<DateTime> avantit_dateoflastprojectnote { get; set; }
            public object _avantit_internalresponsible3_value { get; set; }
            public object avantit_invoicecopysent { get; set; }
            public object avantit_publiccourtfeetypeid { get; set; }
            public object avantit_isemailrenameprefixtotimestamp { get; set; }
            public object avantit_convertednameinactiveuser { get; set; }
            public object _new_advokat_value { get; set; }
            public object avantit_agreementdiscount { get; set; }
            public object avantit_converteddate { get; set; }
            public object avantit_languageid { get; set; }
            public object _avantit_clientresponsible_value { get; set; }
            public string _avantit_vatcodeid_value { get; set; }
            public object avantit_riskassessmentaml { get; set; }
            public object avantit_followupdeadlinedate { get; set; }
            public object avantit_vatruledistributedinvoiceid { get; set; }
            public object _avantit_internalresponsible4_value { get; set; }
            public object avantit_createarchivenumber { get; set; }
            /// <summary>
            /// Nullable bool: null, true and false are three separate states, and only a JSON null
            /// gives null.
            /// </summary>
            public Nullable<bool> avantit_prepaymentpaid { get; set; }
            public object avantit_attachmentno { get; set; }
            public object avantit_deductibleamount { get; set; }
            public object _avantit_courtlegalinstanceid_value { get; set; }
            public object avantit_erpapiresponselog { get; set; }
            public object _avantit_clientrelationid_value { get; set; }
            public object avantit_insurancecompanyrefnumber { get; set; }
            public object _avantit_addressee1id_value { get; set; }
            public object avantit_consolidateinvoice { get; set; }
            public object _avantit_counterpartycounselid_value { get; set; }
            public object _avantit_counterpartycontactpersonid_value { get; set; }
            public object avantit_paymentremindertype { get; set; }
            public object avantit_casenamefortimesheet { get; set; }
            public object avantit_previouscaseno { get; set; }
            public object _avantit_counterpartycompany_value { get; set; }
            public object _avantit_addressee5id_value { get; set; }
            public object _owningteam_value { get; set; }
            public object _avantit_addressee4id_value { get; set; }
            public object avantit_prepareforinvoicenote { get; set; }
            public object _avantit_client4relationid_value { get; set; }
            public object avantit_clientfundsobtained { get; set; }
            public object avantit_prepaymentpaiddate { get; set; }
            public object avantit_bankruptcyopeningdate { get; set; }
            public object _modifiedonbehalfby_value { get; set; }
            public object avantit_publicformfeecourtmeetingtext { get; set; }
            public object _avantit_lastcreatedtaskowner_value { get; set; }
            public object avantit_verdictby { get; set; }
            public object avantit_sumledgertransactions { get; set; }
            public object avantit_clientfundsprojectname { get; set; }
            /// <summary>
            /// A plain string, so the note text can be read without conversion, unlike the
            /// object-typed members around it.
            /// </summary>
            public string avantit_lastprojectnote { get; set; }
            public object _avantit_casetypeid_value { get; set; }
            public object avantit_prepareforinvoicecode { get; set; }
            public object _avantit_client3_value { get; set; }
            public object _createdonbehalfby_value { get; set; }
            public object avantit_insurancecompanypaidexternallyamount { get; set; }
            public object _avantit_folllowupdeadlinetaskid_value { get; set; }
            public object _avantit_followupdeadlinetasktypeid_value { get; set; }
            public object _avantit_internalresponsible5_value { get; set; }
            public object avantit_isactivateclientfundsproject { get; set; }
            public object _avantit_counterparty2contactpersonid_value { get; set; }
            public object avantit_timesheetspecificationid { get; set; }
            public object _new_advokat2_value { get; set; }
            public object _avantit_casecategory2_value { get; set; }
            public object _avantit_invoicecategoryid_value { get; set; }
            public object avantit_isemailextractattachments { get; set; }
            public object _avantit_currencyid_value { get; set; }
            public object avantit_isarchivedwithphysicaldocuments { get; set; }
            public object avantit_externalprimarykeyclientfundsaccount { get; set; }
            public object avantit_convertedtextfield { get; set; }
            public object avantit_subjecttomoneylaunderinglawid { get; set; }
            public object avantit_timeentrieseditableuntildate { get; set; }
            public object avantit_externalprimarykey { get; set; }
            public object avantit_followupdeadlinedate2 { get; set; }
            public object avantit_sharepointdocuments { get; set; }
            public object avantit_externalprimarykeyclientfundsproject { get; set; }
            public object avantit_externalcasenumber { get; set; }
            public object avantit_lastcreatedtask { get; set; }
            public object _avantit_counterparty4_value { get; set; }
            public object _avantit_checklistid_value { get; set; }
            public object _avantit_addressee3id_value { get; set; }
            public object avantit_convertedcreatedon { get; set; }
            public object _avantit_departmentid_value { get; set; }
            public object _avantit_followupdeadlinetask2id_value { get; set; }
            public object _avantit_client2relationid_value { get; set; }
            public object avantit_suminvoicedexvat { get; set; }
            public object avantit_priceprojectresponsible { get; set; }
            public object avantit_lastcreatedtaskdate { get; set; }
            public object _avantit_counterparty2id_value { get; set; }
            public object _avantit_invoicedeliverymethodid_value { get; set; }
            public object avantit_migratedon { get; set; }
            public object avantit_archivenote { get; set; }
            public object avantit_archivenumber { get; set; }
            public object avantit_amlriscprofileid { get; set; }
            public string _avantit_projectsourceid_value { get; set; }
            public object avantit_convertedendtime { get; set; }
            public object avantit_clientfundsbankaccountno { get; set; }
            public object _avantit_counterparty3contactpersonid_value { get; set; }
            public object avantit_portalmessage { get; set; }
            public object _avantit_caseprogressid_value { get; set; }
            public object avantit_suminvoicedincvat { get; set; }
            public object avantit_convertedon { get; set; }
            public object avantit_entityimage_url { get; set; }
            public object avantit_legalaid { get; set; }
            public object _avantit_invoicereferenceemployeeid_value { get; set; }
            public object avantit_tags { get; set; }
            public object avantit_attachmentnoincrementbyvalue { get; set; }
            public object _avantit_clientfundsprojectid_value { get; set; }
            public object avantit_archivedon { get; set; }
            public object avantit_distributiontoclient { get; set; }
            public object _avantit_relatedlegalprojectid_value { get; set; }
            public object avantit_suggestcaseresponsibleasowneroftimeentrie { get; set; }
            public object _avantit_addressee2id_value { get; set; }
            public object _avantit_counterparty5contactpersonid_value { get; set; }
            public object _avantit_counterparty3id_value { get; set; }
            public object _avantit_paymentfollowupcodeid_value { get; set; }
            public object avantit_clientfundsaccountname { get; set; }
            public object avantit_entityimageid { get; set; }
            public object avantit_publicofficegroup { get; set; }
            public object avantit_meetingduration { get; set; }
            public object avantit_clientfundaccountnumber { get; set; }
            public object _avantit_invoicereceipientcontactid_value { get; set; }
            public object avantit_visualizationpcfcontroller { get; set; }
            public object _avantit_clientfundid_value { get; set; }
            public string _avantit_legalbranchid_value { get; set; }
            public object avantit_activateclientfunds { get; set; }
            public object ait_chatpcfcontrol { get; set; }
        }

        /// <summary>
        /// Wraps a company list for JSON.
        /// </summary>
        public class LimeResponseCompany
        {
            /// <summary>
            /// The attribute maps this array to a JSON key written as "_embedded.limeobjects"; the
            /// array stays null if no such key is present.
            /// </summary>
            [Newtonsoft.Json.JsonProperty("_embedded.limeobjects")]
            public LimeCompany[] Limeobjects { get; set; }
        }

        public partial class LimeCompany
        {
            /// <summary>
            /// Company fields are plain strings with no format checks, so values such as
            /// registrationno, phone and the zip codes pass through as received.
            /// </summary>
            public string phone { get; set; }
            public string visitingcity { get; set; }
            public string www { get; set; }
            public string postaladdress2 { get; set; }
            public string fullvisitingaddress { get; set; }
            public string registrationno { get; set; }
            public string visitingzipcode { get; set; }
            /// <summary>
            /// The only non-string member; a missing key reads as false, so a company without this
            /// flag counts as active.
            /// </summary>
            public bool inactive { get; set; }
            public string postalcity { get; set; }
            public string country { get; set; }
            public string postalzipcode { get; set; }
            public string visitingaddress1 { get; set; }
            public string visitingaddress2 { get; set; }
        }
    }
}
