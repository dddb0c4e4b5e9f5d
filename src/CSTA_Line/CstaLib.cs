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
	public class deflectCall
	{
		private connectionID callToBeDivertedField;
		private string newDestinationField;
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public connectionID callToBeDiverted
		{
			get
			{
				return this.callToBeDivertedField;
			}
			set
			{
				this.callToBeDivertedField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string newDestination
		{
			get
			{
				return this.newDestinationField;
			}
			set
			{
				this.newDestinationField = value;
			}
		}
	}

	[GeneratedCode("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[System.Xml.Serialization.XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
	public class acceptCallResponse
	{
	}

	[GeneratedCode("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[System.Xml.Serialization.XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
	public class acceptCall
	{
		private connectionID callToBeAcceptedField;
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public connectionID callToBeAccepted
		{
			get
			{
				return this.callToBeAcceptedField;
			}
			set
			{
				this.callToBeAcceptedField = value;
			}
		}
	}

	[GeneratedCode("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[System.Xml.Serialization.XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
	public class clearConnectionResponse
	{
	}

	[GeneratedCode("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[System.Xml.Serialization.XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
	public class clearConnection
	{
		private connectionID connectionToBeClearedField;
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public connectionID connectionToBeCleared
		{
			get
			{
				return this.connectionToBeClearedField;
			}
			set
			{
				this.connectionToBeClearedField = value;
			}
		}
	}

	[GeneratedCode("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[System.Xml.Serialization.XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
	public class makeCallResponse
	{
		private connectionID callingDeviceField;

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public connectionID callingDevice
		{
			get
			{
				return this.callingDeviceField;
			}
			set
			{
				this.callingDeviceField = value;
			}
		}
	}

	[GeneratedCode("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[System.Xml.Serialization.XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
	public class makeCall
	{
		private string callingDeviceField;
		private string calledDirectoryNumberField;

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string callingDevice
		{
			get
			{
				return this.callingDeviceField;
			}
			set
			{
				this.callingDeviceField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string calledDirectoryNumber
		{
			get
			{
				return this.calledDirectoryNumberField;
			}
			set
			{
				this.calledDirectoryNumberField = value;
			}
		}
	}

	[GeneratedCode("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[System.Xml.Serialization.XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
	public class serviceInitiatedEvent
	{
		private string monitorCrossRefIDField;
		private connectionID initiatedConnectionField;
		private serviceInitiatedEventInitiatingDevice initiatingDeviceField;
		private string localConnectionInfoField;
		private string causeField;

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string monitorCrossRefID
		{
			get
			{
				return this.monitorCrossRefIDField;
			}
			set
			{
				this.monitorCrossRefIDField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public connectionID initiatedConnection
		{
			get
			{
				return this.initiatedConnectionField;
			}
			set
			{
				this.initiatedConnectionField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
		public serviceInitiatedEventInitiatingDevice initiatingDevice
		{
			get
			{
				return this.initiatingDeviceField;
			}
			set
			{
				this.initiatingDeviceField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string localConnectionInfo
		{
			get
			{
				return this.localConnectionInfoField;
			}
			set
			{
				this.localConnectionInfoField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string cause
		{
			get
			{
				return this.causeField;
			}
			set
			{
				this.causeField = value;
			}
		}
	}

	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
	[GeneratedCode("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	public class serviceInitiatedEventInitiatingDevice
	{
		private string deviceIdentifierField;
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string deviceIdentifier
		{
			get
			{
				return this.deviceIdentifierField;
			}
			set
			{
				this.deviceIdentifierField = value;
			}
		}
	}

	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
	[GeneratedCode("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	public class connectionListIt
	{
		private connectionID newConnectionField;
		private connectionID oldConnectionField;
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public connectionID newConnection
		{
			get
			{
				return this.newConnectionField;
			}
			set
			{
				this.newConnectionField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public connectionID oldConnection
		{
			get
			{
				return this.oldConnectionField;
			}
			set
			{
				this.oldConnectionField = value;
			}
		}
	}

	[GeneratedCode("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[System.Xml.Serialization.XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
	public class transferredEvent
	{
		private string monitorCrossRefIDField;
		private connectionID primaryOldCallField;
		private connectionID secondaryOldCallField;
		private transferredEventTransferringDevice transferringDeviceField;
		private transferredEventTransferredToDevice transferredToDeviceField;
		private connectionListIt[] transferredConnectionsField;
		private string localConnectionInfoField;
		private string causeField;

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string monitorCrossRefID
		{
			get
			{
				return this.monitorCrossRefIDField;
			}
			set
			{
				this.monitorCrossRefIDField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public connectionID primaryOldCall
		{
			get
			{
				return this.primaryOldCallField;
			}
			set
			{
				this.primaryOldCallField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public connectionID secondaryOldCall
		{
			get
			{
				return this.secondaryOldCallField;
			}
			set
			{
				this.secondaryOldCallField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
		public transferredEventTransferringDevice transferringDevice
		{
			get
			{
				return this.transferringDeviceField;
			}
			set
			{
				this.transferringDeviceField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
		public transferredEventTransferredToDevice transferredToDevice
		{
			get
			{
				return this.transferredToDeviceField;
			}
			set
			{
				this.transferredToDeviceField = value;
			}
		}

		[System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
		[System.Xml.Serialization.XmlArrayItemAttribute("connectionListItem", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
		public connectionListIt[] transferredConnections
		{
			get
			{
				return this.transferredConnectionsField;
			}
			set
			{
				this.transferredConnectionsField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string localConnectionInfo
		{
			get
			{
				return this.localConnectionInfoField;
			}
			set
			{
				this.localConnectionInfoField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string cause
		{
			get
			{
				return this.causeField;
			}
			set
			{
				this.causeField = value;
			}
		}
	}

	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
	[GeneratedCode("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	public class transferredEventTransferringDevice
	{
		private string deviceIdentifierField;
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string deviceIdentifier
		{
			get
			{
				return this.deviceIdentifierField;
			}
			set
			{
				this.deviceIdentifierField = value;
			}
		}
	}

	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
	[GeneratedCode("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	public class transferredEventTransferredToDevice
	{
		private string deviceIdentifierField;
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string deviceIdentifier
		{
			get
			{
				return this.deviceIdentifierField;
			}
			set
			{
				this.deviceIdentifierField = value;
			}
		}
	}

	[GeneratedCode("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[System.Xml.Serialization.XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
	public class connectionClearedEvent
	{
		private string monitorCrossRefIDField;
		private connectionID droppedConnectionField;
		private connectionClearedEventReleasingDevice releasingDeviceField;
		private string localConnectionInfoField;
		private string causeField;

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string monitorCrossRefID
		{
			get
			{
				return this.monitorCrossRefIDField;
			}
			set
			{
				this.monitorCrossRefIDField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public connectionID droppedConnection
		{
			get
			{
				return this.droppedConnectionField;
			}
			set
			{
				this.droppedConnectionField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
		public connectionClearedEventReleasingDevice releasingDevice
		{
			get
			{
				return this.releasingDeviceField;
			}
			set
			{
				this.releasingDeviceField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string localConnectionInfo
		{
			get
			{
				return this.localConnectionInfoField;
			}
			set
			{
				this.localConnectionInfoField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string cause
		{
			get
			{
				return this.causeField;
			}
			set
			{
				this.causeField = value;
			}
		}
	}

	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
	[GeneratedCode("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	public class connectionClearedEventReleasingDevice
	{
		private string deviceIdentifierField;
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string deviceIdentifier
		{
			get
			{
				return this.deviceIdentifierField;
			}
			set
			{
				this.deviceIdentifierField = value;
			}
		}
	}

	[GeneratedCode("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[System.Xml.Serialization.XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
	public class establishedEvent
	{
		private string monitorCrossRefIDField;
		private connectionID establishedConnectionField;
		private establishedEventAnsweringDevice answeringDeviceField;
		private establishedEventCallingDevice callingDeviceField;
		private establishedEventCalledDevice calledDeviceField;
		private establishedEventLastRedirectionDevice lastRedirectionDeviceField;
		private string localConnectionInfoField;
		private string causeField;
		private establishedEventExtensions extensionsField;

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string monitorCrossRefID
		{
			get
			{
				return this.monitorCrossRefIDField;
			}
			set
			{
				this.monitorCrossRefIDField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public connectionID establishedConnection
		{
			get
			{
				return this.establishedConnectionField;
			}
			set
			{
				this.establishedConnectionField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
		public establishedEventAnsweringDevice answeringDevice
		{
			get
			{
				return this.answeringDeviceField;
			}
			set
			{
				this.answeringDeviceField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
		public establishedEventCallingDevice callingDevice
		{
			get
			{
				return this.callingDeviceField;
			}
			set
			{
				this.callingDeviceField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
		public establishedEventCalledDevice calledDevice
		{
			get
			{
				return this.calledDeviceField;
			}
			set
			{
				this.calledDeviceField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
		public establishedEventLastRedirectionDevice lastRedirectionDevice
		{
			get
			{
				return this.lastRedirectionDeviceField;
			}
			set
			{
				this.lastRedirectionDeviceField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string localConnectionInfo
		{
			get
			{
				return this.localConnectionInfoField;
			}
			set
			{
				this.localConnectionInfoField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string cause
		{
			get
			{
				return this.causeField;
			}
			set
			{
				this.causeField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
		public establishedEventExtensions extensions
		{
			get
			{
				return this.extensionsField;
			}
			set
			{
				this.extensionsField = value;
			}
		}
	}

	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
	[GeneratedCode("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	public class establishedEventAnsweringDevice
	{
		private string deviceIdentifierField;
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string deviceIdentifier
		{
			get
			{
				return this.deviceIdentifierField;
			}
			set
			{
				this.deviceIdentifierField = value;
			}
		}
	}

	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
	[GeneratedCode("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	public class establishedEventCallingDevice
	{
		private string deviceIdentifierField;
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string deviceIdentifier
		{
			get
			{
				return this.deviceIdentifierField;
			}
			set
			{
				this.deviceIdentifierField = value;
			}
		}
	}

	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
	[GeneratedCode("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	public class establishedEventCalledDevice
	{
		private string deviceIdentifierField;
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string deviceIdentifier
		{
			get
			{
				return this.deviceIdentifierField;
			}
			set
			{
				this.deviceIdentifierField = value;
			}
		}
	}

	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
	[GeneratedCode("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	public class establishedEventLastRedirectionDevice
	{
		private string deviceIdentifierField;
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string deviceIdentifier
		{
			get
			{
				return this.deviceIdentifierField;
			}
			set
			{
				this.deviceIdentifierField = value;
			}
		}
	}

	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
	[GeneratedCode("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	public class establishedEventExtensions
	{
		private establishedEventExtensionsPrivateData privateDataField;
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
		public establishedEventExtensionsPrivateData privateData
		{
			get
			{
				return this.privateDataField;
			}
			set
			{
				this.privateDataField = value;
			}
		}
	}

	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
	[GeneratedCode("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	public class establishedEventExtensionsPrivateData
	{
		private establishedEventExtensionsPrivateDataPrivate privateField;
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
		public establishedEventExtensionsPrivateDataPrivate @private
		{
			get
			{
				return this.privateField;
			}
			set
			{
				this.privateField = value;
			}
		}
	}

	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
	[GeneratedCode("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	public class establishedEventExtensionsPrivateDataPrivate
	{
		private establishedEventExtensionsPrivateDataPrivateOriginatingDevice originatingDeviceField;
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
		public establishedEventExtensionsPrivateDataPrivateOriginatingDevice originatingDevice
		{
			get
			{
				return this.originatingDeviceField;
			}
			set
			{
				this.originatingDeviceField = value;
			}
		}
	}

	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
	[GeneratedCode("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	public class establishedEventExtensionsPrivateDataPrivateOriginatingDevice
	{
		private string deviceIdentifierField;
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string deviceIdentifier
		{
			get
			{
				return this.deviceIdentifierField;
			}
			set
			{
				this.deviceIdentifierField = value;
			}
		}
	}

	[GeneratedCode("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[System.Xml.Serialization.XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
	public class outOfServiceEvent
	{
		private string monitorCrossRefIDField;
		private string deviceField;
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string monitorCrossRefID
		{
			get
			{
				return this.monitorCrossRefIDField;
			}
			set
			{
				this.monitorCrossRefIDField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string device
		{
			get
			{
				return this.deviceField;
			}
			set
			{
				this.deviceField = value;
			}
		}
	}

	[GeneratedCode("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[System.Xml.Serialization.XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
	public class backInServiceEvent
	{
		private string monitorCrossRefIDField;
		private string deviceField;
		private backInServiceEventExtensions extensionsField;
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string monitorCrossRefID
		{
			get
			{
				return this.monitorCrossRefIDField;
			}
			set
			{
				this.monitorCrossRefIDField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string device
		{
			get
			{
				return this.deviceField;
			}
			set
			{
				this.deviceField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
		public backInServiceEventExtensions extensions
		{
			get
			{
				return this.extensionsField;
			}
			set
			{
				this.extensionsField = value;
			}
		}
	}

	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
	[GeneratedCode("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	public class backInServiceEventExtensions
	{
		private backInServiceEventExtensionsPrivateData privateDataField;
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
		public backInServiceEventExtensionsPrivateData privateData
		{
			get
			{
				return this.privateDataField;
			}
			set
			{
				this.privateDataField = value;
			}
		}
	}

	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
	[GeneratedCode("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	public class backInServiceEventExtensionsPrivateData
	{
		private backInServiceEventExtensionsPrivateDataPrivate privateField;
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
		public backInServiceEventExtensionsPrivateDataPrivate @private
		{
			get
			{
				return this.privateField;
			}
			set
			{
				this.privateField = value;
			}
		}
	}

	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
	[GeneratedCode("System.Xml", "4.8.4084.0")]
	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	public class backInServiceEventExtensionsPrivateDataPrivate
	{
		private string roamingIndicationField;
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string roamingIndication
		{
			get
			{
				return this.roamingIndicationField;
			}
			set
			{
				this.roamingIndicationField = value;
			}
		}
	}
}
