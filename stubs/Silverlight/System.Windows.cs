// Stand-in for the Silverlight runtime (System.Windows): only the members that SilverlightRotator's
// code and XAML use. Application.LoadComponent reads a component's embedded XAML.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Linq;

namespace System.Windows
{
    public enum Visibility
    {
        Visible,
        Collapsed
    }

    public struct Duration
    {
        internal readonly TimeSpan _timeSpan;

        public Duration(TimeSpan timeSpan)
        {
            _timeSpan = timeSpan;
        }
    }

    public class UIElement
    {
        // Attached values by "Owner.Property", such as "Canvas.Left".
        internal readonly Dictionary<string, object> _attached = new Dictionary<string, object>();

        public Visibility Visibility { get; set; }

        public event MouseButtonEventHandler MouseLeftButtonUp;
        public event MouseEventHandler MouseEnter;
        public event MouseEventHandler MouseLeave;

        internal void raiseMouseLeftButtonUp()
        {
            if (MouseLeftButtonUp != null) MouseLeftButtonUp(this, new MouseButtonEventArgs());
        }

        internal void raiseMouseEnter()
        {
            if (MouseEnter != null) MouseEnter(this, new MouseEventArgs());
        }

        internal void raiseMouseLeave()
        {
            if (MouseLeave != null) MouseLeave(this, new MouseEventArgs());
        }
    }

    public class FrameworkElement : UIElement
    {
        // The x:Names of the XAML that this element was loaded from, shared by all its elements.
        internal Dictionary<string, object> _nameScope;

        public string Name { get; set; }
        public double Width { get; set; } = double.NaN;
        public double Height { get; set; } = double.NaN;

        public object FindName(string name)
        {
            object found = null;
            if (_nameScope != null) _nameScope.TryGetValue(name, out found);
            return found;
        }
    }

    public delegate void StartupEventHandler(object sender, StartupEventArgs e);

    public sealed class StartupEventArgs : EventArgs
    {
        internal StartupEventArgs(IDictionary<string, string> initParams)
        {
            InitParams = initParams;
        }

        public IDictionary<string, string> InitParams { get; private set; }
    }

    public class Application
    {
        private static readonly XNamespace _x = "http://schemas.microsoft.com/winfx/2006/xaml";

        public UIElement RootVisual { get; set; }

        public event StartupEventHandler Startup;

        internal void raiseStartup(IDictionary<string, string> initParams)
        {
            if (Startup != null) Startup(this, new StartupEventArgs(initParams));
        }

        /// <summary>
        /// Loads "/Assembly;component/Path.xaml", embedded under Path.xaml, into the component: the
        /// root element is the component, every child element is created, its x:Name goes into one
        /// namescope and its event attributes are connected to the component's methods.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] assemblyAndPath = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            using (Stream xaml = Assembly.Load(assemblyAndPath[0]).GetManifestResourceStream(assemblyAndPath[1]))
            {
                loadElement(XElement.Load(xaml), component, component, new Dictionary<string, object>());
            }
        }

        private static void loadElement(XElement xaml, object element, object component, Dictionary<string, object> nameScope)
        {
            FrameworkElement frameworkElement = element as FrameworkElement;
            if (frameworkElement != null) frameworkElement._nameScope = nameScope;
            foreach (XAttribute attribute in xaml.Attributes())
            {
                if (attribute.Name == _x + "Name")
                {
                    nameScope.Add(attribute.Value, element);
                    if (frameworkElement != null) frameworkElement.Name = attribute.Value;
                }
                else if (attribute.Name.Namespace == XNamespace.None)
                {
                    setMember(element, attribute.Name.LocalName, attribute.Value, component);
                }
            }
            foreach (XElement child in xaml.Elements())
            {
                string name = child.Name.LocalName;
                // Resources are loaded as the element's own children; other property elements, such
                // as RenderTransform and RowDefinitions, only draw or lay out.
                if (name.EndsWith(".Resources"))
                    loadElement(child, element, component, nameScope);
                else if (!name.Contains('.'))
                    loadElement(child, Activator.CreateInstance(findType(name)), component, nameScope);
            }
        }

        private static void setMember(object element, string name, string value, object component)
        {
            string[] ownerAndProperty = name.Split('.');
            EventInfo memberEvent = element.GetType().GetEvent(name);
            PropertyInfo property = element.GetType().GetProperty(name);
            if (ownerAndProperty.Length == 2)
            {
                // An attached property such as Canvas.Left, set where its owner has a Set method.
                MethodInfo setter = findType(ownerAndProperty[0]).GetMethod("Set" + ownerAndProperty[1]);
                if (setter != null) setter.Invoke(null, new[] { element, convert(value, setter.GetParameters()[1].ParameterType) });
            }
            else if (memberEvent != null)
            {
                MethodInfo handler = component.GetType().GetMethod(value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (handler == null) throw new MissingMethodException(component.GetType().FullName, value);
                memberEvent.AddEventHandler(element, Delegate.CreateDelegate(memberEvent.EventHandlerType, component, handler));
            }
            else if (property != null)
            {
                property.SetValue(element, convert(value, property.PropertyType));
            }
            // Any other attribute, such as Margin or Opacity, only lays out or draws.
        }

        private static object convert(string value, Type type)
        {
            if (type == typeof(Brush)) return new SolidColorBrush(Color.parse(value));
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        private static Type findType(string name)
        {
            return typeof(Application).Assembly.GetExportedTypes().First(type => type.Name == name);
        }
    }
}
