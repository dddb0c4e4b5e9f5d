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
    public class GetSupervisorAccessResponse
    {
        Response responseField;

        SupervisorAccess accessField;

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
        public SupervisorAccess access
        {
            get
            {
                return this.accessField;
            }
            set
            {
                this.accessField = value;
            }
        }
    }
}
