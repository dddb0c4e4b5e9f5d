namespace ZenneLin.TSGCallLog {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://types.v1_3_1.common.partner.tsg.telenor.com/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(getCallLogResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(getCallLogExtendedResponse))]
    public class response {
        
        private int codeField;
        
        private string messageField;
        
        private string exceptionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string exception {
            get {
                return this.exceptionField;
            }
            set {
                this.exceptionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://types.v1_3_2.calllog.partner.tsg.telenor.com/")]
    public class getCallLogResponse : response {
        
        private int totalRowCountField;
        
        private bool totalRowCountFieldSpecified;
        
        private callLogEntry[] callLogEntriesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int totalRowCount {
            get {
                return this.totalRowCountField;
            }
            set {
                this.totalRowCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalRowCountSpecified {
            get {
                return this.totalRowCountFieldSpecified;
            }
            set {
                this.totalRowCountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("callLogEntries", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public callLogEntry[] callLogEntries {
            get {
                return this.callLogEntriesField;
            }
            set {
                this.callLogEntriesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://types.v1_3_2.calllog.partner.tsg.telenor.com/")]
    public class getCallLogExtendedResponse : response {
        
        private int totalRowCountField;
        
        private bool totalRowCountFieldSpecified;
        
        private callLogExtendedEntry[] callLogEntriesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int totalRowCount {
            get {
                return this.totalRowCountField;
            }
            set {
                this.totalRowCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalRowCountSpecified {
            get {
                return this.totalRowCountFieldSpecified;
            }
            set {
                this.totalRowCountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("callLogEntries", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public callLogExtendedEntry[] callLogEntries {
            get {
                return this.callLogEntriesField;
            }
            set {
                this.callLogEntriesField = value;
            }
        }
    }
}
