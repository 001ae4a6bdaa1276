/*
 * Helpers for hex text: splitting strings into fixed-size chunks, printing hex byte pairs with a
 * separator, turning characters or integers into uppercase hex digits, and parsing hex text back
 * into bytes or a big-endian Int32. The three separator formatters each go through Split with a
 * chunk size of two and then cut off the trailing separator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Vp790Calc
{
    public class HelpFunctions
    {
        public static List<string> Split(string str, int chunkSize)
        {
            List<string> list = new List<string>();

            for (int i = 0; i < str.Length; i += chunkSize)
            {
                // The last chunk is shortened to what remains, e.g. "ABCDE" with size 2 gives
                // "AB", "CD", "E".
                if (i + chunkSize > str.Length)
                {
                    chunkSize = str.Length - i;
                }
                list.Add(str.Substring(i, chunkSize));

            }
            return list;
        }

        public static string ConvertStringHexTo_0x(string str)
        {
            string strResult = "";
            foreach (var item in Split(str, 2))
            {
                strResult = strResult + string.Format("0x{0},", item);
            }
            // Drops the trailing comma; Math.Max lets an empty input return "" instead of failing,
            // e.g. "0A1B" gives "0x0A,0x1B".
            return strResult.Substring(0, Math.Max(0, strResult.Length - 1));
        }

        public static string ConvertStringHexTo_WhiteSpace(string str)
        {
            string strResult = "";
            foreach (var item in Split(str, 2))
            {
                strResult = strResult + string.Format("{0} ", item);
            }
            return strResult.Substring(0, Math.Max(0, strResult.Length - 1));
        }

        public static string ConvertStringHexTo_dolar(string str)
        {
            string strResult = "";
            foreach (var item in Split(str, 2))
            {
                strResult = strResult + string.Format("{0}$", item);
            }
            return strResult.Substring(0, Math.Max(0, strResult.Length - 1));
        }

        public static string StringAsciiToStringByteData(string str)
        {
            StringBuilder hexString = new StringBuilder();

            foreach (char c in str)
            {
                // Each char's UTF-16 code is printed as at least two hex digits, e.g. "AB" gives
                // "4142".
                int tmp = c;
                hexString.Append(tmp.ToString("X2"));
            }

            return hexString.ToString();
        }

        public static string IntToNumOfByteData(int Length, int numOfByte)
        {
            string strResult = null;

            // Writes numOfByte bytes, most significant first, two hex digits each; e.g. 258 with 2
            // bytes gives "01" then "02", so "0102". A numOfByte of zero or less returns null.
            for (int i = numOfByte; i > 0; i--)
            {
                if (i == 1)
                {
                    strResult = strResult + string.Format("{0:X2}", (Length & 0xff));
                    break;
                }
                strResult = strResult + string.Format("{0:X2}", (Length >> (i - 1) * 8) & 0xff);

            }
            return strResult;
        }
            
            
        public static byte[] StringHexToByteArray(string hex) 
        {
            int NumberChars = hex.Length;
            byte[] byteArray = new byte[NumberChars / 2];
            // Each two-digit pair, parsed in base 16, fills byteArray[i / 2], e.g. "0A1B" gives
            // {0x0A, 0x1B}.
            for (int i = 0; i < NumberChars; i += 2)
                byteArray[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);

            return byteArray;
        }

        public static int convertFromBytesToInt(byte[] array) 
        {
            // The bytes are taken as big-endian, so on little-endian machines they are reversed
            // before BitConverter reads the first four; e.g. {0, 0, 1, 2} gives 258.
            if (BitConverter.IsLittleEndian)
                array = array.Reverse().ToArray();
            return BitConverter.ToInt32(array, 0);
        } 

    }
}
