// The half of RotateTest that the Silverlight build generates from RotateTest.xaml.
namespace SilverlightRotator
{
    public partial class RotateTest : System.Windows.Controls.UserControl
    {
        internal System.Windows.Media.Animation.Storyboard StoryboardImageMove;
        internal System.Windows.Controls.Canvas canvasRoot;

        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/SilverlightRotator;component/RotateTest.xaml", System.UriKind.Relative));
            this.StoryboardImageMove = ((System.Windows.Media.Animation.Storyboard)(this.FindName("StoryboardImageMove")));
            this.canvasRoot = ((System.Windows.Controls.Canvas)(this.FindName("canvasRoot")));
        }
    }
}
