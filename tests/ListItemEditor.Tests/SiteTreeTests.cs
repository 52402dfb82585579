using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using ListItemEditor.UI;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Xunit;

namespace ListItemEditor.Tests
{
    /// <summary>
    /// The site tree: TreeViewDataSource over ListSiteMapProvider on the farm stand-in.
    /// </summary>
    [Collection("Farm")]
    public class SiteTreeTests : IDisposable
    {
        private readonly ListSiteMapProvider provider = new ListSiteMapProvider();
        private readonly TreeView tree = new TreeView();
        private readonly TreeViewDataSource source;

        public SiteTreeTests()
        {
            SPFarm.Reload();
            source = new TreeViewDataSource(provider, tree);
            source.DataBind();
        }

        public void Dispose()
        {
            tree.Dispose();
        }

        private static ListSiteMapNode Node(TreeNode node)
        {
            return (ListSiteMapNode)node.Tag;
        }

        private static bool IsUnloaded(TreeNode node)
        {
            return node.Nodes.Count == 1 && node.Nodes[0].Text == "dummy" && !Node(node).ChildrenLoaded;
        }

        /// <summary>Expands the web application and the root web of its first site.</summary>
        private TreeNode ExpandToWeb()
        {
            TreeNode app = tree.Nodes[0];
            app.Expand();
            TreeNode web = app.Nodes.Cast<TreeNode>().First();
            web.Expand();
            return web;
        }

        [Fact]
        public void ChildrenLoadOnlyOnExpandAndKnowTheirParents()
        {
            // Bound without the root: the web applications are the top level, each unloaded.
            Assert.NotEmpty(tree.Nodes);
            Assert.All(tree.Nodes.Cast<TreeNode>(), n => Assert.True(IsUnloaded(n)));
            Assert.Equal(ListSiteMapNodeType.WebApplication, Node(tree.Nodes[0]).NodeData.NodeType);

            TreeNode web = ExpandToWeb();
            Assert.Equal(ListSiteMapNodeType.Web, Node(web).NodeData.NodeType);
            Assert.True(Node(web).ChildrenLoaded);
            TreeNode list = web.Nodes.Cast<TreeNode>().First(n => Node(n).NodeData.NodeType == ListSiteMapNodeType.List);
            Assert.True(IsUnloaded(list));

            list.Expand();
            TreeNode view = list.Nodes[0];
            Assert.Equal(ListSiteMapNodeType.View, Node(view).NodeData.NodeType);

            // Parent chain up to the root, through the node and through the provider.
            Assert.Same(Node(list), Node(view).ParentNode);
            Assert.Same(Node(web), provider.GetParentNode(Node(list)));
            Assert.Same(Node(tree.Nodes[0]), Node(web).ParentNode);
            Assert.Same(provider.RootNode, Node(tree.Nodes[0]).ParentNode);
            Assert.Null(provider.RootNode.ParentNode);

            // Views are leaves: expanding one loads nothing.
            view.Expand();
            Assert.Empty(view.Nodes);
        }

        [Fact]
        public void LoadedNodesAreFoundUnderAnySpellingOfTheirUrl()
        {
            TreeNode web = ExpandToWeb();
            TreeNode list = web.Nodes.Cast<TreeNode>().Single(n => n.Text == "Documents");
            string url = Node(list).Url;
            Assert.Contains(" ", url);

            Assert.Same(Node(list), provider.FindSiteMapNode(url));
            Assert.Same(Node(list), provider.FindSiteMapNode(url.Replace(" ", "%20").ToUpperInvariant() + "/"));
            Assert.Same(list, source.FindTreeNode(url));
            Assert.Null(provider.FindSiteMapNode(url + "/nothing"));
            Assert.Null(new ListSiteMapProvider().FindSiteMapNode(url));

            // A view of a list not yet expanded is not found, and looking does not load it.
            string viewUrl = FindLoaded(new ListSiteMapProvider(), url).ChildNodes[0].Url;
            Assert.Null(provider.FindSiteMapNode(viewUrl));
            Assert.False(Node(list).ChildrenLoaded);
            list.Expand();
            Assert.Same(list.Nodes[0].Tag, provider.FindSiteMapNode(viewUrl));
        }

        /// <summary>Loads the path to url in a provider of its own, the way the tree does.</summary>
        private static ListSiteMapNode FindLoaded(ListSiteMapProvider other, string url)
        {
            SiteMapNode node = other.RootNode.ChildNodes[0].ChildNodes[0];
            return (ListSiteMapNode)node.ChildNodes.Cast<SiteMapNode>().First(n => n.Url == url);
        }

        [Fact]
        public void RefreshNodeReloadsTheChildren()
        {
            TreeNode web = ExpandToWeb();
            TreeNode list = web.Nodes.Cast<TreeNode>().Single(n => n.Text == "Documents");
            ListSiteMapNode oldList = Node(list);
            list.Expand();
            int views = list.Nodes.Count;
            using (SPSite site = new SPSite(Node(web).Url))
            using (SPWeb spWeb = site.OpenWeb())
                spWeb.Lists["Documents"].Views.Add("Added", new StringCollection(), null, 30, true, false);

            // Loaded children stay as they are until the node is refreshed.
            list.Collapse();
            list.Expand();
            Assert.Equal(views, list.Nodes.Count);

            // An expanded node is reloaded at once, and the map finds the new nodes.
            source.RefreshNode(list);
            Assert.Equal(views + 1, list.Nodes.Count);
            TreeNode added = list.Nodes.Cast<TreeNode>().Single(n => n.Text == "Added");
            Assert.Same(added, source.FindTreeNode(Node(added).Url));

            // A collapsed node is left unloaded until it is expanded again; its old nodes are
            // replaced by new ones.
            web.Collapse();
            source.RefreshNode(web);
            Assert.True(IsUnloaded(web));
            Assert.Null(provider.FindSiteMapNode(oldList.Url));
            web.Expand();
            TreeNode newList = web.Nodes.Cast<TreeNode>().Single(n => n.Text == "Documents");
            Assert.NotSame(oldList, Node(newList));
            Assert.Same(Node(newList), provider.FindSiteMapNode(oldList.Url));
        }
    }

    /// <summary>In the Farm collection only to run apart from the other windows.</summary>
    [Collection("Farm")]
    public class MultiSelectEditingTests
    {
        [Fact]
        public void MultiSelectEditorTakesFocusUnderMono()
        {
            // Focusing hides the caret through user32's HideCaret (libuser32.so here).
            List<Exception> errors = new List<Exception>();
            ThreadExceptionEventHandler handler = (s, e) => errors.Add(e.Exception);
            Application.ThreadException += handler;
            try
            {
                using (Form form = new Form())
                {
                    DataGridViewMultiSelectEditingControl editor = new DataGridViewMultiSelectEditingControl();
                    form.Controls.Add(editor);
                    form.Show();
                    editor.Focus();

                    Assert.Empty(errors);
                    Assert.True(editor.Focused);
                }
            }
            finally
            {
                Application.ThreadException -= handler;
            }
        }
    }
}
