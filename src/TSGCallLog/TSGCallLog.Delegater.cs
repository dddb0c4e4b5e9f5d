namespace ZenneLin.TSGCallLog {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void getCallLogCompletedEventHandler(object sender, getCallLogCompletedEventArgs e);
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void getCallLogExtendedForVnCompletedEventHandler(object sender, getCallLogExtendedForVnCompletedEventArgs e);
}
