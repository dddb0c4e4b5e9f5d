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
    public class FunctionalGroup
    {
    }
}
