namespace Pellenex.BLL.DXBBSAD {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceSoap", Namespace="http://tempuri.org/")]
    public class Service : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public Service() {
            string urlSetting = System.Configuration.ConfigurationSettings.AppSettings["Pellenex.BLL.DXBBSAD.Service"];
            if (urlSetting != null) {
                this.Url = urlSetting;
            }
            else {
                this.Url = "http://www.forumads.example/service/Service.asmx";
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Count", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Count(string IP, string URL) {
            this.Invoke("Count", new object[] {
                        IP,
                        URL});
        }
        
        public System.IAsyncResult BeginCount(string IP, string URL, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Count", new object[] {
                        IP,
                        URL}, callback, asyncState);
        }
        
        public void EndCount(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAD", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetAD() {
            object[] results = this.Invoke("GetAD", new object[0]);
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetAD(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAD", new object[0], callback, asyncState);
        }
        
        public string EndGetAD(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
}
