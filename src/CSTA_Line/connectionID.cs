using System;
using System.Xml.Serialization;

using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace ZenneLin.CSTA_Line
{

	[GeneratedCode("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[System.Xml.Serialization.XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
	public class connectionID
	{
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string callID { get; set; }
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string deviceID { get; set; }
	}
}
