/*
 * Lets a site map provider reload one SiteMapNode on request.
 */
using System.Web;

namespace ListItemEditor
{
    public interface ISiteMapProviderRefreshable
    {
        void RefreshNode(SiteMapNode node);
    }
}
