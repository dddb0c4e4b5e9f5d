namespace ZenneLin.ServiceReference1 {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConfigValue", Namespace="http://schemas.datacontract.org/2004/07/SmartCallService")]
    [System.SerializableAttribute()]
    public partial class ConfigValue : object {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConfigValue2", Namespace="http://schemas.datacontract.org/2004/07/SmartCallService")]
    [System.SerializableAttribute()]
    public partial class ConfigValue2 : object {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConfigValue3", Namespace="http://schemas.datacontract.org/2004/07/SmartCallService")]
    [System.SerializableAttribute()]
    public partial class ConfigValue3 : object {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConfigValue4", Namespace="http://schemas.datacontract.org/2004/07/SmartCallService")]
    [System.SerializableAttribute()]
    public partial class ConfigValue4 : object {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConfigValue5", Namespace="http://schemas.datacontract.org/2004/07/SmartCallService")]
    [System.SerializableAttribute()]
    public partial class ConfigValue5 : object {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConfigValue6", Namespace="http://schemas.datacontract.org/2004/07/SmartCallService")]
    [System.SerializableAttribute()]
    public partial class ConfigValue6 : object {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConfigValue7", Namespace="http://schemas.datacontract.org/2004/07/SmartCallService")]
    [System.SerializableAttribute()]
    public partial class ConfigValue7 : object {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConfigValue8", Namespace="http://schemas.datacontract.org/2004/07/SmartCallService")]
    [System.SerializableAttribute()]
    public partial class ConfigValue8 : object {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConfigValue9", Namespace="http://schemas.datacontract.org/2004/07/SmartCallService")]
    [System.SerializableAttribute()]
    public partial class ConfigValue9 : object {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConfigValue10", Namespace="http://schemas.datacontract.org/2004/07/SmartCallService")]
    [System.SerializableAttribute()]
    public partial class ConfigValue10 : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool xFullversjon { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool MBNFullversjon { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool MBNstandaloneVersjon { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool MBNclickToCallVersjon { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TeliaFullversjon { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TeliastandaloneVersjon { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TeliaClickToCallVersjon { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UnifonstandaloneVersjon { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TalkmorestandaloneVersjon { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TelenorMittMbn { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TeliaMobilstatus { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TeliaNummeroppslag { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool busylightAktiver { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Legal365 { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ZendeskElis { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool spesialCrm { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string programversjon { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string programverMobil { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TeliaUserid { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TeliaPassword { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TeliaCustomerId { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SOversion { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string spesialCrmWeburl { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string spesialCrmListe { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Messages", Namespace="http://schemas.datacontract.org/2004/07/SmartCallService")]
    [System.SerializableAttribute()]
    public partial class Messages : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Melding[] Meldinger { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Melding", Namespace="http://schemas.datacontract.org/2004/07/SmartCallService")]
    [System.SerializableAttribute()]
    public partial class Melding : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Avsender { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tekst { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Tid { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Ads", Namespace="http://schemas.datacontract.org/2004/07/SmartCallService")]
    [System.SerializableAttribute()]
    public partial class Ads : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Ad[] Annonser { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AdsFelles", Namespace="http://schemas.datacontract.org/2004/07/SmartCallService")]
    [System.SerializableAttribute()]
    public partial class AdsFelles : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Ad[] Annonser { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Ad", Namespace="http://schemas.datacontract.org/2004/07/SmartCallService")]
    [System.SerializableAttribute()]
    public partial class Ad : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Navn { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tlf { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Url { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RootObject", Namespace="http://schemas.datacontract.org/2004/07/SmartCallService")]
    [System.SerializableAttribute()]
    public partial class RootObject : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Hit[] Hits { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Hit", Namespace="http://schemas.datacontract.org/2004/07/SmartCallService")]
    [System.SerializableAttribute()]
    public partial class Hit : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Company Company { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Company", Namespace="http://schemas.datacontract.org/2004/07/SmartCallService")]
    [System.SerializableAttribute()]
    public partial class Company : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ContactPoint[] ContactPoints { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContactPoint", Namespace="http://schemas.datacontract.org/2004/07/SmartCallService")]
    [System.SerializableAttribute()]
    public partial class ContactPoint : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ContactPointValue[] Values { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContactPointValue", Namespace="http://schemas.datacontract.org/2004/07/SmartCallService")]
    [System.SerializableAttribute()]
    public partial class ContactPointValue : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Key { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IService1Channel : ZenneLin.ServiceReference1.IService1, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class Service1Client : System.ServiceModel.ClientBase<ZenneLin.ServiceReference1.IService1>, ZenneLin.ServiceReference1.IService1 {
        
        public Service1Client() {
        }
        
        public Service1Client(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public Service1Client(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        // Mono's WCF client can wait for a reply until the timeout when it is called on a thread with the
        // WinForms SynchronizationContext (the UI thread), so the calls the program makes run without it.
        static T UtenKontekst<T>(System.Func<T> kall) {
            System.Threading.SynchronizationContext kontekst = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            try {
                return kall();
            }
            finally {
                System.Threading.SynchronizationContext.SetSynchronizationContext(kontekst);
            }
        }
        
        public string ping(string value1, string value2, string value3) {
            return base.Channel.ping(value1, value2, value3);
        }
        
        public System.Threading.Tasks.Task<string> pingAsync(string value1, string value2, string value3) {
            return base.Channel.pingAsync(value1, value2, value3);
        }
        
        public ConfigValue GetConfigValues(string value1, string value2, string value3) {
            return base.Channel.GetConfigValues(value1, value2, value3);
        }
        
        public System.Threading.Tasks.Task<ConfigValue> GetConfigValuesAsync(string value1, string value2, string value3) {
            return base.Channel.GetConfigValuesAsync(value1, value2, value3);
        }
        
        public ConfigValue2 GetConfigValues2(string value1, string value2, string value3) {
            return base.Channel.GetConfigValues2(value1, value2, value3);
        }
        
        public System.Threading.Tasks.Task<ConfigValue2> GetConfigValues2Async(string value1, string value2, string value3) {
            return base.Channel.GetConfigValues2Async(value1, value2, value3);
        }
        
        public ConfigValue3 GetConfigValues3(string value1, string value2, string value3) {
            return base.Channel.GetConfigValues3(value1, value2, value3);
        }
        
        public System.Threading.Tasks.Task<ConfigValue3> GetConfigValues3Async(string value1, string value2, string value3) {
            return base.Channel.GetConfigValues3Async(value1, value2, value3);
        }
        
        public ConfigValue4 GetConfigValues4(string value1, string value2, string value3) {
            return base.Channel.GetConfigValues4(value1, value2, value3);
        }
        
        public System.Threading.Tasks.Task<ConfigValue4> GetConfigValues4Async(string value1, string value2, string value3) {
            return base.Channel.GetConfigValues4Async(value1, value2, value3);
        }
        
        public ConfigValue5 GetConfigValues5(string value1, string value2, string value3) {
            return base.Channel.GetConfigValues5(value1, value2, value3);
        }
        
        public System.Threading.Tasks.Task<ConfigValue5> GetConfigValues5Async(string value1, string value2, string value3) {
            return base.Channel.GetConfigValues5Async(value1, value2, value3);
        }
        
        public ConfigValue6 GetConfigValues6(string value1, string value2, string value3) {
            return base.Channel.GetConfigValues6(value1, value2, value3);
        }
        
        public System.Threading.Tasks.Task<ConfigValue6> GetConfigValues6Async(string value1, string value2, string value3) {
            return base.Channel.GetConfigValues6Async(value1, value2, value3);
        }
        
        public ConfigValue7 GetConfigValues7(string value1, string value2, string value3) {
            return base.Channel.GetConfigValues7(value1, value2, value3);
        }
        
        public System.Threading.Tasks.Task<ConfigValue7> GetConfigValues7Async(string value1, string value2, string value3) {
            return base.Channel.GetConfigValues7Async(value1, value2, value3);
        }
        
        public ConfigValue8 GetConfigValues8(string value1, string value2, string value3) {
            return base.Channel.GetConfigValues8(value1, value2, value3);
        }
        
        public System.Threading.Tasks.Task<ConfigValue8> GetConfigValues8Async(string value1, string value2, string value3) {
            return base.Channel.GetConfigValues8Async(value1, value2, value3);
        }
        
        public ConfigValue9 GetConfigValues9(string value1, string value2, string value3) {
            return base.Channel.GetConfigValues9(value1, value2, value3);
        }
        
        public System.Threading.Tasks.Task<ConfigValue9> GetConfigValues9Async(string value1, string value2, string value3) {
            return base.Channel.GetConfigValues9Async(value1, value2, value3);
        }
        
        public ConfigValue10 GetConfigValues10(string value1, string value2, string value3) {
            return UtenKontekst(() => base.Channel.GetConfigValues10(value1, value2, value3));
        }
        
        public System.Threading.Tasks.Task<ConfigValue10> GetConfigValues10Async(string value1, string value2, string value3) {
            return base.Channel.GetConfigValues10Async(value1, value2, value3);
        }
        
        public Messages GetMessages(string value1, string value2, string value3, System.DateTime value4) {
            return base.Channel.GetMessages(value1, value2, value3, value4);
        }
        
        public System.Threading.Tasks.Task<Messages> GetMessagesAsync(string value1, string value2, string value3, System.DateTime value4) {
            return base.Channel.GetMessagesAsync(value1, value2, value3, value4);
        }
        
        public Messages GetMessages99(string value1, string value2, string value3, System.DateTime value4) {
            return base.Channel.GetMessages99(value1, value2, value3, value4);
        }
        
        public System.Threading.Tasks.Task<Messages> GetMessages99Async(string value1, string value2, string value3, System.DateTime value4) {
            return base.Channel.GetMessages99Async(value1, value2, value3, value4);
        }
        
        public Messages GetSrvMessagesPingV1(string value1, string value2, string value3, bool value4, string value5, bool value6, System.DateTime value7) {
            return base.Channel.GetSrvMessagesPingV1(value1, value2, value3, value4, value5, value6, value7);
        }
        
        public System.Threading.Tasks.Task<Messages> GetSrvMessagesPingV1Async(string value1, string value2, string value3, bool value4, string value5, bool value6, System.DateTime value7) {
            return base.Channel.GetSrvMessagesPingV1Async(value1, value2, value3, value4, value5, value6, value7);
        }
        
        public Messages GetSrvMessagesV1(string value1, string value2, System.DateTime value7) {
            return UtenKontekst(() => base.Channel.GetSrvMessagesV1(value1, value2, value7));
        }
        
        public System.Threading.Tasks.Task<Messages> GetSrvMessagesV1Async(string value1, string value2, System.DateTime value7) {
            return base.Channel.GetSrvMessagesV1Async(value1, value2, value7);
        }
        
        public Messages GetSrvMessagesV2(string value1, string value2, System.DateTime value7, bool value8) {
            return base.Channel.GetSrvMessagesV2(value1, value2, value7, value8);
        }
        
        public System.Threading.Tasks.Task<Messages> GetSrvMessagesV2Async(string value1, string value2, System.DateTime value7, bool value8) {
            return base.Channel.GetSrvMessagesV2Async(value1, value2, value7, value8);
        }
        
        public string SetSrvMessageV1(string value1, string value2, string value3, string value4, string value5, string value6, string value7, System.DateTime value8, System.DateTime value9, bool value10) {
            return UtenKontekst(() => base.Channel.SetSrvMessageV1(value1, value2, value3, value4, value5, value6, value7, value8, value9, value10));
        }
        
        public System.Threading.Tasks.Task<string> SetSrvMessageV1Async(string value1, string value2, string value3, string value4, string value5, string value6, string value7, System.DateTime value8, System.DateTime value9, bool value10) {
            return base.Channel.SetSrvMessageV1Async(value1, value2, value3, value4, value5, value6, value7, value8, value9, value10);
        }
        
        public string GetSrvPingV1(string value1, string value2, string value3, bool value4, string value5, bool value6) {
            return UtenKontekst(() => base.Channel.GetSrvPingV1(value1, value2, value3, value4, value5, value6));
        }
        
        public System.Threading.Tasks.Task<string> GetSrvPingV1Async(string value1, string value2, string value3, bool value4, string value5, bool value6) {
            return base.Channel.GetSrvPingV1Async(value1, value2, value3, value4, value5, value6);
        }
        
        public Ads GetAds(string value1, string value2) {
            return UtenKontekst(() => base.Channel.GetAds(value1, value2));
        }
        
        public System.Threading.Tasks.Task<Ads> GetAdsAsync(string value1, string value2) {
            return base.Channel.GetAdsAsync(value1, value2);
        }
        
        public AdsFelles GetAdsFelles(string value1, string value2, string value3) {
            return UtenKontekst(() => base.Channel.GetAdsFelles(value1, value2, value3));
        }
        
        public System.Threading.Tasks.Task<AdsFelles> GetAdsFellesAsync(string value1, string value2, string value3) {
            return base.Channel.GetAdsFellesAsync(value1, value2, value3);
        }
        
        public System.IO.Stream GetAd(string value1, string value2) {
            return UtenKontekst(() => base.Channel.GetAd(value1, value2));
        }
        
        public System.Threading.Tasks.Task<System.IO.Stream> GetAdAsync(string value1, string value2) {
            return base.Channel.GetAdAsync(value1, value2);
        }
        
        public string Visningslogg(string value1, string value2, string value3, string value4) {
            return UtenKontekst(() => base.Channel.Visningslogg(value1, value2, value3, value4));
        }
        
        public System.Threading.Tasks.Task<string> VisningsloggAsync(string value1, string value2, string value3, string value4) {
            return base.Channel.VisningsloggAsync(value1, value2, value3, value4);
        }
        
        public System.IO.Stream Produser(System.IO.Stream value1) {
            return base.Channel.Produser(value1);
        }
        
        public System.Threading.Tasks.Task<System.IO.Stream> ProduserAsync(System.IO.Stream value1) {
            return base.Channel.ProduserAsync(value1);
        }
        
        public System.IO.Stream Produser2(System.IO.Stream value2) {
            return base.Channel.Produser2(value2);
        }
        
        public System.Threading.Tasks.Task<System.IO.Stream> Produser2Async(System.IO.Stream value2) {
            return base.Channel.Produser2Async(value2);
        }
        
        public string ProduserUpload(System.IO.Stream value1) {
            return base.Channel.ProduserUpload(value1);
        }
        
        public System.Threading.Tasks.Task<string> ProduserUploadAsync(System.IO.Stream value1) {
            return base.Channel.ProduserUploadAsync(value1);
        }
        
        public string programstatus(string value1, string value2) {
            return UtenKontekst(() => base.Channel.programstatus(value1, value2));
        }
        
        public System.Threading.Tasks.Task<string> programstatusAsync(string value1, string value2) {
            return base.Channel.programstatusAsync(value1, value2);
        }
        
        public string hentnummer(string value1, string value2, string value3) {
            return base.Channel.hentnummer(value1, value2, value3);
        }
        
        public System.Threading.Tasks.Task<string> hentnummerAsync(string value1, string value2, string value3) {
            return base.Channel.hentnummerAsync(value1, value2, value3);
        }
        
        public string hentnummer2(string value1, string value2, string value3) {
            return UtenKontekst(() => base.Channel.hentnummer2(value1, value2, value3));
        }
        
        public System.Threading.Tasks.Task<string> hentnummer2Async(string value1, string value2, string value3) {
            return base.Channel.hentnummer2Async(value1, value2, value3);
        }
        
        public string mbnLyncPush(string value1, string value2, string value3) {
            return base.Channel.mbnLyncPush(value1, value2, value3);
        }
        
        public System.Threading.Tasks.Task<string> mbnLyncPushAsync(string value1, string value2, string value3) {
            return base.Channel.mbnLyncPushAsync(value1, value2, value3);
        }
        
        public RootObject sok1881tekst(string value1, string value2, string value3) {
            return UtenKontekst(() => base.Channel.sok1881tekst(value1, value2, value3));
        }
        
        public System.Threading.Tasks.Task<RootObject> sok1881tekstAsync(string value1, string value2, string value3) {
            return base.Channel.sok1881tekstAsync(value1, value2, value3);
        }
        
        public string godkjenn(string value1, string value2, string value3) {
            return base.Channel.godkjenn(value1, value2, value3);
        }
        
        public System.Threading.Tasks.Task<string> godkjennAsync(string value1, string value2, string value3) {
            return base.Channel.godkjennAsync(value1, value2, value3);
        }
    }
}
