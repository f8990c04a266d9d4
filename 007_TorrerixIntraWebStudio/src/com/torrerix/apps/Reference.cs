/*
 * Client proxy for a SOAP web service. Each operation has a blocking method built on Invoke and a
 * Begin/End pair built on BeginInvoke/EndInvoke. Calls return an object array, and element 0 is
 * cast to the typed DataSet the operation returns. Operations marked with
 * SoapHeader("AuthInfoValue") send the AuthInfo object held in the public field as a SOAP header,
 * so callers set that field before calling GetBugs, GetAllDevelopers, GetAccessibleProjects or
 * UpdateBugs. The other operations carry no header.
 */
namespace Torrerix.IntraWeb.Studio.com.torrerix.apps {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;

    /// <remarks/>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Web.Services.WebServiceBindingAttribute(Name="bbgSoap", Namespace="http://tempuri.org/")]
    public class bbg : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Header sent with the header-marked operations. The proxy reads it at call time, so a
        /// change applies to the next such call.
        /// </summary>
        public AuthInfo AuthInfoValue;
        
        /// <remarks/>
        public bbg() {
			// Sets a fixed default endpoint. Assign Url after construction to reach a different
			// server.
			this.Url = "http://apps.example/bbgws/bbg.asmx";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Authenticate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UserDS Authenticate(string username, string password) 
		{
			// Invoke serializes the arguments in array order as the request's child elements and
			// returns the decoded response values, with the return value at index 0. Server faults
			// arrive as SoapException and transport failures as WebException.
			return ((UserDS)(this.Invoke("Authenticate", new object[] {
				username, password})[0]));
		}
        
        /// <remarks/>
        public System.IAsyncResult BeginAuthenticate(string username, string password, System.AsyncCallback callback, object asyncState) {
            // Starts the call and returns at once. The callback runs on completion, and asyncState
            // is handed back through the IAsyncResult.
            return this.BeginInvoke("Authenticate", new object[] {
                        username,
                        password}, callback, asyncState);
        }
        
        /// <remarks/>
        public UserDS EndAuthenticate(System.IAsyncResult asyncResult) {
            // Must receive the IAsyncResult from the matching Begin call. It blocks until
            // completion and rethrows any error from the call.
            object[] results = this.EndInvoke(asyncResult);
            return ((UserDS)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetBugs", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BugDS GetBugs(int projectID) 
		{
			// Single-argument request. The AuthInfoValue header goes with it because of the
			// SoapHeader attribute.
			return ((BugDS)(this.Invoke("GetBugs", new object[] {projectID})[0]));
		}
        
        /// <remarks/>
        public System.IAsyncResult BeginGetBugs(int projectID, System.AsyncCallback callback, object asyncState) {
            // Asynchronous form of GetBugs, with the same single argument array.
            return this.BeginInvoke("GetBugs", new object[] {
                        projectID}, callback, asyncState);
        }
        
        /// <remarks/>
        public BugDS EndGetBugs(System.IAsyncResult asyncResult) {
            // Completes GetBugs and casts element 0 to BugDS.
            object[] results = this.EndInvoke(asyncResult);
            return ((BugDS)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetStatusTable", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public IssueStatusDS GetStatusTable() {
            // An empty argument array means the request element has no children, and no header is
            // attached to this operation.
            return ((IssueStatusDS)(this.Invoke("GetStatusTable", new object[0])[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetStatusTable(System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of GetStatusTable.
            return this.BeginInvoke("GetStatusTable", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public IssueStatusDS EndGetStatusTable(System.IAsyncResult asyncResult) {
            // Completes GetStatusTable and casts element 0 to IssueStatusDS.
            object[] results = this.EndInvoke(asyncResult);
            return ((IssueStatusDS)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPriorityTable", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public IssuePriorityDS GetPriorityTable() {
            // The returned IssuePriorityDS is rebuilt from the response XML through the typed
            // set's XML-reading path.
            return ((IssuePriorityDS)(this.Invoke("GetPriorityTable", new object[0])[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetPriorityTable(System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of GetPriorityTable.
            return this.BeginInvoke("GetPriorityTable", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public IssuePriorityDS EndGetPriorityTable(System.IAsyncResult asyncResult) {
            // Completes GetPriorityTable and casts element 0 to IssuePriorityDS.
            object[] results = this.EndInvoke(asyncResult);
            return ((IssuePriorityDS)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSectionTable", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SectionDS GetSectionTable() {
            // Header-free call returning the section data.
            return ((SectionDS)(this.Invoke("GetSectionTable", new object[0])[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSectionTable(System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of GetSectionTable.
            return this.BeginInvoke("GetSectionTable", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public SectionDS EndGetSectionTable(System.IAsyncResult asyncResult) {
            // Completes GetSectionTable and casts element 0 to SectionDS.
            object[] results = this.EndInvoke(asyncResult);
            return ((SectionDS)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllDevelopers", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UserDS GetAllDevelopers() {
            // Sends the AuthInfoValue header and returns the result as a UserDS.
            return ((UserDS)(this.Invoke("GetAllDevelopers", new object[0])[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAllDevelopers(System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of GetAllDevelopers.
            return this.BeginInvoke("GetAllDevelopers", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public UserDS EndGetAllDevelopers(System.IAsyncResult asyncResult) {
            // Completes GetAllDevelopers and casts element 0 to UserDS.
            object[] results = this.EndInvoke(asyncResult);
            return ((UserDS)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAccessibleProjects", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ProjectDS GetAccessibleProjects() {
            // Sends the AuthInfoValue header and returns the result as a ProjectDS.
            return ((ProjectDS)(this.Invoke("GetAccessibleProjects", new object[0])[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAccessibleProjects(System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of GetAccessibleProjects.
            return this.BeginInvoke("GetAccessibleProjects", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public ProjectDS EndGetAccessibleProjects(System.IAsyncResult asyncResult) {
            // Completes GetAccessibleProjects and casts element 0 to ProjectDS.
            object[] results = this.EndInvoke(asyncResult);
            return ((ProjectDS)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateBugs", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateBugs(BugDS bugDS, SectionDS sectionDS) {
            // Sends both data sets in parameter order with the AuthInfoValue header. The operation
            // has no return value, so the result array is discarded.
            this.Invoke("UpdateBugs", new object[] {
                        bugDS,
                        sectionDS});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateBugs(BugDS bugDS, SectionDS sectionDS, System.AsyncCallback callback, object asyncState) {
            // Asynchronous form of UpdateBugs with the same two arguments in the same order.
            return this.BeginInvoke("UpdateBugs", new object[] {
                        bugDS,
                        sectionDS}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateBugs(System.IAsyncResult asyncResult) {
            // Called for completion and error propagation only, because UpdateBugs returns
            // nothing.
            this.EndInvoke(asyncResult);
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class AuthInfo : System.Web.Services.Protocols.SoapHeader {
        
        /// <summary>
        /// Serialized as child elements of the AuthInfo header, together with Password.
        /// </summary>
        public string Username;
        
        public string Password;
    }
}
