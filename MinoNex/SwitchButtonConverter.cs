/*
 * Boolean converter for the property grid that shows false as "Switch" and true as "Button" and
 * parses those two words back to booleans.
 */
using System;
using System.ComponentModel;

namespace MinoNex
{

    //objetti di conversione interna... usata (via attributo prima della dichiarazione del tippo nel control)
    // semplice da interpretare... 
    internal class SwitchButtonConverter : BooleanConverter
    {

        /// <summary>
        /// Index 0 holds the word for false and index 1 the word for true.
        /// </summary>
        private string[] values = { "Switch", "Button" };

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (value is bool && destinationType == typeof(string))
            {
                // For example, true becomes "Button".
                return values[(bool)value ? 1 : 0];
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // Non-string input becomes null, matches neither word and is handed to
            // BooleanConverter.
            string s = value as string;
            // The match is exact and case-sensitive; other text, such as "True", is left to
            // BooleanConverter.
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
