// Stand-in for the SharePoint web services: a small loopback HTTP server answering the SOAP calls of
// <web>/_vti_bin/Lists.asmx, Views.asmx and Webs.asmx and WebDAV PUT of files, over the in-memory farm
// of the Microsoft.SharePoint stand-in (the way a server's asmx pages sit on its object model).
// It asks for no authentication.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace SharePointWebServices
{
    public class SharePointServer
    {
        public static readonly XNamespace Soap = "http://schemas.microsoft.com/sharepoint/soap/";
        private static readonly XNamespace Envelope = "http://schemas.xmlsoap.org/soap/envelope/";

        private readonly HttpListener listener = new HttpListener();
        private readonly string authority;
        private Thread thread;

        public SharePointServer(string url)
        {
            Uri uri = new Uri(url);
            if (!uri.IsLoopback)
                throw new ArgumentException("The server binds loopback addresses only: " + url);
            authority = uri.GetLeftPart(UriPartial.Authority);
            listener.Prefixes.Add(authority + "/");
        }

        public static void Main(string[] args)
        {
            string url = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("SHAREPOINT_STUB_URL") ?? "http://localhost:8080/";
            new SharePointServer(url).Start();
            Console.WriteLine("SharePoint web services stand-in listening on " + url);
            Thread.Sleep(Timeout.Infinite);
        }

        public SharePointServer Start()
        {
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
            return this;
        }

        public void Stop()
        {
            listener.Close();
        }

        /// <summary>
        /// The absolute URL, on this server, of a server-relative URL of the farm.
        /// </summary>
        public string PublicUrl(string serverRelativeUrl)
        {
            return authority + "/" + serverRelativeUrl.TrimStart('/');
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                // One request at a time: the farm is plain in-memory objects.
                try
                {
                    Handle(context);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    context.Response.StatusCode = 500;
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = Uri.UnescapeDataString(request.Url.AbsolutePath);
            // Only PUT and SOAP POSTs under _vti_bin are answered, so a GET of a stored file gives
            // 404 here, whereas a SharePoint server returns the file.
            if (request.HttpMethod == "PUT")
                Put(context, path);
            else if (request.HttpMethod == "POST" && path.IndexOf("/_vti_bin/", StringComparison.OrdinalIgnoreCase) >= 0)
                Soap11(context, path);
            else
                Reply(context, 404, "text/plain", "Not found");
        }

        private void Soap11(HttpListenerContext context, string path)
        {
            string action = (context.Request.Headers["SOAPAction"] ?? string.Empty).Trim('"');
            string operation = action.Substring(action.LastIndexOf('/') + 1);
            XElement answer;
            int status = 200;
            try
            {
                XElement call = XElement.Load(context.Request.InputStream)
                    .Descendants(Soap + operation).FirstOrDefault();
                if (call == null)
                    throw new ArgumentException("No " + operation + " element in the request body.");
                string webPath = path.Substring(0, path.IndexOf("/_vti_bin/", StringComparison.OrdinalIgnoreCase));
                using (SPSite site = new SPSite(FarmUrl(webPath)))
                using (SPWeb web = site.OpenWeb())
                {
                    object result = new Operations(this, web, call).Invoke(operation);
                    answer = new XElement(Soap + (operation + "Response"), new XElement(Soap + (operation + "Result"), result));
                }
            }
            catch (Exception e)
            {
                status = 500;
                answer = new XElement(Envelope + "Fault",
                    new XElement("faultcode", "soap:Server"),
                    new XElement("faultstring", e.Message));
            }
            XElement envelope = new XElement(Envelope + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Envelope),
                new XElement(Envelope + "Body", answer));
            Reply(context, status, "text/xml; charset=utf-8", envelope.ToString(SaveOptions.DisableFormatting));
        }

        /// <summary>
        /// WebDAV PUT of &lt;folder URL&gt;/&lt;file name&gt;: stores the body as a file of that folder.
        /// "Overwrite: F" refuses an existing name (412); a missing folder or a refused file gives 409.
        /// </summary>
        private void Put(HttpListenerContext context, string path)
        {
            int slash = path.LastIndexOf('/');
            string name = path.Substring(slash + 1);
            bool overwrite = !"F".Equals(context.Request.Headers["Overwrite"], StringComparison.OrdinalIgnoreCase);
            MemoryStream data = new MemoryStream();
            context.Request.InputStream.CopyTo(data);
            try
            {
                using (SPSite site = new SPSite(FarmUrl(path)))
                using (SPWeb web = site.OpenWeb())
                {
                    SPFolder folder = web.GetFolder(path.Substring(0, slash));
                    if (!overwrite && folder.Files.Any(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)))
                    {
                        Reply(context, 412, "text/plain", "A file named " + name + " already exists.");
                        return;
                    }
                    folder.Files.Add(name, data.ToArray(), overwrite);
                }
            }
            catch (Exception e)
            {
                Reply(context, 409, "text/plain", e.Message);
                return;
            }
            Reply(context, 201, "text/plain", "Created");
        }

        private static void Reply(HttpListenerContext context, int status, string contentType, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// The farm's URL of a server-relative path: the farm may be set up under another host name
        /// or port than the one this server listens on.
        /// </summary>
        private static string FarmUrl(string serverRelativeUrl)
        {
            SPWebApplication app = SPFarm.Local.Services.GetValue<SPWebService>().WebApplications.Cast<SPWebApplication>().First();
            Uri root = app.AlternateUrls.GetResponseUrl(SPUrlZone.Default).Uri;
            return root.GetLeftPart(UriPartial.Authority) + "/" + serverRelativeUrl.TrimStart('/');
        }
    }
}
