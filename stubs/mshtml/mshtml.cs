// Stand-in for the COM interop assembly of Internet Explorer's mshtml (Microsoft.mshtml), with only
// the types and members Utility.OpenListInExplorer names. Compile-time only: the COM call that
// would create the browser fails before these are reached. Navigate's optional arguments are typed
// as the caller passes them (ref Missing), where the real interop has ref object.
using System.Reflection;
using System.Runtime.InteropServices;

namespace mshtml
{
    [ComImport, Guid("D30C1661-CDAF-11D0-8A3E-00C04FC9E26E"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IWebBrowser2
    {
        void Navigate(string URL, ref Missing Flags, ref Missing TargetFrameName, ref Missing PostData, ref Missing Headers);
        bool Visible { get; set; }
        object Document { get; }
        void Quit();
    }

    public class HTMLDocumentClass
    {
        public virtual void IHTMLDocument2_write(params object[] psarray)
        {
            throw new COMException("HTMLDocument is a COM object of Internet Explorer, not available here.");
        }
    }
}
