namespace ZenneLin.TSGPartnerPhoneControl_ {
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void clickToCallCompletedEventHandler(object sender, clickToCallCompletedEventArgs e);
}
