/*
 * Synchronous SOAP client for one operation of the AuraPortalProcesosSoap binding. The classes in
 * Aura_TEST and Aura_PROD inherit it unchanged.
 */
namespace Micro.servicios.Aura_DES {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AuraPortalProcesosSoap", Namespace="http://tempuri.org/")]
    public partial class AuraPortalProcesos : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Document-literal wrapped: the five arguments travel in this order as children of one
        /// request element, and the byte array is encoded as base64.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PanelDocIntegrar", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int PanelDocIntegrar(int idProceso, int idTermino, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] contenido, string nombre, int idVersion) {
            object[] results = this.Invoke("PanelDocIntegrar", new object[] {
                        idProceso,
                        idTermino,
                        contenido,
                        nombre,
                        idVersion});
            // The operation's single result element comes back first in results and is cast to
            // int.
            return ((int)(results[0]));
        }
    }
}
