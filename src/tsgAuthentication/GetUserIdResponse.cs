using System;
using System.Diagnostics;
using System.CodeDom.Compiler;
using Response = ZenneLin.TSGPartnerPhoneControl_.Response;
using System.Xml.Serialization;

namespace ZenneLin.tsgAuthentication
{
    [GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [Serializable]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace = "urn:v1_3_0.authentication.partner.tsg.telenor.com")]
    public class GetUserIdResponse
    {
        Response responseField;

        long userIdField;

        bool userIdFieldSpecified;

        [XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Response response
        {
            get
            {
                return this.responseField;
            }
            set
            {
                this.responseField = value;
            }
        }

        [XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long userId
        {
            get
            {
                return this.userIdField;
            }
            set
            {
                this.userIdField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool userIdSpecified
        {
            get
            {
                return this.userIdFieldSpecified;
            }
            set
            {
                this.userIdFieldSpecified = value;
            }
        }
    }
}
