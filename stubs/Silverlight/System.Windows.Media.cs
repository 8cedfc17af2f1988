// Stand-in for the Silverlight runtime (System.Windows.Media and .Animation): only the members
// that SilverlightRotator's code and XAML use. Storyboards run on a virtual clock that the host
// advances.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace System.Windows.Media
{
    public struct Color
    {
        private byte _a, _r, _g, _b;

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { _a = a, _r = r, _g = g, _b = b };
        }

        // "#AARRGGBB" or a colour name such as White.
        internal static Color parse(string value)
        {
            int argb = value.StartsWith('#') ? (int)uint.Parse(value.Substring(1), NumberStyles.HexNumber) : Drawing.Color.FromName(value).ToArgb();
            return FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
        }

        public override string ToString()
        {
            return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", _a, _r, _g, _b);
        }
    }

    public class Brush
    {
    }

    public sealed class SolidColorBrush : Brush
    {
        private readonly Color _color;

        public SolidColorBrush(Color color)
        {
            _color = color;
        }

        public override string ToString()
        {
            return _color.ToString();
        }
    }
}

namespace System.Windows.Media.Animation
{
    public sealed class Storyboard
    {
        // The UI thread's one clock, in virtual time, and the storyboards running on it.
        private static readonly List<Storyboard> _running = new List<Storyboard>();
        private static TimeSpan _now;
        private TimeSpan _end;

        public Duration Duration { get; set; }

        public event EventHandler Completed;

        // Starts the storyboard, or starts it over when it is running.
        public void Begin()
        {
            _end = _now + Duration._timeSpan;
            _running.Remove(this);
            _running.Add(this);
        }

        // Runs the clock until no storyboard is running: each run ends after its Duration and then
        // raises Completed once.
        internal static void runClock()
        {
            while (_running.Count > 0)
            {
                Storyboard next = _running.OrderBy(storyboard => storyboard._end).First();
                _running.Remove(next);
                _now = next._end;
                if (next.Completed != null) next.Completed(next, EventArgs.Empty);
            }
        }
    }
}
