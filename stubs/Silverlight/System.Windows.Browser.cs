// Stand-in for the Silverlight runtime (System.Windows.Browser): the page's window records where
// the app navigates; the host prints it and nothing is fetched.
using System.Collections.Generic;

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public sealed class HtmlWindow
    {
        internal readonly List<Uri> _navigated = new List<Uri>();

        internal HtmlWindow()
        {
        }

        public void Navigate(Uri navigateToUri)
        {
            _navigated.Add(navigateToUri);
        }
    }
}
