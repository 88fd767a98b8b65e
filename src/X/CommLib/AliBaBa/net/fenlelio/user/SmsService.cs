using X.CommLib.Configs;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace Prirolio.fenlelioSMS.user
{
    /// <summary>
    /// The Fenlelio platform's user SMS service (SOAP); its address is the FenlelioSmsUrl setting.
    /// </summary>
    [WebServiceBinding(Name = "SmsServiceSoap", Namespace = "http://user.fenlelioSMS.prirolio/")]
    public class SmsService : SoapHttpClientProtocol
    {
        public SmsService()
        {
            Url = "FenlelioSmsUrl".AppSetting() ?? "http://sms.fenlelio.example/user/SmsService.asmx";
        }

        /// <summary>
        /// Sends one SMS; the answer is "error:code,time:..." (code 0 for taken).
        /// </summary>
        [SoapDocumentMethod("http://user.fenlelioSMS.prirolio/SendOne", RequestNamespace = "http://user.fenlelioSMS.prirolio/", ResponseNamespace = "http://user.fenlelioSMS.prirolio/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendOne(string name, string pass, string phone, string msg)
        {
            return (string)Invoke("SendOne", new object[] { name, pass, phone, msg })[0];
        }
    }
}
