namespace ZenneLin.TeliaAPI {
    using System;


    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teliasonera.com/openapi/service/callhandling")]
    public enum CallHandlingResultCode : int {
        
        ONGOING = 0,
        
        SUCCESS = 1,
        
        CAP_SESSION_CREATED = 2,
        
        CALL_CONTEXT_NOT_FOUND = 3,
        
        INVALID_ACCESS = 4,
        
        INVALID_CALLER_MSISDN = 5,
        
        INVALID_DESTINATION_MSISDN = 6,
        
        TIMEOUT = 7,
        
        UNSPECIFIED_FAILURE = 8,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teliasonera.com/openapi")]
    public enum EventType : int {
        
        Presence = 0,
        
        Services = 1,
        
        [System.Xml.Serialization.XmlEnumAttribute("Click to Call")]
        ClicktoCall = 2,
        
        [System.Xml.Serialization.XmlEnumAttribute("Mobile Secretary")]
        MobileSecretary = 3,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teliasonera.com/openapi/service/registration/registersubscriber")]
    public enum ResultCode : int {
        
        VALIDATION_CODE_SENT = 0,
        
        INVALID_INPUT = 1,
        
        TIMEOUT = 2,
        
        UNSPECIFIED_FAILURE = 3,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ResultCode", Namespace="http://www.teliasonera.com/openapi/service/membership/changemembershipstatus")]
    public enum ResultCode1 : int {
        
        MEMBERSHIP_CHANGED = 0,
        
        INVALID_INPUT = 1,
        
        TIMEOUT = 2,
        
        UNSPECIFIED_FAILURE = 3,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ResultCode", Namespace="http://www.teliasonera.com/openapi/service/registration/validatesubscriber")]
    public enum ResultCode2 : int {
        
        VALIDATED = 0,
        
        INVALID_INPUT = 1,
        
        TIMEOUT = 2,
        
        UNSPECIFIED_FAILURE = 3,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ResultCode", Namespace="http://www.teliasonera.com/openapi/service/mobilesecretary/createappointment")]
    public enum ResultCode3 : int {
        
        INITIATED = 0,
        
        INVALID_ACCESS = 1,
        
        TIMEOUT = 2,
        
        UNSPECIFIED_FAILURE = 3,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ResultCode", Namespace="http://www.teliasonera.com/openapi/service/mobilesecretary/cancelappointment")]
    public enum ResultCode4 : int {
        
        INITIATED = 0,
        
        INVALID_ACCESS = 1,
        
        INVALID_INPUT = 2,
        
        TIMEOUT = 3,
        
        UNSPECIFIED_FAILURE = 4,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ResultCode", Namespace="http://www.teliasonera.com/openapi/service/mobilesecretary/updateprofile")]
    public enum ResultCode5 : int {
        
        UPDATED = 0,
        
        INVALID_ACCESS = 1,
        
        INVALID_INPUT = 2,
        
        TIMEOUT = 3,
        
        UNSPECIFIED_FAILURE = 4,
    }

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void callAdditionalPartyCompletedEventHandler(object sender, callAdditionalPartyCompletedEventArgs e);
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void callConsultingCompletedEventHandler(object sender, callConsultingCompletedEventArgs e);
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void callConsultingEndCompletedEventHandler(object sender, callConsultingEndCompletedEventArgs e);
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void callHoldEndCompletedEventHandler(object sender, callHoldEndCompletedEventArgs e);
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void callHoldStartCompletedEventHandler(object sender, callHoldStartCompletedEventArgs e);
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void callTransferCompletedEventHandler(object sender, callTransferCompletedEventArgs e);
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void cancelAppointmentCompletedEventHandler(object sender, cancelAppointmentCompletedEventArgs e);

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teliasonera.com/openapi/data/mobilesecretary")]
    public enum category : int {
        
        LUNCH = 0,
        
        GONE_FOR_THE_DAY = 1,
        
        UNAVAILABLE = 2,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="category", Namespace="http://www.teliasonera.com/openapi/data/interception")]
    public enum category1 : int {
        
        SHORT_BREAK = 0,
        
        LUNCH = 1,
        
        MEETING = 2,
        
        GONE_FOR_THE_DAY = 3,
        
        ABSENCE = 4,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="category", Namespace="http://www.teliasonera.com/openapi/data/service")]
    public enum category2 : int {
        
        HUNTING_GROUP = 0,
        
        QUEUE = 1,
    }

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void changeMembershipStatusCompletedEventHandler(object sender, changeMembershipStatusCompletedEventArgs e);
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void createAppointmentCompletedEventHandler(object sender, createAppointmentCompletedEventArgs e);
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void createSessionCompletedEventHandler(object sender, createSessionCompletedEventArgs e);

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teliasonera.com/openapi/data/service")]
    public enum day : int {
        
        MONDAY = 0,
        
        TUESDAY = 1,
        
        WEDNESDAY = 2,
        
        THURSDAY = 3,
        
        FRIDAY = 4,
        
        SATURDAY = 5,
        
        SUNDAY = 6,
    }
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void endSessionCompletedEventHandler(object sender, endSessionCompletedEventArgs e);

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teliasonera.com/openapi/data/service")]
    public enum searchOrder : int {
        
        FIXED = 0,
        
        FLEXIBLE = 1,
    }


	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void getChangesCompletedEventHandler(object sender, getChangesCompletedEventArgs e);
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void getEventsCompletedEventHandler(object sender, getEventsCompletedEventArgs e);
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void getProfileCompletedEventHandler(object sender, getProfileCompletedEventArgs e);
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void immediateCallTransferCompletedEventHandler(object sender, immediateCallTransferCompletedEventArgs e);
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void initiateCallCompletedEventHandler(object sender, initiateCallCompletedEventArgs e);
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void initiateMonitoringCompletedEventHandler(object sender, initiateMonitoringCompletedEventArgs e);

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void registerSubscriberCompletedEventHandler(object sender, registerSubscriberCompletedEventArgs e);
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void rejectCompletedEventHandler(object sender, rejectCompletedEventArgs e);
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void releaseCompletedEventHandler(object sender, releaseCompletedEventArgs e);

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teliasonera.com/openapi/data/mobile")]
    public enum @event : int {
        
        RELEASED = 0,
        
        IMSI_ATTACH = 1,
        
        NETWORK_INITIATED_IMSI_DETACH = 2,
        
        MS_INITIATED_IMSI_DETACH = 3,
        
        MOBILE_ORIGINATING_CALL = 4,
        
        MOBILE_TERMINATING_CALL = 5,
    }
}
