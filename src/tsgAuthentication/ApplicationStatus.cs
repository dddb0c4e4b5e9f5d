using System;
using System.Diagnostics;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace ZenneLin.tsgAuthentication
{
    [GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace = "urn:v1_3_0.authentication.partner.tsg.telenor.com")]
    public class ApplicationStatus
    {
        string idField;

        string appNameField;

        string manufacturerField;

        bool allowSecretNumbersField;

        bool blockedField;

        bool twoWayAuthenticationEnabledField;

        FunctionalGroup[] functionalGroupsField;

        [XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        [XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string appName
        {
            get
            {
                return this.appNameField;
            }
            set
            {
                this.appNameField = value;
            }
        }

        [XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string manufacturer
        {
            get
            {
                return this.manufacturerField;
            }
            set
            {
                this.manufacturerField = value;
            }
        }

        [XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool allowSecretNumbers
        {
            get
            {
                return this.allowSecretNumbersField;
            }
            set
            {
                this.allowSecretNumbersField = value;
            }
        }

        [XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool blocked
        {
            get
            {
                return this.blockedField;
            }
            set
            {
                this.blockedField = value;
            }
        }

        [XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool twoWayAuthenticationEnabled
        {
            get
            {
                return this.twoWayAuthenticationEnabledField;
            }
            set
            {
                this.twoWayAuthenticationEnabledField = value;
            }
        }

        [XmlElementAttribute("functionalGroups", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FunctionalGroup[] functionalGroups
        {
            get
            {
                return this.functionalGroupsField;
            }
            set
            {
                this.functionalGroupsField = value;
            }
        }
    }
}
