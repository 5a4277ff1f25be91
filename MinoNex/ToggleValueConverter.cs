/*
 * Property grid converter that maps false to "Toggle" and true to "Value", and those two words
 * back to booleans.
 */
using System;
using System.ComponentModel;

namespace MinoNex
{
    internal class ToggleValueConverter : BooleanConverter
    {
        /// <summary>
        /// Index 0 holds the word for false and index 1 the word for true.
        /// </summary>
        private string[] values = { "Toggle", "Value" };

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (value is bool && destinationType == typeof(string))
            {
                // For example, false becomes "Toggle".
                return values[(bool)value ? 1 : 0];
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            string s = value as string;
            // The match is case-sensitive; any other text goes to BooleanConverter, which accepts
            // "True" and "False".
            if (values[0] == s)
            {
                return false;
            }
            if (values[1] == s)
            {
                return true;
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
