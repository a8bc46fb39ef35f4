/*
 * Acts as a SOAP client for a remote counting and content service, built on
 * SoapHttpClientProtocol. The constructor takes the endpoint from the application settings key
 * named after this class, or falls back to a fixed address. Each remote operation comes as a
 * blocking call plus a Begin/End pair for asynchronous use. The two Count operations send values
 * and return nothing, while GetAD returns a string.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System;
using System.Xml.Serialization;

namespace Pellenex.Admin.PellenexServices {
    /// <summary>
    /// Tells the debugger to step over this class's methods instead of into them.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [WebServiceBindingAttribute(Name = "ServiceSoap", Namespace = "http://tempuri.org/")]
    public class Service : SoapHttpClientProtocol {
        public Service() {
            // A setting under this key overrides the default endpoint without rebuilding.
            string urlSetting = System.Configuration.ConfigurationSettings.AppSettings["Pellenex.Admin.PellenexServices.Service"];
            if (urlSetting != null) {
                this.Url = urlSetting;
            }
            else {
                this.Url = "http://www.forumvendor.example/service/Service.asmx";
            }
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/Count", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void Count(string IP, string URL) {
            // Invoke sends the parameters in this array order as the SOAP request body and blocks
            // until the reply arrives.
            this.Invoke("Count", new object[] {
                IP,
                URL});
        }

        /// <summary>
        /// Starts the same call without blocking; the returned IAsyncResult must be passed to
        /// EndCount to finish it and surface any fault.
        /// </summary>
        public System.IAsyncResult BeginCount(string IP, string URL, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Count", new object[] {
                IP,
                URL}, callback, asyncState);
        }

        public void EndCount(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/CountWithVersion", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void CountWithVersion(string IP, string URL, string Version, string DataBase) {
            // Same as Count but also sends Version and DataBase values, in that order.
            this.Invoke("CountWithVersion", new object[] {
                IP,
                URL,
                Version,
                DataBase});
        }

        public System.IAsyncResult BeginCountWithVersion(string IP, string URL, string Version, string DataBase, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CountWithVersion", new object[] {
                IP,
                URL,
                Version,
                DataBase}, callback, asyncState);
        }

        public void EndCountWithVersion(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [SoapDocumentMethodAttribute("http://tempuri.org/GetAD", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetAD() {
            // Invoke returns the response values as an array whose first element is the
            // operation's result, cast here to string.
            object[] results = this.Invoke("GetAD", new object[0]);
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetAD(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAD", new object[0], callback, asyncState);
        }
        
        public string EndGetAD(System.IAsyncResult asyncResult) {
            // EndInvoke must receive the IAsyncResult from BeginGetAD; element 0 again holds the
            // returned string.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
}
