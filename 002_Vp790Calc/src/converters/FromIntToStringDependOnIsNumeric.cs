/*
 * Multi-value converter between a long and its text form, with values [0] the number, [1] whether
 * to show decimal, [2] the width in bytes and [3] whether it is signed. Decimal mode prints the
 * number as is, while hex mode prefixes "0X" to a width-dependent hex string or to "ERROR".
 * Convert stores the last mode, sign and width in fields, and ConvertBack parses typed text with
 * those stored settings, so it depends on Convert having run first for the same binding. Text that
 * cannot be parsed comes back as 0.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Vp790Calc.converters
{
    class FromIntToStringDependOnIsNumeric : IMultiValueConverter
    {
        #region Private Members

        /// <summary>
        /// These are set only by Convert and read by ConvertBack. Before any Convert they hold
        /// false and 0, which selects the hex path with width 0, and that path returns 0.
        /// </summary>
        private bool IsSigned;
        private bool IsNumeric;
        private int NumOfByte;

        #endregion

        #region Public Methods

        /// <summary>
        /// If values[1] is true, that means that we have numeric value
        /// we convert int value in values[0] to numeric string else
        /// we convert it in hex representation
        /// </summary>
        /// <param name="values">int</param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values == null || values.Any(v => v == null || v == DependencyProperty.UnsetValue))
            {
                return "";
            }

            IsSigned = (bool)values[3];
            IsNumeric = (bool)values[1];
            NumOfByte = (int)values[2];
            if ((bool)values[1])
            {
                // These are unbox casts: values[0] must be boxed as long and values[2] as int, or
                // the cast throws.
                return ((long)values[0]).ToString();
            }
            else
            {
                // Example: 255 in hex mode, 1 byte, unsigned gives "0XFF", while a negative
                // unsigned value gives "0XERROR".
                return "0X" + ConvertFromIntToHex((long)values[0], (int)values[2], (bool)values[3]);
            }

        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            string hex = (string)value;
            if (IsNumeric)
            {
                long intIfNumeric;
                // In decimal mode anything long.TryParse rejects, such as "12a" or an empty
                // string, becomes 0.
                if (long.TryParse(hex, out intIfNumeric))
                {
                    return new object[] { intIfNumeric };
                }
                else
                {
                    return new object[] { 0L };
                }
            }
            else
            {
                // Accepted hex prefixes are "0x", "0X" and "$", and text without one is parsed as
                // bare hex digits.
                if (hex.StartsWith("0x") || hex.StartsWith("$") || hex.StartsWith("0X"))
                {
                    if (hex.StartsWith("0x") || hex.StartsWith("0X"))
                    {
                        hex = hex.Substring(2);
                    }
                    else
                    {
                        hex = hex.Substring(1);
                    }
                }
                // Returns one value, for the first binding only. For example, "$FF" with 1 byte
                // gives -1 when signed and 255 when unsigned.
                return new object[] { convertFromHexStringToDecimal(hex, IsSigned, NumOfByte) };
            }

        }
        #endregion

        #region Private Methods

        private string ConvertFromIntToHex(long value, int NumOfByte, bool IsSigned)
        {
            if (IsSigned == false)
            {

                // The unsigned path rejects negatives up front, so each width case only needs the
                // upper bound.
                if (value < 0) return "ERROR";
                switch (NumOfByte)
                {
                    case 1:
                        // Width 1 uses format "X" with no padding, so 10 gives "A". Widths 2 and 4
                        // pad to 4 and 8 digits, so 10 gives "000A" or "0000000A".
                        if (value >= 0 && value < 0x100)
                        {
                            byte mybyte = System.Convert.ToByte(value);
                            return mybyte.ToString("X");
                        }
                        return "ERROR";

                    case 2:
                        if (value < 0x10000)
                            return System.Convert.ToUInt16(value).ToString("X4");
                        return "ERROR";
                    case 4:
                        if (value <= 0xFFFFFFFF)
                            return System.Convert.ToUInt32(value).ToString("X8");
                        return "ERROR";

                    default:
                        return "ERROR";
                }
            }
            else
            {
                // Signed values print as the two's complement of the chosen width, so -1 gives
                // "FF", "FFFF" or "FFFFFFFF" for 1, 2 or 4 bytes.
                switch (NumOfByte)
                {
                    case 1:
                        return System.Convert.ToSByte(value).ToString("X");
                    case 2:
                        return System.Convert.ToInt16(value).ToString("X4");
                    case 4:
                        return System.Convert.ToInt32(value).ToString("X8");
                    default:
                        return "ERROR";
                }
            }
        }

        /// <summary>
        /// Inverse of the hex formatting: parses base-16 text into a signed or unsigned type of the
        /// given width, widened to long.
        /// </summary>
        private long convertFromHexStringToDecimal(string value, bool isSigned, int NumOfBytes)
        {
            long retVal;
            if (isSigned)
            {
                switch (NumOfBytes)
                {
                    case 1:
                        try
                        {
                            // Signed parsing reads the digits as two's complement, so "80" gives
                            // -128 and "7F" gives 127. Parse or range failures fall back to 0.
                            retVal = System.Convert.ToSByte(value, 16);
                        }
                        catch (Exception)
                        {

                            retVal = 0;
                        }
                        break;
                    case 2:
                        try
                        {
                            retVal = System.Convert.ToInt16(value,16);
                        }
                        catch (Exception)
                        {

                            retVal = 0;
                        }
                        break;
                    case 4:
                        try
                        {
                            retVal = System.Convert.ToInt32(value, 16);
                        }
                        catch (Exception)
                        {

                            retVal = 0;
                        }
                        break;
                    // Widths other than 1, 2 or 4 return 0 without parsing.
                    default:
                        return 0;
                }

            }
            else
            {
                switch (NumOfBytes)
                {
                    case 1:
                        try
                        {
                            retVal = System.Convert.ToByte(value, 16);
                        }
                        catch (Exception)
                        {

                            retVal = 0;
                        }
                        break;
                    case 2:
                        try
                        {
                            retVal = System.Convert.ToUInt16(value, 16);
                        }
                        catch (Exception)
                        {

                            retVal = 0;
                        }
                        break;
                    case 4:
                        try
                        {
                            // ToUInt32 results up to 4294967295 fit in a long without a sign
                            // change.
                            retVal = System.Convert.ToUInt32(value, 16);
                        }
                        catch (Exception)
                        {

                            retVal = 0;
                        }
                        break;
                    default:
                        return 0;
                }
            }
            return retVal;
        }

        #endregion
    }
}
