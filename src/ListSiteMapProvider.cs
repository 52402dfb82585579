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
    public class ListSiteMapProvider : SiteMapProvider, ISiteMapProviderRefreshable
    {
        /// <summary>
        /// Created lazily by RootNode; every other node hangs below it, so dropping it discards the
        /// whole loaded tree.
        /// </summary>
        private ListSiteMapNode _root;
        /// <summary>
        /// Null means the map is stale or not yet built; it is rebuilt from the loaded tree on the
        /// next lookup rather than updated piece by piece.
        /// </summary>
        private Dictionary<string, ListSiteMapNode> _nodeMap;

        /// <summary>
        /// Locate the SiteMapNode based on supplied URL. Rebuilds the dictionary if the dictionary is empty (has been flushed).
        /// </summary>
        /// <param name="rawUrl">the unique string used to create the node</param>
        /// <returns>the located node, or null (if not located)</returns>
        public override SiteMapNode FindSiteMapNode(string rawUrl)
        {
            EnsureNodeMap();

            // Normalized the same way the node keys are, so lookups match however the caller
            // spelled the address.
            rawUrl = ListSiteMapNodeData.NormalizeUrl(rawUrl);

            // Only nodes whose children have already been loaded can be found; a URL deeper than
            // the loaded tree returns null without triggering any loading.
            if (_nodeMap.ContainsKey(rawUrl))
                return _nodeMap[rawUrl];

            return null;
        }

        /// <summary>
        /// Return all of the child nodes of this node.
        /// </summary>
        /// <param name="node">the node to search</param>
        /// <returns>a populated list of child nodes</returns>
        public override SiteMapNodeCollection GetChildNodes(SiteMapNode node)
        {
            ListSiteMapNode listSiteMapNode = (ListSiteMapNode)node;

            // Children are loaded once and cached on the node until RefreshNode invalidates them.
            if (listSiteMapNode.ChildrenLoaded)
                return listSiteMapNode.ChildNodes;

            SiteMapNodeCollection smnc = new SiteMapNodeCollection(GetChildren(listSiteMapNode).ToArray());
            listSiteMapNode.ChildNodes = smnc;

            // Without this, nodes loaded after the map was built would never be found by
            // FindSiteMapNode.
            AddNodeIfMapExists(listSiteMapNode);

            return listSiteMapNode.ChildNodes;
        }

        /// <summary>
        /// Return the parent of this node.
        /// </summary>
        /// <param name="node">the node to search</param>
        /// <returns>the found node (should never return null)</returns>
        public override SiteMapNode GetParentNode(SiteMapNode node)
        {
            return node.ParentNode;
        }

        /// <summary>
        /// Return the root node.
        /// </summary>
        /// <returns>the found node</returns>
        protected override SiteMapNode GetRootNodeCore()
        {
            return RootNode;
        }

        /// <summary>
        /// Returns the root node of the tree of nodes.
        /// </summary>
        public override SiteMapNode RootNode
        {
            get
            {
                if (_root == null)
                {
                    // The root has an empty URL and title, so its key is empty and AddNodeToMap
                    // leaves it out of the dictionary.
                    _root = new ListSiteMapNode(this, new ListSiteMapNodeData(ListSiteMapNodeType.Root, string.Empty, string.Empty), null);
                }

                return _root;
            }
        }

        /// <summary>
        /// not used for list editing - always returns null
        /// </summary>
        public override SiteMapNode CurrentNode
        {
            get { return null; }
        }

        public void RefreshNode(SiteMapNode node)
        {
            ListSiteMapNode listSiteMapNode = (ListSiteMapNode)node;

            // The whole map is dropped rather than just this subtree, because stale descendants
            // would otherwise stay findable; it is rebuilt on the next lookup.
            listSiteMapNode.InvalidateChildren();
            InvalidateNodeMap();
        }

        /// <summary>
        /// The internal method that does the heavy lifting of locating the children of the supplied node.
        /// </summary>
        /// <param name="parent">the node to search</param>
        /// <returns>a list of associated child nodes</returns>
        protected virtual List<ListSiteMapNode> GetChildren(ListSiteMapNode parent)
        {
            List<ListSiteMapNode> children = new List<ListSiteMapNode>();

            switch (parent.NodeData.NodeType)
            {
                case ListSiteMapNodeType.Root:
                    // The default-zone response URL becomes the node URL, and
                    // GetWebApplicationFromUrl later matches on exactly this string, so the two
                    // expressions must stay identical.
                    children.AddRange(GetWebApplications().Select(wa => new ListSiteMapNode(this, new ListSiteMapNodeData(ListSiteMapNodeType.WebApplication, wa.AlternateUrls.GetResponseUrl(SPUrlZone.Default).Uri.AbsoluteUri, wa.Name), parent)));

                    break;

                case ListSiteMapNodeType.WebApplication:
                    // If no web application matches the URL, FirstOrDefault returns null and
                    // reading Sites throws.
                    children.AddRange((from SPSite s in GetWebApplicationFromUrl(parent.NodeData.Url).Sites
                                       select s).Select(s =>
                                       {
                                           // The title and URL are read into the node before
                                           // disposing, because the node keeps only strings and
                                           // the SPWeb and SPSite cannot be used afterwards.
                                           SPWeb web = s.RootWeb;
                                           try
                                           {
                                               ListSiteMapNode child = new ListSiteMapNode(this, new ListSiteMapNodeData(ListSiteMapNodeType.Web, web.Url, web.ServerRelativeUrl + " (" + web.Title + ")"), parent);
                                               return child;
                                           }
                                           finally
                                           {
                                               web.Dispose();
                                               s.Dispose();
                                           }
                                       })
                                       );

                    break;

                case ListSiteMapNodeType.Web:
                    // Uses the node's URL as the site address; SPSite resolves the collection and
                    // OpenWeb opens the web that the URL points to.
                    OpenUseWeb(parent.Url, delegate(SPWeb web)
                        {
                            children.AddRange((from SPWeb w in web.Webs
                                               select w)
                                               .Select(w =>
                                                   {
                                                       // Each subweb is disposed as soon as its strings are
                                                       // copied, so only the parent web stays open while
                                                       // the enumeration runs.
                                                       ListSiteMapNode child = new ListSiteMapNode(this, new ListSiteMapNodeData(ListSiteMapNodeType.Web, w.Url, w.Name + " (" + w.Title + ")"), parent);
                                                       w.Dispose();
                                                       return child;
                                                   }
                                               ).OrderBy(n => n.Title)
                            );
                            children.AddRange((from SPList l in web.Lists
                                               select l)
                                               .Select(l => new ListSiteMapNode(this, new ListSiteMapNodeData(ListSiteMapNodeType.List, web.Url.TrimEnd('/') + "/" + l.RootFolder.Url, l.Title), parent))
                                               .OrderBy(n => n.Title)
                            );
                        }
                    );

                    break;

                case ListSiteMapNodeType.List:
                    // The owning web is the parent node's URL, because a list node's own URL
                    // points at the list's root folder.
                    OpenUseWeb(parent.ParentNode.Url, delegate(SPWeb web)
                    {
                        // The list is looked up by its display title, since that is all the node
                        // keeps; two lists with the same title resolve to the same one.
                        children.AddRange((from SPView v in web.Lists[parent.Title].Views
                                           where !string.IsNullOrEmpty(v.Title)
                                           select v)
                                           .Select(v => new ListSiteMapNode(this, new ListSiteMapNodeData(ListSiteMapNodeType.View, web.Url.TrimEnd('/') + "/" + v.Url, v.Title), parent))
                                           .OrderBy(n => n.Title)
                        );

                    }
                    ); break;

                // Views are leaves.
                case ListSiteMapNodeType.View:
                    break;
            }

            return children;
        }

        private SPWebApplicationCollection GetWebApplications()
        {
            SPFarm f = SPFarm.Local;
            SPWebService ws = f.Services.GetValue<SPWebService>();

            return ws.WebApplications;
        }

        private SPWebApplication GetWebApplicationFromUrl(string url)
        {
            return GetWebApplications().FirstOrDefault(wa => wa.AlternateUrls.GetResponseUrl(SPUrlZone.Default).Uri.AbsoluteUri == url);
        }

        private delegate void UseWeb(SPWeb web);
        private void OpenUseWeb(string url, UseWeb useWeb)
        {
            // The site and web are opened only for the callback and disposed right after, so the
            // callback must not keep any SPWeb it receives.
            using (SPSite site = new SPSite(url))
            using (SPWeb web = site.OpenWeb())
            {
                useWeb(web);
            }
        }

        /// <summary>
        /// The object of this method is to ensure that all of the nodes that are currently in the tree are represented in the dictionary.  Also, because we are loading the children dynamically, they are likely to be loaded at a later point and added to the dictionary (by calling the AddNodeIfMapExists method).
        /// </summary>
        private void EnsureNodeMap()
        {
            // if the map has already been loaded, return
            if (_nodeMap != null) return;

            // Keys are compared case-insensitively, so URLs that differ only in case map to one
            // node, and the last one added wins.
            _nodeMap = new Dictionary<string, ListSiteMapNode>(StringComparer.OrdinalIgnoreCase);
            AddNodeToMap((ListSiteMapNode)RootNode);
        }

        /// <summary>
        /// Check whether the node map needs to be updated when the children are loaded.
        /// </summary>
        /// <param name="node">node to check</param>
        private void AddNodeIfMapExists(ListSiteMapNode node)
        {
            if (_nodeMap == null) return;
            AddNodeToMap(node);
        }

        /// <summary>
        /// Recursive function that first adds the current node and then calls itself for all loaded children of the node.
        /// </summary>
        /// <param name="node"></param>
        private void AddNodeToMap(ListSiteMapNode node)
        {
            // Indexer assignment, not Add, so a duplicate key replaces the earlier node instead of
            // throwing.
            if (!string.IsNullOrEmpty(node.Key))
                _nodeMap[node.Key] = node;

            // Recursion stops at unloaded nodes, so the map never triggers loading from
            // SharePoint.
            if (!node.ChildrenLoaded) return;

            foreach (ListSiteMapNode curNode in node.ChildNodes.Cast<ListSiteMapNode>())
            {
                AddNodeToMap(curNode);
            }
        }

        private void InvalidateNodeMap()
        {
            _nodeMap = null;
        }
    }
}
