// The half of Page that the Silverlight build generates from Page.xaml.
namespace SilverlightRotator
{
    public partial class Page : System.Windows.Controls.UserControl
    {
        internal System.Windows.Media.Animation.Storyboard StoryboardImageMove;
        internal System.Windows.Controls.Canvas canvasRoot;
        internal System.Windows.Controls.TextBlock showTitleTextBlock;
        internal System.Windows.Controls.TextBlock refShowTitleTextBlock;

        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/SilverlightRotator;component/Page.xaml", System.UriKind.Relative));
            this.StoryboardImageMove = ((System.Windows.Media.Animation.Storyboard)(this.FindName("StoryboardImageMove")));
            this.canvasRoot = ((System.Windows.Controls.Canvas)(this.FindName("canvasRoot")));
            this.showTitleTextBlock = ((System.Windows.Controls.TextBlock)(this.FindName("showTitleTextBlock")));
            this.refShowTitleTextBlock = ((System.Windows.Controls.TextBlock)(this.FindName("refShowTitleTextBlock")));
        }
    }
}
