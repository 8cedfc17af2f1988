// Stand-in for the Silverlight runtime (System.Windows.Input): only the members that
// SilverlightRotator's code uses. The host raises the mouse events.
namespace System.Windows.Input
{
    public delegate void MouseEventHandler(object sender, MouseEventArgs e);

    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);

    public class MouseEventArgs : EventArgs
    {
        internal MouseEventArgs()
        {
        }
    }

    public sealed class MouseButtonEventArgs : MouseEventArgs
    {
        internal MouseButtonEventArgs()
        {
        }
    }
}
