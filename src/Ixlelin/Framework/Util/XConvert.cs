/*
 * Converts values to and from strings with the invariant culture, turning parse failures into 0
 * and the minimum date into "".
 */
using System;
using System.Globalization;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework.Util
{
    public class XConvert : BLogic
    {
        public string ToString(object value)
        {
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public decimal ToDecimal(string text)
        {
            decimal value;
            // NumberStyles.Number accepts a sign and group separators, so "-1,234.5" gives
            // -1234.5; unparsable text gives 0.
            decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out value);
            return value;
        }

        public string ToDateTimeString(DateTime value)
        {
            return value == DateTime.MinValue ? "" : value.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
