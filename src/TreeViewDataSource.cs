/*
 * Fills a WinForms TreeView from a site map provider on demand. Each tree node gets a placeholder
 * child named "dummy" so it shows an expand sign, and the BeforeExpand handler swaps that
 * placeholder for the real child nodes when the node opens. Tree nodes and site map nodes point at
 * each other through Tag and UserData, which lets FindTreeNode and RefreshNode move between the
 * two. DataBind must run before any nodes exist or expand.
 */
using System;
using System.Linq;
using System.Web;
using System.Windows.Forms;

namespace ListItemEditor
{
    public class TreeViewDataSource
    {
        public class TreeViewDataSourceEventArgs : EventArgs
        {
            private TreeNode node;
            public TreeNode TreeNode
            {
                get
                {
                    return this.node;
                }
                set
                {
                    this.node = value;
                }
            }
        }

        private SiteMapProvider _provider;
        private TreeView _tree;

        /// <summary>
        /// Raised once for each tree node created, after its placeholder child has been added.
        /// </summary>
        public event EventHandler<TreeViewDataSourceEventArgs> TreeNodeDataBound;

        private bool showroot;
        public bool ShowRoot
        {
            get
            {
                return this.showroot;
            }
            set
            {
                this.showroot = value;
            }
        }

        public TreeViewDataSource(SiteMapProvider provider, TreeView tree)
        {
            this._provider = provider;
            this._tree = tree;
        }

        public void Disconnect()
        {
            this._tree.BeforeExpand -= new TreeViewCancelEventHandler(_tree_BeforeExpand);
        }

        public void DataBind()
        {
            this._tree.Nodes.Clear();
            // Removing the handler before adding it keeps a single subscription when DataBind runs
            // more than once.
            this._tree.BeforeExpand -= new TreeViewCancelEventHandler(_tree_BeforeExpand);
            this._tree.BeforeExpand  += new TreeViewCancelEventHandler(_tree_BeforeExpand);
            if (ShowRoot)
                CreateNode(this._provider.RootNode, this._tree.Nodes);
            else
            {
                // Without ShowRoot the root's children become top-level nodes. The root must then
                // be a ListSiteMapNode, or the cast throws.
                CreateChildNodes(this._tree.Nodes, (ListSiteMapNode)this._provider.RootNode);
            }
        }

        /// <summary>
        /// The provider must implement ISiteMapProviderRefreshable. An expanded node is rebuilt at
        /// once, while a collapsed one gets its placeholder back so it loads again on the next
        /// expand.
        /// </summary>
        public void RefreshNode(TreeNode node)
        {
            ListSiteMapNode listSiteMapNode = node.Tag as ListSiteMapNode;
            if (listSiteMapNode == null)
                return;

            ((ISiteMapProviderRefreshable)this._provider).RefreshNode(listSiteMapNode);

            node.Nodes.Clear();
            if (node.IsExpanded)
            {                
                CreateChildNodes(node.Nodes, listSiteMapNode);                
            }
            else
            {
                // Make sure we keep + on the node.
                AddDummyNode(node);
            }
        }

        public TreeNode FindTreeNode(string key)
        {
            ListSiteMapNode siteMapNode = this._provider.FindSiteMapNode(key) as ListSiteMapNode;
            if (siteMapNode == null) return null;
            return siteMapNode.UserData as TreeNode;
        }

        void _tree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode node = e.Node;
            // Children load only when the node has none or its first child is the placeholder. A
            // node whose site map node has no children stays empty and is tried again on each
            // expand.
            if (node.Nodes.Count <= 0 || node.Nodes[0].Text.Equals("dummy"))
            {
                // Remove the temp node if it is there.
                if (node.Nodes.Count > 0)
                {
                    node.Nodes.RemoveAt(0);
                }

                // Add the node's children to the node's child node list.
                ListSiteMapNode siteMapNode = node.Tag as ListSiteMapNode;
                if (siteMapNode != null)
                {
                    CreateChildNodes(node.Nodes, siteMapNode);
                }
            }

        }

        private void CreateNode(SiteMapNode siteMapNode, TreeNodeCollection nodeCollection)
        {
            TreeNode node = nodeCollection.Add(siteMapNode.Key, siteMapNode.Title);
            // Each created site map node must be a ListSiteMapNode, since the back link is stored
            // in its UserData.
            node.Tag = siteMapNode;
            ((ListSiteMapNode)siteMapNode).UserData = node;

            AddDummyNode(node);

            if (TreeNodeDataBound != null)
                TreeNodeDataBound(this, new TreeViewDataSourceEventArgs() { TreeNode = node });
        }

        private void CreateChildNodes(TreeNodeCollection nodes, ListSiteMapNode listNode)
        {
            foreach (SiteMapNode childNode in listNode.ChildNodes)
            {
                CreateNode(childNode, nodes);
            }
        }

        private void AddDummyNode(TreeNode node)
        {
            node.Nodes.Add("dummy", "dummy");
        }


    }
}
