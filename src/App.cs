/*
 * Chooses the root visual when the application starts, from the page entry of the startup
 * initParams.
 */
using System.Windows;

namespace SilverlightRotator
{
    /// <summary>
    /// Shows Page, or RotateTest when the initParams hold page=RotateTest.
    /// </summary>
    public class App : Application
    {
        public App()
        {
            this.Startup += this.Application_Startup;
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            string page;
            // A missing key or any other value, even the same word in other casing, gives Page.
            if (e.InitParams.TryGetValue("page", out page) && page == "RotateTest")
                this.RootVisual = new RotateTest();
            else
                this.RootVisual = new Page();
        }
    }
}
