/*
 * Turns a bound boolean into one of two numbers taken from a converter parameter written as
 * "true-false", with "1-0" as the default; converting back throws.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Beetle.Sl.EditorControl.Converters
{
    public class BooleanToOpacityConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string parameterText = "1-0";
            if (parameter != null) { parameterText = parameter.ToString(); }

            double tv = 1, fv = 0;
            // Any split other than exactly two parts, such as a negative number like "1--1", keeps
            // the defaults 1 and 0. A part that fails TryParse becomes 0 rather than keeping its
            // default.
            var parts = parameterText.Split('-');
            if (parts.Length == 2)
            {
                double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out tv);
                double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out fv);
            }

            var isChecked = value as bool?;
            // A null, non-boolean or false value yields the second number, so "0.5-0.2" returns
            // 0.5 for true and 0.2 otherwise.
            if (isChecked == null || !isChecked.Value) return fv;
            return tv;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
