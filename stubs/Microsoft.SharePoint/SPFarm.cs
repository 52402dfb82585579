// Stand-in for the SharePoint server object model (Microsoft.SharePoint.dll): the farm, held in
// memory and loaded from a site file (site.xml beside this assembly, or SHAREPOINT_STUB_SITEFILE),
// with one web application at SHAREPOINT_STUB_URL (default http://localhost:8080/).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Administration
{
    public enum SPUrlZone { Default }

    public class SPFarm
    {
        static SPFarm local;
        readonly SPServiceCollection services = new SPServiceCollection();

        public static SPFarm Local
        {
            get { if (local == null) Reload(); return local; }
        }

        public SPServiceCollection Services { get { return services; } }

        /// <summary>Drops every change and loads the farm again from the site file.</summary>
        public static void Reload()
        {
            string file = Environment.GetEnvironmentVariable("SHAREPOINT_STUB_SITEFILE");
            if (string.IsNullOrEmpty(file))
                file = Path.Combine(Path.GetDirectoryName(new Uri(typeof(SPFarm).Assembly.CodeBase).LocalPath), "site.xml");
            string url = Environment.GetEnvironmentVariable("SHAREPOINT_STUB_URL");
            XElement x = XDocument.Load(file).Root;
            var app = new SPWebApplication { Name = (string)x.Attribute("Name"), uri = new Uri(string.IsNullOrEmpty(url) ? "http://localhost:8080/" : url) };
            foreach (XElement site in x.Elements("Site"))
                app.sites.Add(new SPWeb(app, null, site, (string)site.Attribute("Url")));
            var farm = new SPFarm();
            farm.services.webService.apps.Add(app);
            local = farm;
        }
    }

    public class SPServiceCollection
    {
        internal readonly SPWebService webService = new SPWebService();

        public T GetValue<T>() where T : class
        {
            return webService as T;
        }
    }

    public class SPWebService
    {
        internal readonly List<SPWebApplication> apps = new List<SPWebApplication>();

        public SPWebApplicationCollection WebApplications { get { return new SPWebApplicationCollection(apps); } }
    }

    public class SPWebApplicationCollection : SPCollection<SPWebApplication>
    {
        internal SPWebApplicationCollection(List<SPWebApplication> apps) : base(apps) { }
    }

    public class SPWebApplication
    {
        internal Uri uri;
        /// <summary>The root webs of the site collections.</summary>
        internal readonly List<SPWeb> sites = new List<SPWeb>();

        public string Name { get; internal set; }
        public SPSiteCollection Sites { get { return new SPSiteCollection(sites.Select(w => new SPSite(w)).ToList()); } }
        public SPAlternateUrlCollection AlternateUrls { get { return new SPAlternateUrlCollection { uri = uri }; } }
    }

    public class SPSiteCollection : SPCollection<SPSite>
    {
        internal SPSiteCollection(List<SPSite> sites) : base(sites) { }
    }

    public class SPAlternateUrlCollection
    {
        internal Uri uri;

        /// <summary>The farm has one URL, answered for every zone.</summary>
        public SPAlternateUrl GetResponseUrl(SPUrlZone zone)
        {
            return new SPAlternateUrl { Uri = uri };
        }
    }

    public class SPAlternateUrl
    {
        public Uri Uri { get; internal set; }
    }
}

namespace Microsoft.SharePoint.Utilities
{
    /// <summary>Holds the namespace the program imports; the program calls none of its members.</summary>
    public static class SPUtility
    {
    }
}

namespace Microsoft.SharePoint
{
    /// <summary>Found by reflection; the farm runs no event receivers, so this only records the switch.</summary>
    internal static class SPEventManager
    {
        static bool EventFiringDisabled { get; set; }
    }
}
