namespace ZenneLin.TSGCallLog {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://types.v1_3_2.calllog.partner.tsg.telenor.com/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(callLogExtendedEntry))]
    public class callLogEntry {
        
        private int directionField;
        
        private System.DateTime callDateTimeField;
        
        private bool callDateTimeFieldSpecified;
        
        private int durationField;
        
        private bool durationFieldSpecified;
        
        private int callResultField;
        
        private string ownTerminalNumberField;
        
        private string otherPartyPublicNumberField;
        
        private string otherPartyPrivateNumberField;
        
        private string otherPartyNameField;
        
        private string otherPartyCompanyField;
        
        private int otherPartyStatusField;
        
        private bool otherPartyStatusFieldSpecified;
        
        private string distributingVNNumberField;
        
        private string distributingVNNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime callDateTime {
            get {
                return this.callDateTimeField;
            }
            set {
                this.callDateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool callDateTimeSpecified {
            get {
                return this.callDateTimeFieldSpecified;
            }
            set {
                this.callDateTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int duration {
            get {
                return this.durationField;
            }
            set {
                this.durationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool durationSpecified {
            get {
                return this.durationFieldSpecified;
            }
            set {
                this.durationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int callResult {
            get {
                return this.callResultField;
            }
            set {
                this.callResultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ownTerminalNumber {
            get {
                return this.ownTerminalNumberField;
            }
            set {
                this.ownTerminalNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string otherPartyPublicNumber {
            get {
                return this.otherPartyPublicNumberField;
            }
            set {
                this.otherPartyPublicNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string otherPartyPrivateNumber {
            get {
                return this.otherPartyPrivateNumberField;
            }
            set {
                this.otherPartyPrivateNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string otherPartyName {
            get {
                return this.otherPartyNameField;
            }
            set {
                this.otherPartyNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string otherPartyCompany {
            get {
                return this.otherPartyCompanyField;
            }
            set {
                this.otherPartyCompanyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int otherPartyStatus {
            get {
                return this.otherPartyStatusField;
            }
            set {
                this.otherPartyStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool otherPartyStatusSpecified {
            get {
                return this.otherPartyStatusFieldSpecified;
            }
            set {
                this.otherPartyStatusFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string distributingVNNumber {
            get {
                return this.distributingVNNumberField;
            }
            set {
                this.distributingVNNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string distributingVNName {
            get {
                return this.distributingVNNameField;
            }
            set {
                this.distributingVNNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://types.v1_3_2.calllog.partner.tsg.telenor.com/")]
    public class callLogExtendedEntry : callLogEntry {
        
        private int laterContactCallResultField;
        
        private bool laterContactCallResultFieldSpecified;
        
        private string laterContactAgentNumberField;
        
        private string laterContactAgentNameField;
        
        private string laterContactAgentCompanyField;
        
        private int laterContactModeField;
        
        private bool laterContactModeFieldSpecified;
        
        private int laterContactSourceField;
        
        private bool laterContactSourceFieldSpecified;
        
        private System.DateTime laterContactDateTimeField;
        
        private bool laterContactDateTimeFieldSpecified;
        
        private int laterContactDurationField;
        
        private bool laterContactDurationFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int laterContactCallResult {
            get {
                return this.laterContactCallResultField;
            }
            set {
                this.laterContactCallResultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool laterContactCallResultSpecified {
            get {
                return this.laterContactCallResultFieldSpecified;
            }
            set {
                this.laterContactCallResultFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string laterContactAgentNumber {
            get {
                return this.laterContactAgentNumberField;
            }
            set {
                this.laterContactAgentNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string laterContactAgentName {
            get {
                return this.laterContactAgentNameField;
            }
            set {
                this.laterContactAgentNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string laterContactAgentCompany {
            get {
                return this.laterContactAgentCompanyField;
            }
            set {
                this.laterContactAgentCompanyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int laterContactMode {
            get {
                return this.laterContactModeField;
            }
            set {
                this.laterContactModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool laterContactModeSpecified {
            get {
                return this.laterContactModeFieldSpecified;
            }
            set {
                this.laterContactModeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int laterContactSource {
            get {
                return this.laterContactSourceField;
            }
            set {
                this.laterContactSourceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool laterContactSourceSpecified {
            get {
                return this.laterContactSourceFieldSpecified;
            }
            set {
                this.laterContactSourceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime laterContactDateTime {
            get {
                return this.laterContactDateTimeField;
            }
            set {
                this.laterContactDateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool laterContactDateTimeSpecified {
            get {
                return this.laterContactDateTimeFieldSpecified;
            }
            set {
                this.laterContactDateTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int laterContactDuration {
            get {
                return this.laterContactDurationField;
            }
            set {
                this.laterContactDurationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool laterContactDurationSpecified {
            get {
                return this.laterContactDurationFieldSpecified;
            }
            set {
                this.laterContactDurationFieldSpecified = value;
            }
        }
    }
}
