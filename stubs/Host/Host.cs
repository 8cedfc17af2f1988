// Stand-in for the Silverlight plug-in that hosts the app in a web page: it starts App with the
// initParams from its command line, delivers the mouse input named there, runs the storyboards'
// clock and prints the screen as text. It draws nothing and fetches nothing.
//
//   SilverlightHost [key=value,key=value] [click:NAME|enter:NAME|leave:NAME[+...]] ...
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Media.Animation;

namespace SilverlightHost
{
    public class Host
    {
        private readonly FrameworkElement _root;

        public Host(string initParams)
        {
            SilverlightRotator.App app = new SilverlightRotator.App();
            app.raiseStartup(initParams.Split(',', StringSplitOptions.RemoveEmptyEntries)
                .Select(pair => pair.Split('=', 2))
                .ToDictionary(pair => pair[0], pair => pair[1]));
            _root = (FrameworkElement)app.RootVisual;
        }

        /// <summary>
        /// Delivers inputs such as "click:headGrid5+click:headGrid1" in order, then runs the clock
        /// until no storyboard is running, and returns the screen.
        /// </summary>
        public string Deliver(string inputs)
        {
            foreach (string input in inputs.Split('+'))
            {
                string[] kindAndName = input.Split(':');
                UIElement element = (UIElement)_root.FindName(kindAndName[1]);
                if (element == null) throw new ArgumentException("no element named " + kindAndName[1]);
                if (kindAndName[0] == "click") element.raiseMouseLeftButtonUp();
                else if (kindAndName[0] == "enter") element.raiseMouseEnter();
                else if (kindAndName[0] == "leave") element.raiseMouseLeave();
                else throw new ArgumentException("unknown input " + input);
            }
            Storyboard.runClock();
            return Screen();
        }

        /// <summary>
        /// The pages navigated to since the last screen, then a line per named element of the root
        /// with what is set of its Canvas position, size, visibility, text and colours.
        /// </summary>
        public string Screen()
        {
            StringBuilder screen = new StringBuilder();
            foreach (Uri uri in HtmlPage.Window._navigated)
                screen.AppendLine("navigate: " + uri);
            HtmlPage.Window._navigated.Clear();
            foreach (KeyValuePair<string, object> named in _root._nameScope)
            {
                UIElement element = named.Value as UIElement;
                if (element == null) continue;
                screen.Append(named.Key);
                foreach (KeyValuePair<string, object> attached in element._attached.OrderBy(pair => pair.Key))
                    screen.Append(" " + attached.Key + "=" + format(attached.Value));
                foreach (PropertyInfo property in element.GetType().GetProperties())
                {
                    object value = property.GetValue(element);
                    if (property.Name != "Name" && value != null && !value.Equals(double.NaN) && !value.Equals(Visibility.Visible))
                        screen.Append(" " + property.Name + "=" + format(value));
                }
                screen.AppendLine();
            }
            return screen.ToString();
        }

        private static string format(object value)
        {
            return value is double ? ((double)value).ToString("0.##", CultureInfo.InvariantCulture) : value.ToString();
        }

        public static void Main(string[] args)
        {
            Console.OutputEncoding = Encoding.UTF8;
            bool hasInitParams = args.Length > 0 && args[0].Contains('=');
            Host host = new Host(hasInitParams ? args[0] : "");
            Console.Write("== start\n" + host.Screen());
            foreach (string argument in args.Skip(hasInitParams ? 1 : 0))
                Console.Write("== " + argument + "\n" + host.Deliver(argument));
        }
    }
}
