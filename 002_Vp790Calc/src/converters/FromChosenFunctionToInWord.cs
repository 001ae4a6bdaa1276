/*
 * Builds the sentence describing a chosen Subfunction call: values[0] is the subfunction,
 * values[1] the entered value and values[3] whether a sequence value is shown in hex. The sentence
 * starts with the description, and a sequence, discrete or string range on a single input
 * parameter decides what is appended. SeqText turns numeric sequence values into "to
 * decimal/hexadecimal value of" phrases by the parameter's type name. Unset values or a null
 * subfunction give an empty string.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Vp790Calc.converters
{
    class FromChosenFunctionToInWord:IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // empty string is bound until all values are loaded, which avoids
            // error messages in the diagnostic window about failure to convert null etc...
            if (values == null || values.Any(v => v == DependencyProperty.UnsetValue))
                return "";

            // Unlike ConvertFromInt2Hex, null entries other than the subfunction pass the guard,
            // so a missing entered value shows the bare description.
            if (values[0] == null)
                return "";

            string wordResult = "";

            Subfunction selectedSubfunction = null;
            if (values[0] != null)
            {
                selectedSubfunction = (Subfunction)values[0];
                wordResult += selectedSubfunction.Description;

                if (values[1]!=null)
                {
                    // Text is appended only for subfunctions with exactly one input parameter; any
                    // other shape returns the description alone.
                    if (selectedSubfunction.InputParameters.Count == 1 && (selectedSubfunction.InputParameters[0].Range as SequenceRange) != null)
                    {
                        wordResult += SeqText(selectedSubfunction.InputParameters[0].type, values[1], (bool)values[3]);
                    }
                    else if (selectedSubfunction.InputParameters.Count == 1 && (selectedSubfunction.InputParameters[0].Range as DiscreteRange) != null)
                    {
                        // For a Get subfunction the option is spliced in after the first ten
                        // characters, e.g. description "Get level of A" with option "Low" gives
                        // "Get level  Low  of A".
                        if (selectedSubfunction.Sub1 == "Get" && values[1] is DiscreteValue)
                        {
                            return wordResult.Substring(0,10) + " "+((DiscreteValue)values[1]).description+"  " + wordResult.Substring(10);
                        }
                        
                        else if ((values[1]) is DiscreteValue)
                        {
                            return wordResult + " to value: " + ((DiscreteValue)values[1]).description;
                        }
                        else
                        {
                            return "ERROR";
                        }
                        
                    }
                    else if (selectedSubfunction.InputParameters.Count == 1 && (selectedSubfunction.InputParameters[0].Range as StringRange) != null)
                    {
                        // String ranges append the entered value as is, through its ToString in
                        // concatenation.
                        return wordResult + " to value: " + values[1];
                    }
                    
                }
            }
            return wordResult;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }


        /// <summary>
        /// Formats numeric values by type name as ConvertFromInt2Hex does, but as phrase text;
        /// DiscreteValue or string values skip the switch.
        /// </summary>
        private string SeqText(string type, object value, bool isHex)
        {
            if (!(value is DiscreteValue) && !(value is string))
            { 
                switch (type)
                {
                        case "UWORD16":
                        UInt16 uInt16 = System.Convert.ToUInt16(value);
                        // e.g. UWORD16 with 300 and isHex gives " to hexadecimal value of 0x012C".
                        if (isHex)
                            return " to hexadecimal value of 0x" + uInt16.ToString("X4");
                        else
                            return " to decimal value of " + uInt16.ToString();
                    case "SWORD16":
                        Int16 sInt16 = System.Convert.ToInt16(value);
                        if (isHex)
                            return " to hexadecimal value of 0x" + sInt16.ToString("X4");
                        else
                            return " to decimal value of " + sInt16.ToString();
                    case "UWORD32":
                        UInt32 uInt32 = System.Convert.ToUInt32(value);
                        if (isHex)
                            return " to hexadecimal value of 0x" + uInt32.ToString("X8");
                        else
                            return " to decimal value of " + uInt32.ToString();
                        
                    case "SWORD32":
                        Int32 sInt32 = System.Convert.ToInt32(value);
                        if (isHex)
                            return " to hexadecimal value of 0x" + sInt32.ToString("X8");
                        else
                            return " to decimal value of " + sInt32.ToString();

                    case "BYTE":
                        // BYTE expects a boxed double; 256 or -1 give "ERROR", and hex is
                        // unpadded, e.g. 10 gives 0xA.
                        if ((double)value > 255 || (double)value < 0)
                        {
                            return "ERROR";
                        }
                        byte byteData = System.Convert.ToByte(value);
                        if (isHex)
                            return " to hexadecimal value of 0x" + byteData.ToString("X");
                        else
                            return " to decimal value of " + byteData.ToString();
     
                }
            }
            // Reached when value is a DiscreteValue or string, giving no phrase, or when the type
            // name matched no case, giving "ERROR".
            if (value is DiscreteValue || value is string)
            {
                return "";
            }
            
            return "ERROR";
        }
    }
}
