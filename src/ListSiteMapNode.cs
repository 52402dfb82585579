using System;
using System.Web;

namespace ListItemEditor
{
    public enum ListSiteMapNodeType
    {
        Root = 0,
        WebApplication = 1,
        Web = 2,
        List = 3,
        View = 4,
    }

    public class ListSiteMapNodeData
    {
        public ListSiteMapNodeData(ListSiteMapNodeType nodeType, string url, string title)
        {
            NodeType = nodeType;
            Url = url;
            Title = title;
        }

        public ListSiteMapNodeType NodeType { get; private set; }
        public string Url { get; private set; }
        public string Title { get; private set; }

        /// <summary>
        /// The node key: escaped and unescaped spellings and a trailing '/' give one key (the node
        /// map compares keys ignoring case).
        /// </summary>
        public static string NormalizeUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
                return string.Empty;
            return Uri.UnescapeDataString(url.Trim()).TrimEnd('/');
        }
    }

    /// <summary>
    /// A site tree node that keeps its parent and its loaded children itself, since the provider
    /// answers GetParentNode from the node and GetChildNodes stores the children on it.
    /// </summary>
    public class ListSiteMapNode : SiteMapNode
    {
        private ListSiteMapNodeData nodeData;
        private SiteMapNode parent;
        private SiteMapNodeCollection children;

        public ListSiteMapNode(SiteMapProvider provider, ListSiteMapNodeData data, ListSiteMapNode parent)
            : base(provider, ListSiteMapNodeData.NormalizeUrl(data.Url), data.Url, data.Title)
        {
            this.nodeData = data;
            this.parent = parent;
        }

        public ListSiteMapNodeData NodeData
        {
            get { return this.nodeData; }
        }

        public object UserData { get; set; }

        public override SiteMapNode ParentNode
        {
            get { return this.parent; }
            set { this.parent = value; }
        }

        public bool ChildrenLoaded
        {
            get { return this.children != null; }
        }

        /// <summary>
        /// Loads through the provider until the children are set.
        /// </summary>
        public override SiteMapNodeCollection ChildNodes
        {
            get { return this.children ?? this.Provider.GetChildNodes(this); }
            set { this.children = value; }
        }

        public void InvalidateChildren()
        {
            this.children = null;
        }
    }
}
