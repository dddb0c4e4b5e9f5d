namespace ZenneLin.TSG_User {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void getNoOfUserStatusCompletedEventHandler(object sender, getNoOfUserStatusCompletedEventArgs e);
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void getUserStatusCompletedEventHandler(object sender, getUserStatusCompletedEventArgs e);
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void searchUserStatusCompletedEventHandler(object sender, searchUserStatusCompletedEventArgs e);
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void searchUserStatusExtCompletedEventHandler(object sender, searchUserStatusExtCompletedEventArgs e);
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void setEventFilterCompletedEventHandler(object sender, setEventFilterCompletedEventArgs e);
}
