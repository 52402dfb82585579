/*
 * Builds the same lazily loaded tree as the base provider, but finds children through
 * settings-driven service calls instead of the local farm. Only child discovery is overridden, so
 * the base lookup map, caching and refresh still apply. The root gets one node for the configured
 * web URL. That node and each web node list subwebs, then lists, each group sorted by title. Lists
 * list their named views, and views are leaves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using System.Web.UI;
using System.Xml.Serialization;
using System.Web.UI.WebControls;

namespace ListItemEditor
{
    /// <summary>
    /// A custom provider for querying the local SharePoint site heirarchy to locate SharePoint lists.
    /// </summary>
    public class ListSiteMapProviderWSvc : ListSiteMapProvider
    {
        private GridViewDataSourceSettings _settings;

        public ListSiteMapProviderWSvc(GridViewDataSourceSettings settings)
        {
            _settings = settings;
        }

        /// <summary>
        /// The internal method that does the heavy lifting of locating the children of the supplied node.
        /// </summary>
        /// <param name="parent">the node to search</param>
        /// <returns>a list of associated child nodes</returns>
        protected override List<ListSiteMapNode> GetChildren(ListSiteMapNode parent)
        {
            List<ListSiteMapNode> children = new List<ListSiteMapNode>();

            switch (parent.NodeData.NodeType)
            {
                case ListSiteMapNodeType.Root:
                    // The trailing slash is trimmed so the node's key matches whether or not the
                    // setting ends in one.
                    string url = _settings.WebUrl.TrimEnd('/');
                    children.Add(new ListSiteMapNode(this, new ListSiteMapNodeData(ListSiteMapNodeType.WebApplication, url, url), parent));
                    break;

                case ListSiteMapNodeType.WebApplication:
                case ListSiteMapNodeType.Web:
                    // The WebApplication node queries the configured URL, while deeper web nodes
                    // query their own URL on a clone of the settings.
                    GridViewDataSourceSettings settings = _settings.Clone();
                    if (parent.NodeData.NodeType == ListSiteMapNodeType.Web)
                        settings.WebUrl = parent.NodeData.Url;

                    children.AddRange(
                        WscHelper.Current.GetSubwebs(settings)
                        .Select(wd => new ListSiteMapNode(this, new ListSiteMapNodeData(ListSiteMapNodeType.Web, wd.Url, wd.Title), parent)).OrderBy(n => n.Title));

                    // The scheme and server of the configured web URL are prepended to each list
                    // URL, including lists found in subwebs.
                    children.AddRange(
                        WscHelper.Current.GetWebLists(settings)
                        .Select(wl => new ListSiteMapNode(this, new ListSiteMapNodeData(ListSiteMapNodeType.List, AddHostToUrl(_settings.WebUrl, wl.Url), wl.Title), parent)).OrderBy(n => n.Title));

                    break;

                case ListSiteMapNodeType.List:
                    settings = _settings.Clone();
                    // Views are read from the web holding the list, its parent node, and the list
                    // is identified by its title.
                    settings.WebUrl = parent.ParentNode.Url;
                    settings.ListName = parent.NodeData.Title;

                    children.AddRange(
                        WscHelper.Current.GetListData(settings, false).Views
                        .Where(lv => !string.IsNullOrEmpty(lv.Name))
                        .Select(lv => new ListSiteMapNode(this, new ListSiteMapNodeData(ListSiteMapNodeType.View, AddHostToUrl(_settings.WebUrl, lv.Url), lv.Name), parent)).OrderBy(n => n.Title));

                    break;

                case ListSiteMapNodeType.View:
                    break;
            }

            return children;
        }

        private string AddHostToUrl(string templateUrl, string url)
        {
            return new Uri(templateUrl).GetComponents(UriComponents.SchemeAndServer, UriFormat.Unescaped).TrimEnd('/') + url;
        }
    }
}
