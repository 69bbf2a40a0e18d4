/// <summary>
/// Device service proxy (plain calls): the push registration of a user's device.
/// </summary>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.Web.Services.WebServiceBindingAttribute(Name="DeviceSoap", Namespace="http://dev.device.example:7069")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class Device : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    public Device() {
        this.Url = "http://203.0.113.10:7095/Service/norvaria/device.asmx";
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.device.example:7069/P_USER_DEVICE_R", RequestNamespace="http://dev.device.example:7069", ResponseNamespace="http://dev.device.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_user_device_r P_USER_DEVICE_R(i_user_device_r input) {
        object[] results = this.Invoke("P_USER_DEVICE_R", new object[] {
                    input});
        return ((o_user_device_r)(results[0]));
    }
    
    public System.IAsyncResult BeginP_USER_DEVICE_R(i_user_device_r input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_USER_DEVICE_R", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_user_device_r EndP_USER_DEVICE_R(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_user_device_r)(results[0]));
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.device.example:7069/P_USER_DEVICE_C", RequestNamespace="http://dev.device.example:7069", ResponseNamespace="http://dev.device.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_user_device_c P_USER_DEVICE_C(i_user_device_c input) {
        object[] results = this.Invoke("P_USER_DEVICE_C", new object[] {
                    input});
        return ((o_user_device_c)(results[0]));
    }
    
    public System.IAsyncResult BeginP_USER_DEVICE_C(i_user_device_c input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_USER_DEVICE_C", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_user_device_c EndP_USER_DEVICE_C(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_user_device_c)(results[0]));
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.device.example:7069/P_USER_DEVICE_U", RequestNamespace="http://dev.device.example:7069", ResponseNamespace="http://dev.device.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public o_user_device_u P_USER_DEVICE_U(i_user_device_u input) {
        object[] results = this.Invoke("P_USER_DEVICE_U", new object[] {
                    input});
        return ((o_user_device_u)(results[0]));
    }
    
    public System.IAsyncResult BeginP_USER_DEVICE_U(i_user_device_u input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("P_USER_DEVICE_U", new object[] {
                    input}, callback, asyncState);
    }
    
    public o_user_device_u EndP_USER_DEVICE_U(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((o_user_device_u)(results[0]));
    }
}
