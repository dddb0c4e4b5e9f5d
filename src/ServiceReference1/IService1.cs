namespace ZenneLin.ServiceReference1 {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference1.IService1")]
    public interface IService1 {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/ping", ReplyAction="http://tempuri.org/IService1/pingResponse")]
        string ping(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/ping", ReplyAction="http://tempuri.org/IService1/pingResponse")]
        System.Threading.Tasks.Task<string> pingAsync(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetConfigValues", ReplyAction="http://tempuri.org/IService1/GetConfigValuesResponse")]
        ConfigValue GetConfigValues(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetConfigValues", ReplyAction="http://tempuri.org/IService1/GetConfigValuesResponse")]
        System.Threading.Tasks.Task<ConfigValue> GetConfigValuesAsync(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetConfigValues2", ReplyAction="http://tempuri.org/IService1/GetConfigValues2Response")]
        ConfigValue2 GetConfigValues2(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetConfigValues2", ReplyAction="http://tempuri.org/IService1/GetConfigValues2Response")]
        System.Threading.Tasks.Task<ConfigValue2> GetConfigValues2Async(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetConfigValues3", ReplyAction="http://tempuri.org/IService1/GetConfigValues3Response")]
        ConfigValue3 GetConfigValues3(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetConfigValues3", ReplyAction="http://tempuri.org/IService1/GetConfigValues3Response")]
        System.Threading.Tasks.Task<ConfigValue3> GetConfigValues3Async(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetConfigValues4", ReplyAction="http://tempuri.org/IService1/GetConfigValues4Response")]
        ConfigValue4 GetConfigValues4(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetConfigValues4", ReplyAction="http://tempuri.org/IService1/GetConfigValues4Response")]
        System.Threading.Tasks.Task<ConfigValue4> GetConfigValues4Async(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetConfigValues5", ReplyAction="http://tempuri.org/IService1/GetConfigValues5Response")]
        ConfigValue5 GetConfigValues5(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetConfigValues5", ReplyAction="http://tempuri.org/IService1/GetConfigValues5Response")]
        System.Threading.Tasks.Task<ConfigValue5> GetConfigValues5Async(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetConfigValues6", ReplyAction="http://tempuri.org/IService1/GetConfigValues6Response")]
        ConfigValue6 GetConfigValues6(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetConfigValues6", ReplyAction="http://tempuri.org/IService1/GetConfigValues6Response")]
        System.Threading.Tasks.Task<ConfigValue6> GetConfigValues6Async(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetConfigValues7", ReplyAction="http://tempuri.org/IService1/GetConfigValues7Response")]
        ConfigValue7 GetConfigValues7(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetConfigValues7", ReplyAction="http://tempuri.org/IService1/GetConfigValues7Response")]
        System.Threading.Tasks.Task<ConfigValue7> GetConfigValues7Async(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetConfigValues8", ReplyAction="http://tempuri.org/IService1/GetConfigValues8Response")]
        ConfigValue8 GetConfigValues8(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetConfigValues8", ReplyAction="http://tempuri.org/IService1/GetConfigValues8Response")]
        System.Threading.Tasks.Task<ConfigValue8> GetConfigValues8Async(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetConfigValues9", ReplyAction="http://tempuri.org/IService1/GetConfigValues9Response")]
        ConfigValue9 GetConfigValues9(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetConfigValues9", ReplyAction="http://tempuri.org/IService1/GetConfigValues9Response")]
        System.Threading.Tasks.Task<ConfigValue9> GetConfigValues9Async(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetConfigValues10", ReplyAction="http://tempuri.org/IService1/GetConfigValues10Response")]
        ConfigValue10 GetConfigValues10(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetConfigValues10", ReplyAction="http://tempuri.org/IService1/GetConfigValues10Response")]
        System.Threading.Tasks.Task<ConfigValue10> GetConfigValues10Async(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetMessages", ReplyAction="http://tempuri.org/IService1/GetMessagesResponse")]
        Messages GetMessages(string value1, string value2, string value3, System.DateTime value4);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetMessages", ReplyAction="http://tempuri.org/IService1/GetMessagesResponse")]
        System.Threading.Tasks.Task<Messages> GetMessagesAsync(string value1, string value2, string value3, System.DateTime value4);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetMessages99", ReplyAction="http://tempuri.org/IService1/GetMessages99Response")]
        Messages GetMessages99(string value1, string value2, string value3, System.DateTime value4);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetMessages99", ReplyAction="http://tempuri.org/IService1/GetMessages99Response")]
        System.Threading.Tasks.Task<Messages> GetMessages99Async(string value1, string value2, string value3, System.DateTime value4);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetSrvMessagesPingV1", ReplyAction="http://tempuri.org/IService1/GetSrvMessagesPingV1Response")]
        Messages GetSrvMessagesPingV1(string value1, string value2, string value3, bool value4, string value5, bool value6, System.DateTime value7);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetSrvMessagesPingV1", ReplyAction="http://tempuri.org/IService1/GetSrvMessagesPingV1Response")]
        System.Threading.Tasks.Task<Messages> GetSrvMessagesPingV1Async(string value1, string value2, string value3, bool value4, string value5, bool value6, System.DateTime value7);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetSrvMessagesV1", ReplyAction="http://tempuri.org/IService1/GetSrvMessagesV1Response")]
        Messages GetSrvMessagesV1(string value1, string value2, System.DateTime value7);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetSrvMessagesV1", ReplyAction="http://tempuri.org/IService1/GetSrvMessagesV1Response")]
        System.Threading.Tasks.Task<Messages> GetSrvMessagesV1Async(string value1, string value2, System.DateTime value7);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetSrvMessagesV2", ReplyAction="http://tempuri.org/IService1/GetSrvMessagesV2Response")]
        Messages GetSrvMessagesV2(string value1, string value2, System.DateTime value7, bool value8);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetSrvMessagesV2", ReplyAction="http://tempuri.org/IService1/GetSrvMessagesV2Response")]
        System.Threading.Tasks.Task<Messages> GetSrvMessagesV2Async(string value1, string value2, System.DateTime value7, bool value8);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/SetSrvMessageV1", ReplyAction="http://tempuri.org/IService1/SetSrvMessageV1Response")]
        string SetSrvMessageV1(string value1, string value2, string value3, string value4, string value5, string value6, string value7, System.DateTime value8, System.DateTime value9, bool value10);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/SetSrvMessageV1", ReplyAction="http://tempuri.org/IService1/SetSrvMessageV1Response")]
        System.Threading.Tasks.Task<string> SetSrvMessageV1Async(string value1, string value2, string value3, string value4, string value5, string value6, string value7, System.DateTime value8, System.DateTime value9, bool value10);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetSrvPingV1", ReplyAction="http://tempuri.org/IService1/GetSrvPingV1Response")]
        string GetSrvPingV1(string value1, string value2, string value3, bool value4, string value5, bool value6);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetSrvPingV1", ReplyAction="http://tempuri.org/IService1/GetSrvPingV1Response")]
        System.Threading.Tasks.Task<string> GetSrvPingV1Async(string value1, string value2, string value3, bool value4, string value5, bool value6);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetAds", ReplyAction="http://tempuri.org/IService1/GetAdsResponse")]
        Ads GetAds(string value1, string value2);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetAds", ReplyAction="http://tempuri.org/IService1/GetAdsResponse")]
        System.Threading.Tasks.Task<Ads> GetAdsAsync(string value1, string value2);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetAdsFelles", ReplyAction="http://tempuri.org/IService1/GetAdsFellesResponse")]
        AdsFelles GetAdsFelles(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetAdsFelles", ReplyAction="http://tempuri.org/IService1/GetAdsFellesResponse")]
        System.Threading.Tasks.Task<AdsFelles> GetAdsFellesAsync(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetAd", ReplyAction="http://tempuri.org/IService1/GetAdResponse")]
        System.IO.Stream GetAd(string value1, string value2);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetAd", ReplyAction="http://tempuri.org/IService1/GetAdResponse")]
        System.Threading.Tasks.Task<System.IO.Stream> GetAdAsync(string value1, string value2);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/Visningslogg", ReplyAction="http://tempuri.org/IService1/VisningsloggResponse")]
        string Visningslogg(string value1, string value2, string value3, string value4);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/Visningslogg", ReplyAction="http://tempuri.org/IService1/VisningsloggResponse")]
        System.Threading.Tasks.Task<string> VisningsloggAsync(string value1, string value2, string value3, string value4);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/Produser", ReplyAction="http://tempuri.org/IService1/ProduserResponse")]
        System.IO.Stream Produser(System.IO.Stream value1);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/Produser", ReplyAction="http://tempuri.org/IService1/ProduserResponse")]
        System.Threading.Tasks.Task<System.IO.Stream> ProduserAsync(System.IO.Stream value1);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/Produser2", ReplyAction="http://tempuri.org/IService1/Produser2Response")]
        System.IO.Stream Produser2(System.IO.Stream value2);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/Produser2", ReplyAction="http://tempuri.org/IService1/Produser2Response")]
        System.Threading.Tasks.Task<System.IO.Stream> Produser2Async(System.IO.Stream value2);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/ProduserUpload", ReplyAction="http://tempuri.org/IService1/ProduserUploadResponse")]
        string ProduserUpload(System.IO.Stream value1);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/ProduserUpload", ReplyAction="http://tempuri.org/IService1/ProduserUploadResponse")]
        System.Threading.Tasks.Task<string> ProduserUploadAsync(System.IO.Stream value1);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/programstatus", ReplyAction="http://tempuri.org/IService1/programstatusResponse")]
        string programstatus(string value1, string value2);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/programstatus", ReplyAction="http://tempuri.org/IService1/programstatusResponse")]
        System.Threading.Tasks.Task<string> programstatusAsync(string value1, string value2);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/hentnummer", ReplyAction="http://tempuri.org/IService1/hentnummerResponse")]
        string hentnummer(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/hentnummer", ReplyAction="http://tempuri.org/IService1/hentnummerResponse")]
        System.Threading.Tasks.Task<string> hentnummerAsync(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/hentnummer2", ReplyAction="http://tempuri.org/IService1/hentnummer2Response")]
        string hentnummer2(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/hentnummer2", ReplyAction="http://tempuri.org/IService1/hentnummer2Response")]
        System.Threading.Tasks.Task<string> hentnummer2Async(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/mbnLyncPush", ReplyAction="http://tempuri.org/IService1/mbnLyncPushResponse")]
        string mbnLyncPush(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/mbnLyncPush", ReplyAction="http://tempuri.org/IService1/mbnLyncPushResponse")]
        System.Threading.Tasks.Task<string> mbnLyncPushAsync(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/sok1881tekst", ReplyAction="http://tempuri.org/IService1/sok1881tekstResponse")]
        RootObject sok1881tekst(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/sok1881tekst", ReplyAction="http://tempuri.org/IService1/sok1881tekstResponse")]
        System.Threading.Tasks.Task<RootObject> sok1881tekstAsync(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/godkjenn", ReplyAction="http://tempuri.org/IService1/godkjennResponse")]
        string godkjenn(string value1, string value2, string value3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/godkjenn", ReplyAction="http://tempuri.org/IService1/godkjennResponse")]
        System.Threading.Tasks.Task<string> godkjennAsync(string value1, string value2, string value3);
    }
}
