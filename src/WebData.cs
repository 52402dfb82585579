/*
 * Carries a web's URL and title as two independent strings, both null until set.
 */
namespace ListItemEditor
{
    public class WebData
    {
        private string url;

        public string Url
        {
            get { return this.url; }
            set { this.url = value; }
        }

        private string title;

        public string Title
        {
            get { return this.title; }
            set { this.title = value; }
        }
    }
}
