// Stand-in for the Silverlight runtime (System.Windows.Controls): only the members that
// SilverlightRotator's code and XAML use. Nothing is drawn.
namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
    }

    /// <summary>
    /// This Canvas keeps no Children collection, unlike Silverlight's Canvas.
    /// </summary>
    public class Canvas : FrameworkElement
    {
        public static double GetLeft(UIElement element)
        {
            return getValue<double>(element, "Canvas.Left");
        }

        public static void SetLeft(UIElement element, double length)
        {
            element._attached["Canvas.Left"] = length;
        }

        public static double GetTop(UIElement element)
        {
            return getValue<double>(element, "Canvas.Top");
        }

        public static void SetTop(UIElement element, double length)
        {
            element._attached["Canvas.Top"] = length;
        }

        public static int GetZIndex(UIElement element)
        {
            return getValue<int>(element, "Canvas.ZIndex");
        }

        public static void SetZIndex(UIElement element, int value)
        {
            element._attached["Canvas.ZIndex"] = value;
        }

        private static T getValue<T>(UIElement element, string property)
        {
            object value;
            return element._attached.TryGetValue(property, out value) ? (T)value : default(T);
        }
    }

    public class Border : FrameworkElement
    {
        public Media.Brush Background { get; set; }
    }

    public class Image : FrameworkElement
    {
    }

    public class Grid : FrameworkElement
    {
    }

    public class StackPanel : FrameworkElement
    {
    }

    public class TextBlock : FrameworkElement
    {
        /// <summary>
        /// Text stays null until set in this stub, unlike Silverlight, where it defaults to an
        /// empty string.
        /// </summary>
        public string Text { get; set; }
        public Media.Brush Foreground { get; set; }
    }
}
