using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
using System;
using System.Net;
using System.Web.Services.Protocols;
using System.ComponentModel;
using System.Web.Services;
using System.Reflection;
using System.IO;

namespace SmartCall
{
    /// <remarks/>
    [GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.teliasonera.com/openapi")]
    public class injectDataRequest {
        
        private string itemField;
        
        private ItemChoiceType itemElementNameField;
        
        /// <remarks/>
        [XmlElementAttribute("scriptLine", typeof(string))]
        [XmlElementAttribute("sessionId", typeof(string))]
        [XmlChoiceIdentifierAttribute("ItemElementName")]
        public string Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://1881.no/api/PartnerSearch")]
    [XmlRootAttribute(Namespace="http://1881.no/api/PartnerSearch", IsNullable=false)]
    public class SearchResponse {
        
        private object extensionDataField;
        
        private SearchResponseResultItem[] resultsField;
        
        private int totalNumberOfResultsField;

        /// <remarks/>
        public object ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [XmlArrayItemAttribute("ResultItem", IsNullable=false)]
        public SearchResponseResultItem[] Results {
            get {
                return this.resultsField;
            }
            set {
                this.resultsField = value;
            }
        }
        
        /// <remarks/>
        public int TotalNumberOfResults {
            get {
                return this.totalNumberOfResultsField;
            }
            set {
                this.totalNumberOfResultsField = value;
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://1881.no/api/PartnerSearch")]
    public class SearchResponseResultItem {
        
        private object extensionDataField;
        
        private SearchResponseResultItemAddress_Search[] addressesField;
        
        private object birthDateField;
        
        private string collectionField;
        
        private SearchResponseResultItemCompanyInformation companyInformationField;
        
        private string companyNameField;
        
        private SearchResponseResultItemContactPoint_Search[] contactPointsField;
        
        private string firstNameField;
        
        private string genderField;
        
        private string itemIdField;
        
        private SearchResponseResultItemLineOfBusiness lineOfBusinessField;
        
        private uint organizationNumberField;
        
        private bool organizationNumberFieldSpecified;
        
        private string lastNameField;
        
        private string middleNameField;
        
        private string resultTypeField;

        /// <remarks/>
        public object ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [XmlArrayItemAttribute("Address_Search", IsNullable=false)]
        public SearchResponseResultItemAddress_Search[] Addresses {
            get {
                return this.addressesField;
            }
            set {
                this.addressesField = value;
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute(IsNullable=true)]
        public object BirthDate {
            get {
                return this.birthDateField;
            }
            set {
                this.birthDateField = value;
            }
        }
        
        /// <remarks/>
        public string Collection {
            get {
                return this.collectionField;
            }
            set {
                this.collectionField = value;
            }
        }
        
        /// <remarks/>
        public SearchResponseResultItemCompanyInformation CompanyInformation {
            get {
                return this.companyInformationField;
            }
            set {
                this.companyInformationField = value;
            }
        }
        
        /// <remarks/>
        public string CompanyName {
            get {
                return this.companyNameField;
            }
            set {
                this.companyNameField = value;
            }
        }
        
        /// <remarks/>
        [XmlArrayItemAttribute("ContactPoint_Search", IsNullable=false)]
        public SearchResponseResultItemContactPoint_Search[] ContactPoints {
            get {
                return this.contactPointsField;
            }
            set {
                this.contactPointsField = value;
            }
        }
        
        /// <remarks/>
        public string FirstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }
        
        /// <remarks/>
        public string Gender {
            get {
                return this.genderField;
            }
            set {
                this.genderField = value;
            }
        }
        
        /// <remarks/>
        public string ItemId {
            get {
                return this.itemIdField;
            }
            set {
                this.itemIdField = value;
            }
        }
        
        /// <remarks/>
        public SearchResponseResultItemLineOfBusiness LineOfBusiness {
            get {
                return this.lineOfBusinessField;
            }
            set {
                this.lineOfBusinessField = value;
            }
        }
        
        /// <remarks/>
        public uint OrganizationNumber {
            get {
                return this.organizationNumberField;
            }
            set {
                this.organizationNumberField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool OrganizationNumberSpecified {
            get {
                return this.organizationNumberFieldSpecified;
            }
            set {
                this.organizationNumberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string LastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
            }
        }
        
        /// <remarks/>
        public string MiddleName {
            get {
                return this.middleNameField;
            }
            set {
                this.middleNameField = value;
            }
        }
        
        /// <remarks/>
        public string ResultType {
            get {
                return this.resultTypeField;
            }
            set {
                this.resultTypeField = value;
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://1881.no/api/PartnerSearch")]
    public class SearchResponseResultItemAddress_Search {
        
        private object extensionDataField;
        
        private string addressTypeField;
        
        private string cityField;
        
        private string countryField;
        
        private string formattedAddressField;
        
        private string houseLetterField;
        
        private string postBoxField;
        
        private bool postBoxFieldSpecified;
        
        private object postOfficeField;
        
        private string houseNumberField;
        
        private bool houseNumberFieldSpecified;
        
        private ushort municipalityCodeField;
        
        private bool municipalityCodeFieldSpecified;
        
        private string streetField;
        
        private int streetIdField;
        
        private bool streetIdFieldSpecified;
        
        private string zipField;

        /// <remarks/>
        public object ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        public string AddressType {
            get {
                return this.addressTypeField;
            }
            set {
                this.addressTypeField = value;
            }
        }
        
        /// <remarks/>
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        /// <remarks/>
        public string Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        /// <remarks/>
        public string FormattedAddress {
            get {
                return this.formattedAddressField;
            }
            set {
                this.formattedAddressField = value;
            }
        }
        
        /// <remarks/>
        public string HouseLetter {
            get {
                return this.houseLetterField;
            }
            set {
                this.houseLetterField = value;
            }
        }
        
        /// <remarks/>
        public string PostBox {
            get {
                return this.postBoxField;
            }
            set {
                this.postBoxField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool PostBoxSpecified {
            get {
                return this.postBoxFieldSpecified;
            }
            set {
                this.postBoxFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public object PostOffice {
            get {
                return this.postOfficeField;
            }
            set {
                this.postOfficeField = value;
            }
        }
        
        /// <remarks/>
        public string HouseNumber {
            get {
                return this.houseNumberField;
            }
            set {
                this.houseNumberField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool HouseNumberSpecified {
            get {
                return this.houseNumberFieldSpecified;
            }
            set {
                this.houseNumberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ushort MunicipalityCode {
            get {
                return this.municipalityCodeField;
            }
            set {
                this.municipalityCodeField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool MunicipalityCodeSpecified {
            get {
                return this.municipalityCodeFieldSpecified;
            }
            set {
                this.municipalityCodeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string Street {
            get {
                return this.streetField;
            }
            set {
                this.streetField = value;
            }
        }
        
        /// <remarks/>
        public int StreetId {
            get {
                return this.streetIdField;
            }
            set {
                this.streetIdField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool StreetIdSpecified {
            get {
                return this.streetIdFieldSpecified;
            }
            set {
                this.streetIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string Zip {
            get {
                return this.zipField;
            }
            set {
                this.zipField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://1881.no/api/PartnerSearch")]
    public class SearchResponseResultItemCompanyInformation {
        
        private object extensionDataField;
        
        private string companyTypeField;
        
        private string establishedDateField;
        
        private string foundedDateField;
        
        private string numberOfEmployeesField;

        /// <remarks/>
        public object ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        public string CompanyType {
            get {
                return this.companyTypeField;
            }
            set {
                this.companyTypeField = value;
            }
        }
        
        /// <remarks/>
        public string EstablishedDate {
            get {
                return this.establishedDateField;
            }
            set {
                this.establishedDateField = value;
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute(IsNullable=true)]
        public string FoundedDate {
            get {
                return this.foundedDateField;
            }
            set {
                this.foundedDateField = value;
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute(IsNullable=true)]
        public string NumberOfEmployees {
            get {
                return this.numberOfEmployeesField;
            }
            set {
                this.numberOfEmployeesField = value;
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://1881.no/api/PartnerSearch")]
    public class SearchResponseResultItemContactPoint_Search {
        
        private object extensionDataField;
        
        private string addressField;
        
        private string contactPointTypeField;
        
        private bool isMainField;

        /// <remarks/>
        public object ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        public string Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        /// <remarks/>
        public string ContactPointType {
            get {
                return this.contactPointTypeField;
            }
            set {
                this.contactPointTypeField = value;
            }
        }
        
        /// <remarks/>
        public bool IsMain {
            get {
                return this.isMainField;
            }
            set {
                this.isMainField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://1881.no/api/PartnerSearch")]
    public class SearchResponseResultItemLineOfBusiness {
        
        private string stringField;
        
        /// <remarks/>
        public string @string {
            get {
                return this.stringField;
            }
            set {
                this.stringField = value;
            }
        }
    }

    public class logging
    {
        public logging()
        { }

        public static void write_log(string application, string message, EventLogEntryType type)
        {
            string type2 = "";

            switch (type)
            {
                case EventLogEntryType.Error:
                    type2 = "Error";
                    break;
                case EventLogEntryType.FailureAudit:
                    type2 = "FailureAudit";
                    break;
                case EventLogEntryType.Information:
                    type2 = "Information";
                    break;
                case EventLogEntryType.SuccessAudit:
                    type2 = "SuccessAudit";
                    break;
                case EventLogEntryType.Warning:
                    type2 = "Warning";
                    break;
            }
        }

        public static void write_log2(string application, string message, EventLogEntryType type)
        {
            string type2 = "";
            switch (type)
            {
                case EventLogEntryType.Error:
                    type2 = "Error";
                    break;
                case EventLogEntryType.FailureAudit:
                    type2 = "FailureAudit";
                    break;
                case EventLogEntryType.Information:
                    type2 = "Information";
                    break;
                case EventLogEntryType.SuccessAudit:
                    type2 = "SuccessAudit";
                    break;
                case EventLogEntryType.Warning:
                    type2 = "Warning";
                    break;
            }

            var log_file = Assembly.GetCallingAssembly().GetName().Name.ToString();
            StreamWriter w = File.AppendText(log_file + "2" + ".log");

            w.WriteLine("{0}\t{1}\t{2}\t{3}", DateTime.Now, type2, application, message);
            w.Close();
        }
    }


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="OpenAPIInjectData", Namespace="http://www.teliasonera.com/openapi")]
    public class OpenAPIInjectData : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback injectDataOperationCompleted;
        
        /// <remarks/>
        public OpenAPIInjectData () {
            this.Url = "http://localhost/serviceName";
        }

        /// <remarks/>
        public event injectDataCompletedEventHandler injectDataCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("injectData", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("injectDataResponse", Namespace="http://www.teliasonera.com/openapi")]
        public injectDataResponse injectData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.teliasonera.com/openapi")] injectDataRequest injectDataRequest) {
            object[] results = this.Invoke("injectData", new object[] {
                        injectDataRequest});
            return ((injectDataResponse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegininjectData(injectDataRequest injectDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("injectData", new object[] {
                        injectDataRequest}, callback, asyncState);
        }
        
        /// <remarks/>
        public injectDataResponse EndinjectData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((injectDataResponse)(results[0]));
        }
        
        /// <remarks/>
        public void injectDataAsync(injectDataRequest injectDataRequest) {
            this.injectDataAsync(injectDataRequest, null);
        }
        
        /// <remarks/>
        public void injectDataAsync(injectDataRequest injectDataRequest, object userState) {
            if ((this.injectDataOperationCompleted == null)) {
                this.injectDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OninjectDataOperationCompleted);
            }
            this.InvokeAsync("injectData", new object[] {
                        injectDataRequest}, this.injectDataOperationCompleted, userState);
        }
        
        private void OninjectDataOperationCompleted(object arg) {
            if ((this.injectDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.injectDataCompleted(this, new injectDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.teliasonera.com/openapi")]
    public class injectDataResponse {
        
        private string responseField;
        
        /// <remarks/>
        public string response {
            get {
                return this.responseField;
            }
            set {
                this.responseField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="OpenAPI", Namespace="http://www.teliasonera.com/openapi")]
    public class OpenAPI : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback makeCallOperationCompleted;
        
        private System.Threading.SendOrPostCallback createSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback endSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback getEventsOperationCompleted;
        
        private System.Threading.SendOrPostCallback initiateMonitoringOperationCompleted;
        
        public string apiuserid;
        /// <remarks/>
        public OpenAPI()
        {
            this.Url = "https://live.ncapi.no/b";
        }

        protected override WebRequest GetWebRequest(Uri uri)
        {
            HttpWebRequest request = (HttpWebRequest)base.GetWebRequest(uri);
            request.KeepAlive = false; //The server could be one d that does not implement "persistent connections." like 1881
            request.PreAuthenticate = true;
            request.Method = "POST";
            request.ProtocolVersion = HttpVersion.Version10;
            var bytes = new System.Text.UTF8Encoding().GetBytes(this.apiuserid);
            request.Headers["Authorization"] = "Basic " +
                                               Convert.ToBase64String(bytes);
            return request;
        }

        /// <remarks/>
        public event makeCallCompletedEventHandler makeCallCompleted;
        
        /// <remarks/>
        public event createSessionCompletedEventHandler createSessionCompleted;
        
        /// <remarks/>
        public event endSessionCompletedEventHandler endSessionCompleted;
        
        /// <remarks/>
        public event getEventsCompletedEventHandler getEventsCompleted;
        
        /// <remarks/>
        public event initiateMonitoringCompletedEventHandler initiateMonitoringCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("makeCall", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("makeCallResponse", Namespace="http://www.teliasonera.com/openapi")]
        public makeCallResponse makeCall([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.teliasonera.com/openapi")] makeCallRequest makeCallRequest) {
            object[] results = this.Invoke("makeCall", new object[] {
                        makeCallRequest});
            return ((makeCallResponse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginmakeCall(makeCallRequest makeCallRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("makeCall", new object[] {
                        makeCallRequest}, callback, asyncState);
        }
        
        /// <remarks/>
        public makeCallResponse EndmakeCall(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((makeCallResponse)(results[0]));
        }
        
        /// <remarks/>
        public void makeCallAsync(makeCallRequest makeCallRequest) {
            this.makeCallAsync(makeCallRequest, null);
        }
        
        /// <remarks/>
        public void makeCallAsync(makeCallRequest makeCallRequest, object userState) {
            if ((this.makeCallOperationCompleted == null)) {
                this.makeCallOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmakeCallOperationCompleted);
            }
            this.InvokeAsync("makeCall", new object[] {
                        makeCallRequest}, this.makeCallOperationCompleted, userState);
        }
        
        private void OnmakeCallOperationCompleted(object arg) {
            if ((this.makeCallCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.makeCallCompleted(this, new makeCallCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("createSession", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("createSessionResponse", Namespace="http://www.teliasonera.com/openapi")]
        public createSessionResponse createSession([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.teliasonera.com/openapi")] createSessionRequest createSessionRequest) {
            object[] results = this.Invoke("createSession", new object[] {
                        createSessionRequest});
            return ((createSessionResponse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegincreateSession(createSessionRequest createSessionRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("createSession", new object[] {
                        createSessionRequest}, callback, asyncState);
        }
        
        /// <remarks/>
        public createSessionResponse EndcreateSession(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((createSessionResponse)(results[0]));
        }
        
        /// <remarks/>
        public void createSessionAsync(createSessionRequest createSessionRequest) {
            this.createSessionAsync(createSessionRequest, null);
        }
        
        /// <remarks/>
        public void createSessionAsync(createSessionRequest createSessionRequest, object userState) {
            if ((this.createSessionOperationCompleted == null)) {
                this.createSessionOperationCompleted = new System.Threading.SendOrPostCallback(this.OncreateSessionOperationCompleted);
            }
            this.InvokeAsync("createSession", new object[] {
                        createSessionRequest}, this.createSessionOperationCompleted, userState);
        }
        
        private void OncreateSessionOperationCompleted(object arg) {
            if ((this.createSessionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.createSessionCompleted(this, new createSessionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("endSession", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("endSessionResponse", Namespace="http://www.teliasonera.com/openapi")]
        public endSessionResponse endSession([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.teliasonera.com/openapi")] endSessionRequest endSessionRequest) {
            object[] results = this.Invoke("endSession", new object[] {
                        endSessionRequest});
            return ((endSessionResponse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginendSession(endSessionRequest endSessionRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("endSession", new object[] {
                        endSessionRequest}, callback, asyncState);
        }
        
        /// <remarks/>
        public endSessionResponse EndendSession(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((endSessionResponse)(results[0]));
        }
        
        /// <remarks/>
        public void endSessionAsync(endSessionRequest endSessionRequest) {
            this.endSessionAsync(endSessionRequest, null);
        }
        
        /// <remarks/>
        public void endSessionAsync(endSessionRequest endSessionRequest, object userState) {
            if ((this.endSessionOperationCompleted == null)) {
                this.endSessionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnendSessionOperationCompleted);
            }
            this.InvokeAsync("endSession", new object[] {
                        endSessionRequest}, this.endSessionOperationCompleted, userState);
        }
        
        private void OnendSessionOperationCompleted(object arg) {
            if ((this.endSessionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.endSessionCompleted(this, new endSessionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("getEvents", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("getEventsResponse", Namespace="http://www.teliasonera.com/openapi")]
        public getEventsResponse getEvents([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.teliasonera.com/openapi")] getEventsRequest getEventsRequest) {
            object[] results = this.Invoke("getEvents", new object[] {
                        getEventsRequest});
            return ((getEventsResponse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetEvents(getEventsRequest getEventsRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getEvents", new object[] {
                        getEventsRequest}, callback, asyncState);
        }
        
        /// <remarks/>
        public getEventsResponse EndgetEvents(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((getEventsResponse)(results[0]));
        }
        
        /// <remarks/>
        public void getEventsAsync(getEventsRequest getEventsRequest) {
            this.getEventsAsync(getEventsRequest, null);
        }
        
        /// <remarks/>
        public void getEventsAsync(getEventsRequest getEventsRequest, object userState) {
            if ((this.getEventsOperationCompleted == null)) {
                this.getEventsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetEventsOperationCompleted);
            }
            this.InvokeAsync("getEvents", new object[] {
                        getEventsRequest}, this.getEventsOperationCompleted, userState);
        }
        
        private void OngetEventsOperationCompleted(object arg) {
            if ((this.getEventsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getEventsCompleted(this, new getEventsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("initiateMonitoring", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("initiateMonitoringResponse", Namespace="http://www.teliasonera.com/openapi")]
        public initiateMonitoringResponse initiateMonitoring([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.teliasonera.com/openapi")] initiateMonitoringRequest initiateMonitoringRequest) {
            object[] results = this.Invoke("initiateMonitoring", new object[] {
                        initiateMonitoringRequest});
            return ((initiateMonitoringResponse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegininitiateMonitoring(initiateMonitoringRequest initiateMonitoringRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("initiateMonitoring", new object[] {
                        initiateMonitoringRequest}, callback, asyncState);
        }
        
        /// <remarks/>
        public initiateMonitoringResponse EndinitiateMonitoring(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((initiateMonitoringResponse)(results[0]));
        }
        
        /// <remarks/>
        public void initiateMonitoringAsync(initiateMonitoringRequest initiateMonitoringRequest) {
            this.initiateMonitoringAsync(initiateMonitoringRequest, null);
        }
        
        /// <remarks/>
        public void initiateMonitoringAsync(initiateMonitoringRequest initiateMonitoringRequest, object userState) {
            if ((this.initiateMonitoringOperationCompleted == null)) {
                this.initiateMonitoringOperationCompleted = new System.Threading.SendOrPostCallback(this.OninitiateMonitoringOperationCompleted);
            }
            this.InvokeAsync("initiateMonitoring", new object[] {
                        initiateMonitoringRequest}, this.initiateMonitoringOperationCompleted, userState);
        }
        
        private void OninitiateMonitoringOperationCompleted(object arg) {
            if ((this.initiateMonitoringCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.initiateMonitoringCompleted(this, new initiateMonitoringCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teliasonera.com/openapi")]
    public class EventSubscription {
        
        private int customerIDField;
        
        private bool customerIDFieldSpecified;
        
        private EventType[] eventsField;
        
        /// <remarks/>
        public int customerID {
            get {
                return this.customerIDField;
            }
            set {
                this.customerIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool customerIDSpecified {
            get {
                return this.customerIDFieldSpecified;
            }
            set {
                this.customerIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("events")]
        public EventType[] events {
            get {
                return this.eventsField;
            }
            set {
                this.eventsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.teliasonera.com/openapi")]
    public class makeCallRequest {
        
        private string callerMsisdnField;
        
        private string destinationMsisdnField;
        
        private string sessionIdField;
        
        /// <remarks/>
        public string callerMsisdn {
            get {
                return this.callerMsisdnField;
            }
            set {
                this.callerMsisdnField = value;
            }
        }
        
        /// <remarks/>
        public string destinationMsisdn {
            get {
                return this.destinationMsisdnField;
            }
            set {
                this.destinationMsisdnField = value;
            }
        }
        
        /// <remarks/>
        public string sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.teliasonera.com/openapi")]
    public class makeCallResponse {
        
        private string contextualIdField;
        
        /// <remarks/>
        public string contextualId {
            get {
                return this.contextualIdField;
            }
            set {
                this.contextualIdField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.teliasonera.com/openapi")]
    public class createSessionRequest {
        
        private string userIDField;
        
        private string systemIDField;
        
        /// <remarks/>
        public string userID {
            get {
                return this.userIDField;
            }
            set {
                this.userIDField = value;
            }
        }
        
        /// <remarks/>
        public string systemID {
            get {
                return this.systemIDField;
            }
            set {
                this.systemIDField = value;
            }
        }
    }
}
