using System;
using System.Globalization;

namespace sollavex
{
    /// <summary>
    /// Formats a TimeSpan with the hh, mm, ss and fff parts of the format: "hh:mm:ss:fff" gives 00:00:01:500 for
    /// 1.5 s. Other values are formatted as usual.
    /// </summary>
    public class TimeSpanFormatter : IFormatProvider, ICustomFormatter
    {
        public object GetFormat(Type formatType)
        {
            return formatType == typeof(ICustomFormatter) ? this : null;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg is TimeSpan && !string.IsNullOrEmpty(format))
            {
                var span = (TimeSpan)arg;
                return format.Replace("hh", ((int)span.TotalHours).ToString("00", CultureInfo.InvariantCulture))
                    .Replace("mm", span.Minutes.ToString("00", CultureInfo.InvariantCulture))
                    .Replace("ss", span.Seconds.ToString("00", CultureInfo.InvariantCulture))
                    .Replace("fff", span.Milliseconds.ToString("000", CultureInfo.InvariantCulture));
            }
            var formattable = arg as IFormattable;
            if (formattable != null)
            {
                return formattable.ToString(format, CultureInfo.CurrentCulture);
            }
            return arg == null ? string.Empty : arg.ToString();
        }
    }
}
