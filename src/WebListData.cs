/*
 * Carries a list's title and URL as plain settable strings with no checks, both null until
 * assigned.
 */
namespace ListItemEditor
{
    public class WebListData
    {
        string title;
        public string Title
        {
            get { return this.title; }
            set { this.title = value; }
        }
        string url;
        public string Url
        {
            get { return this.url;  }
            set { this.url= value; }
        }
    }
}
