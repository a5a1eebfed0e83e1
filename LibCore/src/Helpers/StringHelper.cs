/*
 * Static string helpers for settings text, grouped in regions. They cover finding a value after a
 * regex key and a separator, bit-exact hex encoding of doubles, blank tests and trimming, text
 * forms of Size, Point and Rectangle, enum lookup by name, and small file helpers. The typed
 * GetKeyValue_ variants all call a string GetKeyValue and then convert, returning a sentinel such
 * as int.MinValue or false when nothing is found. Value extraction and key/value parsing rely on
 * TrimOutside, which strips only spaces and tabs. The class holds no state.
 */
using System;
using System.Collections.Generic;

using System.Text;
using System.Text.RegularExpressions;

using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;


namespace LibCore.Helpers
{
    public class StringHelper
    {
        #region GetKeyValue....

        /// <summary>
        /// Finds the first regex match of a_Key, then the first value separator at or after the
        /// start of that match, and returns the text after it, up to but not including the next end
        /// delimiter or the end of input, with outer spaces and tabs trimmed. Example: "a=1; b=2"
        /// with key "b", separator "=" and delimiter ";" matches at 5, finds the separator at 6,
        /// gets j = -1 and then 8, and returns "2". Any empty argument, no match or no separator
        /// gives null.
        /// </summary>
        public static string GetKeyValue(string a_InputString, string a_Key, string a_ValueSeparators, string a_EndDelimiters)
        {
            if (a_InputString == null || a_InputString.Length == 0) return null;
            if (a_Key == null || a_Key.Length == 0) return null;
            if (a_ValueSeparators == null || a_ValueSeparators.Length == 0) return null;
            if (a_EndDelimiters == null || a_EndDelimiters.Length == 0) return null;

            // a_Key is a regular expression, so characters such as '.' or '+' keep their regex
            // meaning.
            Regex l_Regex = new Regex(a_Key);
            Match l_Match = l_Regex.Match(a_InputString);

            if (l_Match.Success)
            {
                int i;
                i = a_InputString.IndexOfAny(a_ValueSeparators.ToCharArray(), l_Match.Index);

                // IndexOfAny returns -1 when no separator follows; that is the only possible value
                // below the match index.
                if (i < l_Match.Index) return null;

                i++;
                int j;
                j = a_InputString.IndexOfAny(a_EndDelimiters.ToCharArray(), i);

                // With no end delimiter the value runs to the end of the input, and j points one
                // past the last character until the decrement below.
                if (j == -1) j = a_InputString.Length;

                // j now indexes the last character of the value, so its length is j - i + 1. A
                // delimiter right after the separator, or a separator at the very end, gives
                // length 0 and an empty value.
                j--;

                string l_Value;
                l_Value = a_InputString.Substring(i, j - i + 1);
                return TrimOutside(l_Value);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Does the same search as the culture-free overload, but before cutting the value it
        /// replaces every '.' in the input with the culture's decimal separator, so "x=1.5" read
        /// with a comma culture yields "1,5". i and j are found before the replacement, so they
        /// only line up with a one-character decimal separator. A null culture throws.
        /// </summary>
        public static string GetKeyValue(CultureInfo a_CultureInfo, string a_InputString, string a_Key, string a_ValueSeparators, string a_EndDelimiters)
        {
            if (a_InputString == null || a_InputString.Length == 0) return null;
            if (a_Key == null || a_Key.Length == 0) return null;
            if (a_ValueSeparators == null || a_ValueSeparators.Length == 0) return null;
            if (a_EndDelimiters == null || a_EndDelimiters.Length == 0) return null;

            Regex l_Regex = new Regex(a_Key);
            Match l_Match = l_Regex.Match(a_InputString);

            if (l_Match.Success)
            {
                int i;
                i = a_InputString.IndexOfAny(a_ValueSeparators.ToCharArray(), l_Match.Index);

                if (i < l_Match.Index) return null;

                i++;
                int j;
                j = a_InputString.IndexOfAny(a_EndDelimiters.ToCharArray(), i);

                if (j == -1) j = a_InputString.Length;

                j--;

                string l_DecimalSeparator;
                l_DecimalSeparator = a_CultureInfo.NumberFormat.NumberDecimalSeparator;

                a_InputString = a_InputString.ToString(a_CultureInfo);

                // The replacement covers the whole input, not just the value, but only the range
                // from i to j is returned.
                a_InputString = a_InputString.Replace(@".", l_DecimalSeparator);

                string l_Value;
                l_Value = a_InputString.Substring(i, j - i + 1);
                return TrimOutside(l_Value);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// A missing key or an empty value returns int.MinValue, which callers must read as "not
        /// found". A non-numeric value makes Convert.ToInt32 throw.
        /// </summary>
        public static int GetKeyValue_Int32(string a_InputString, string a_Key, string a_ValueSeparators, string a_EndDelimiters)
        {
            string l_KeyString;
            l_KeyString = GetKeyValue(a_InputString, a_Key, a_ValueSeparators, a_EndDelimiters);

            if (String.IsNullOrEmpty(l_KeyString))
            {
                return int.MinValue;
            }

            return Convert.ToInt32(l_KeyString);
        }

        /// <summary>
        /// Only "true" or "yes", compared ignoring case, give true; a missing key, an empty value
        /// or any other text, "1" included, gives false.
        /// </summary>
        public static bool GetKeyValue_Bool(string a_InputString, string a_Key, string a_ValueSeparators, string a_EndDelimiters)
        {
            string l_KeyString;
            l_KeyString = GetKeyValue(a_InputString, a_Key, a_ValueSeparators, a_EndDelimiters);

            if (String.IsNullOrEmpty(l_KeyString))
            {
                return false;
            }

            string l_Key;
            l_Key = l_KeyString.Trim();

            if (String.IsNullOrEmpty(l_Key))
            {
                return false;
            }

            if (String.Compare(l_Key, "true", true) == 0)
            {
                return true;
            }

            if (String.Compare(l_Key, "yes", true) == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Parses with the current culture, and returns int.MinValue widened to double
        /// (-2147483648.0) when nothing is found, the same sentinel as GetKeyValue_Int32.
        /// </summary>
        public static double GetKeyValue_Double(string a_InputString, string a_Key, string a_ValueSeparators, string a_EndDelimiters)
        {
            string l_KeyString;
            l_KeyString = GetKeyValue(a_InputString, a_Key, a_ValueSeparators, a_EndDelimiters);

            if (String.IsNullOrEmpty(l_KeyString))
            {
                return int.MinValue;
            }

            return Convert.ToDouble(l_KeyString);
        }

        /// <summary>
        /// Reinterprets the 64 bits of the double as an unsigned integer and writes them as 16
        /// upper-case hex digits, so HexStringToDouble restores the exact value, including negative
        /// zero and NaN bit patterns. Example: 1.0 gives "3FF0000000000000". The project must allow
        /// unsafe code for the pointer cast.
        /// </summary>
        public static string DoubleToHexString(double a_Value)
        {
            unsafe
            {
                ulong l_TmpValue = *(ulong*)&a_Value;
                return l_TmpValue.ToString("X16");
            }
        }

        /// <summary>
        /// The zero-terminated ANSI text at a_String (for fixed byte buffers of file headers).
        /// </summary>
        public static unsafe string MarshalToString(byte* a_String)
        {
            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi((IntPtr)a_String);
        }

        /// <summary>
        /// Goes through the culture overload of GetKeyValue, so every '.' has already become the
        /// culture's decimal separator, and then parses with that same culture. Example: "v=2.5"
        /// under a comma culture becomes "2,5" and then 2.5.
        /// </summary>
        public static double GetKeyValue_Double(System.Globalization.CultureInfo a_FormatType, string a_InputString, string a_Key, string a_ValueSeparators, string a_EndDelimiters)
        {
            string l_KeyString;
            l_KeyString = GetKeyValue(a_FormatType, a_InputString, a_Key, a_ValueSeparators, a_EndDelimiters);

            if (String.IsNullOrEmpty(l_KeyString))
            {
                return int.MinValue;
            }

            return Convert.ToDouble(l_KeyString, a_FormatType);
        }
        #endregion GetKeyValue....
        
        #region Work with RecorverDataString
        /// <summary>
        /// Reverses DoubleToHexString by parsing the hex digits into a ulong and reinterpreting
        /// those bits as a double. Invalid hex throws a FormatException, and more than 16
        /// significant digits throws an OverflowException.
        /// </summary>
        public static double HexStringToDouble(string a_DoubleString)
        {
            ulong l_TmpValue = Convert.ToUInt64(a_DoubleString, 16);
            unsafe
            {
                double l_RealValue = *(double*)&l_TmpValue;
                return l_RealValue;
            }
        }

        /// <summary>
        /// Accepts up to eight significant hex digits; more overflow UInt32 and throw.
        /// </summary>
        public static UInt32 HexStringToUInt32(string a_UInt32HexString)
        {
            UInt32 l_Value = Convert.ToUInt32(a_UInt32HexString, 16);
            return l_Value;
        }

        /// <summary>
        /// Joins two 16-digit encodings into one 32-character string with no separator;
        /// HexStringToDoublePair relies on this fixed width to split them.
        /// </summary>
        public static string DoublePairToHexString(double a_ValueA, double a_ValueB)
        {
            return string.Format(@"{0}{1}", DoubleToHexString(a_ValueA), DoubleToHexString(a_ValueB));
        }

        /// <summary>
        /// Splits at character 16, so the first 16 characters give a_ValueA and the rest give
        /// a_ValueB. Input shorter than 16 characters makes Substring throw.
        /// </summary>
        public static void HexStringToDoublePair(string a_InputString, out double a_ValueA, out double a_ValueB)
        {
            a_ValueA = HexStringToDouble(a_InputString.Substring(0, 16));
            a_ValueB = HexStringToDouble(a_InputString.Substring(16));
        }

        /// <summary>
        /// Computes a position-weighted character sum: the first character's code, plus each later
        /// character's code times its index. In the default unchecked context the result wraps at
        /// 32 bits. Example: "AB" gives 65 + 66 * 1 = 131. An empty string makes the first index
        /// access throw.
        /// </summary>
        public static UInt32 CalcCRC32(string a_String)
        {
            UInt32 l_Number = a_String[0];

            for (int i = 1; i < a_String.Length; i++)
            {
                l_Number = (UInt32)(l_Number + (a_String[i] * i));
            }
            return l_Number;
        }
        #endregion Work with RecorverDataString

        #region IsEmptyString
        /// <summary>
        /// Returns true for null, for the empty string, or for text made only of spaces and tabs.
        /// Newlines and other whitespace count as content, matching what TrimOutside strips.
        /// </summary>
        public static bool IsEmptyString(string a_InputString)
        {
            if (a_InputString == null)
            {
                return true;
            }

            if (a_InputString == string.Empty)
            {
                return true;
            }

            foreach (char c in a_InputString)
            {
                if (c != ' ' && c != '\t')
                {
                    return false;
                }
            }

            return true;
        }

        public static bool IsNonEmptyString(string a_InputString)
        {
            return (!IsEmptyString(a_InputString));
        }
        #endregion IsEmptyString

        #region Compare Strings
        /// <summary>
        /// Matches singular and plural forms, ignoring case. The longer word loses a trailing
        /// "ies", "es" or "s", tested in that order, and the result is whether the shorter word
        /// starts with what remains. Example: "city" and "cities" gives "cit", and "city" starts
        /// with it, so true. An empty word, or lengths that differ by 4 or more, give false.
        /// </summary>
        public static bool CompareWithoutSuffix(string a_WordA, string a_WordB)
        {
            bool l_EmptyA = string.IsNullOrEmpty(a_WordA);
            bool l_EmptyB = string.IsNullOrEmpty(a_WordB);

            if (l_EmptyA || l_EmptyB)
            {
                return false;
            }

            if (Math.Abs(a_WordA.Length - a_WordB.Length) >= 4)
            {
                return false;
            }

            string l_WordA = a_WordA.ToLower();
            string l_WordB = a_WordB.ToLower();
            // Makes l_WordB the longer word, or the second argument on a tie, so only that word
            // has a suffix removed.
            if (l_WordA.Length > l_WordB.Length)
            {
                l_WordA = a_WordB.ToLower();
                l_WordB = a_WordA.ToLower();
            }

            int l_SuffixLength = 0;

            if (l_WordB.EndsWith("ies"))
            {
                l_SuffixLength = 3;
            }
            else if (l_WordB.EndsWith("es"))
            {
                l_SuffixLength = 2;
            }
            else if (l_WordB.EndsWith("s"))
            {
                l_SuffixLength = 1;
            }

            l_WordB = l_WordB.Substring(0, l_WordB.Length - l_SuffixLength);

            return (l_WordA.StartsWith(l_WordB));
        }
        #endregion Compare Strings

        #region EnumToString
        /// <summary>
        /// Compares each public field name of l_EnumType exactly and case-sensitively. On a match,
        /// GetValue(null) reads that static field and returns the boxed enum value; no match
        /// returns null.
        /// </summary>
        public static object StringToEnum(string l_StringValue, Type l_EnumType)
        {
            FieldInfo[] lFieldInfo = l_EnumType.GetFields();
            foreach (FieldInfo l_FieldInfo in lFieldInfo)
            {
                if (l_FieldInfo.Name == l_StringValue)
                {
                    return l_FieldInfo.GetValue(null);
                }
            }

            return null;
        }

        public static string EnumToString(object l_EnumValue)
        {
            return l_EnumValue.ToString();
        }
        #endregion EnumToString

        #region Read/Write File
        /// <summary>
        /// Returns the whole file text, or null when FileHelper.IsExisting reports false or when
        /// any exception is thrown, because the empty catch swallows every error.
        /// </summary>
        public static string ReadFromFile(string a_FullFileName)
        {
            string l_InputString = null;
            try
            {
                if (FileHelper.IsExisting(a_FullFileName))
                {
                    StreamReader l_Reader = new StreamReader(a_FullFileName);
                    l_InputString = l_Reader.ReadToEnd();
                    l_Reader.Close();
                }
            }
            catch
            {
            }

            return l_InputString;
        }

        /// <summary>
        /// Overwrites the file, or appends to it when a_Append is true, with StreamWriter's default
        /// UTF-8 encoding. Unlike ReadFromFile, this method lets exceptions propagate.
        /// </summary>
        public static void WriteToFile(string a_StringToWrite, string a_FullFileName, bool a_Append)
        {
            TextWriter lWriter = new StreamWriter(a_FullFileName, a_Append);
            lWriter.Write(a_StringToWrite);
            lWriter.Close();
        }
        #endregion Read/Write File

        #region IsNumeric
        /// <summary>
        /// Returns true only when the string is one or more digits with nothing else, so signs,
        /// decimal points and spaces fail. \d also matches non-ASCII Unicode digits, and '$' also
        /// allows one trailing newline. Null makes IsMatch throw.
        /// </summary>
        public static bool IsNumeric(string a_String)
        {
            Regex l_RegEx = new Regex(@"^\d+$");
            return l_RegEx.IsMatch(a_String);
        }
        #endregion IsNumeric

        public static string GetStringFromByteArray(byte[] a_ByteArray)
        {
            Encoding l_Encoding = Encoding.UTF8;
            return l_Encoding.GetString(a_ByteArray);
        }

        /// <summary>
        /// Parses one pair from the inclusive range
        /// a_StartInputStringPosition..a_EndInputStringPosition. The first separator in the range
        /// splits key from value, both parts are trimmed, and the pair is stored, replacing any
        /// earlier value for that key. Example: "a = 1" over 0..4 with "=" splits at 2 and stores
        /// "a" -&gt; "1". A range whose end is one before its start searches zero characters and
        /// stores nothing.
        /// </summary>
        public static void ParseKeyValueString(string a_InputString,
            int a_StartInputStringPosition,
            int a_EndInputStringPosition,
            string a_ValueSeparators,
            Dictionary<string, object> a_OutputDictionary)
        {
            if (string.IsNullOrEmpty(a_InputString))
            {
                return;
            }

            if (string.IsNullOrEmpty(a_ValueSeparators))
            {
                return;
            }

            // A negative end means the range runs to the end of the string, and an end past the
            // string is clamped to the last character.
            if (a_EndInputStringPosition < 0)
            {
                a_EndInputStringPosition = a_InputString.Length - 1;
            }

            if (a_EndInputStringPosition > (a_InputString.Length - 1))
            {
                a_EndInputStringPosition = a_InputString.Length - 1;
            }

            int l_SeperatorIndex = a_InputString.IndexOfAny(
                a_ValueSeparators.ToCharArray(),
                a_StartInputStringPosition,
                a_EndInputStringPosition - a_StartInputStringPosition + 1);

            // A separator at the range's last position would leave no value text, so the pair is
            // skipped, as it is when there is no separator.
            if (l_SeperatorIndex < 0 || l_SeperatorIndex >= a_EndInputStringPosition)
            {
                return;
            }

            string l_StringA;
            l_StringA = a_InputString.Substring(
                a_StartInputStringPosition,
                l_SeperatorIndex - a_StartInputStringPosition);

            if (string.IsNullOrEmpty(l_StringA))
            {
                return;
            }

            string l_StringB;
            // Takes every character after the separator through the end position inclusive, which
            // is a_EndInputStringPosition - l_SeperatorIndex characters.
            l_StringB = a_InputString.Substring(
                l_SeperatorIndex + 1,
                a_EndInputStringPosition - l_SeperatorIndex);

            if (string.IsNullOrEmpty(l_StringB))
            {
                return;
            }
            
            a_OutputDictionary[l_StringA.Trim()] = l_StringB.Trim();
        }

        /// <summary>
        /// Cuts the input at each end delimiter and passes each segment, as an inclusive range, to
        /// the range overload; the last segment runs to the end of the string. Example: "a=1;b=2"
        /// with "=" and ";" stores a -&gt; "1" and b -&gt; "2". Empty segments from doubled or
        /// trailing delimiters store nothing. a_EndDelimiters must be non-null; an empty one makes
        /// the whole input a single pair.
        /// </summary>
        public static void ParseKeyValueString(string a_InputString,
            string a_ValueSeparators,
            string a_EndDelimiters,
            Dictionary<string, object> a_OutputDictionary)
        {
            if (string.IsNullOrEmpty(a_InputString))
            {
                return;
            }

            if (string.IsNullOrEmpty(a_ValueSeparators))
            {
                return;
            }

            int l_StartInputStringPosition = 0;

            bool l_GetString = true;
            while (l_GetString)
            {
                int l_EndInputStringPosition = a_InputString.IndexOfAny(
                    a_EndDelimiters.ToCharArray(),
                    l_StartInputStringPosition);

                if (l_EndInputStringPosition < 0)
                {
                    l_GetString = false;

                    l_EndInputStringPosition = a_InputString.Length;
                }

                ParseKeyValueString(
                    a_InputString,
                    l_StartInputStringPosition,
                    l_EndInputStringPosition - 1,
                    a_ValueSeparators,
                    a_OutputDictionary);

                // Moves one past the delimiter. After the final segment this points past the end,
                // but the loop flag has already been cleared.
                l_StartInputStringPosition = l_EndInputStringPosition + 1;
            }
        }

        /// <summary>
        /// Fills one shared dictionary, so a key in a later string overwrites the same key from an
        /// earlier string.
        /// </summary>
        public static void ParseKeyValueString(string[] a_InputStrings,
            string a_ValueSeparators,
            string a_EndDelimiters,
            Dictionary<string, object> a_OutputDictionary)
        {
            foreach (string l_InputString in a_InputStrings)
            {
                ParseKeyValueString(
                    l_InputString,
                    a_ValueSeparators,
                    a_EndDelimiters,
                    a_OutputDictionary);
            }
        }

        /// <summary>
        /// Returns false for a null or empty array, or when any element is null or empty;
        /// whitespace-only elements still count as filled.
        /// </summary>
        public static bool StringsNotEmpty(string[] a_Strings)
        {
            if (a_Strings == null || a_Strings.Length == 0)
            {
                return false;
            }

            foreach (string l_String in a_Strings)
            {
                if (string.IsNullOrEmpty(l_String))
                {
                    return false;
                }
            }

            return true;
        }

        #region Trim Outside
        /// <summary>
        /// The flags choose which ends TrimOutside strips, and FrontBack combines both bits.
        /// </summary>
        [Flags]
        public enum TrimOutsideTypeEnum
        {
            Front = 0x01,
            Back = 0x02,
            FrontBack = Front | Back,
        }

        public static string TrimOutside(string a_StringToTrim)
        {
            return TrimOutside(a_StringToTrim, TrimOutsideTypeEnum.FrontBack);
        }

        /// <summary>
        /// Strips only spaces and tabs, unlike string.Trim, and returns string.Empty, never null,
        /// for null, empty or all-blank input. Example: "\t a b " with FrontBack moves the front
        /// index to 2 and the back index to 4, giving "a b". A value with neither flag set returns
        /// the string unchanged.
        /// </summary>
        public static string TrimOutside(string a_StringToTrim, TrimOutsideTypeEnum a_TrimOutsideType)
        {
            if (string.IsNullOrEmpty(a_StringToTrim))
            {
                return string.Empty;
            }

            int l_FrontIndex = 0;
            int l_BackIndex = a_StringToTrim.Length - 1;

            if ((a_TrimOutsideType & TrimOutsideTypeEnum.Front) == TrimOutsideTypeEnum.Front)
            {
                while (l_FrontIndex <= l_BackIndex
                    && (a_StringToTrim[l_FrontIndex] == ' ' || a_StringToTrim[l_FrontIndex] == '\t'))
                {
                    l_FrontIndex++;
                }

                if (l_FrontIndex > l_BackIndex)
                {
                    return string.Empty;
                }
            }

            if ((a_TrimOutsideType & TrimOutsideTypeEnum.Back) == TrimOutsideTypeEnum.Back)
            {
                while (l_BackIndex >= l_FrontIndex
                    && (a_StringToTrim[l_BackIndex] == ' ' || a_StringToTrim[l_BackIndex] == '\t'))
                {
                    l_BackIndex--;
                }

                if (l_BackIndex < l_FrontIndex)
                {
                    return string.Empty;
                }
            }

            return a_StringToTrim.Substring(l_FrontIndex, l_BackIndex - l_FrontIndex + 1);
        }
        #endregion Trim Outside

        #region Size To String And String To Size
        /// <summary>
        /// Produces the Size.ToString form that StringToSize reads back.
        /// </summary>
        public static string SizeToString(Size a_Size)
        {
            return a_Size.ToString();
        }

        /// <summary>
        /// Reads "width,height", such as "3,4", or the SizeToString form, "{Width=3, Height=4}".
        /// Any other shape or a bad number gives Size.Empty.
        /// </summary>
        public static Size StringToSize(string a_InputString)
        {
            if (string.IsNullOrEmpty(a_InputString))
            {
                return Size.Empty;
            }

            string[] l_ValueStrings;
            try
            {
                // Removes braces and any run of letters followed by '=', so "{Width=3, Height=4}"
                // becomes "3, 4"; Convert.ToInt32 accepts the leftover spaces.
                l_ValueStrings = Regex.Replace(a_InputString, @"[{}]|[A-Za-z]+=", "").Split(new char[] { ',' });

                if (l_ValueStrings != null)
                {
                    if (l_ValueStrings.Length == 2)
                    {
                        int l_Width = Convert.ToInt32(l_ValueStrings[0]);
                        int l_Height = Convert.ToInt32(l_ValueStrings[1]);

                        // Size.Empty is also (0,0), so a real "0,0" cannot be told apart from a
                        // failed parse.
                        return new Size(l_Width, l_Height);
                    }
                }
            }
            catch
            {
            }

            return Size.Empty;
        }
        #endregion Size To String And String To Size

        #region Point To String And String To Point
        /// <summary>
        /// Pairs with StringToPoint for a round trip through text.
        /// </summary>
        public static string PointToString(Point a_Point)
        {
            return a_Point.ToString();
        }

        /// <summary>
        /// Also accepts a plain "x,y". Any count other than two parts, a bad number or an overflow
        /// is caught and gives Point.Empty, which equals the result for a real "0,0".
        /// </summary>
        public static Point StringToPoint(string a_InputString)
        {
            if (string.IsNullOrEmpty(a_InputString))
            {
                return Point.Empty;
            }

            string[] l_ValueStrings;
            try
            {
                // The braces and names of the ToString form, "{X=1,Y=2}", are dropped first.
                l_ValueStrings = Regex.Replace(a_InputString, @"[{}]|[A-Za-z]+=", "").Split(new char[] { ',' });

                if (l_ValueStrings != null)
                {
                    if (l_ValueStrings.Length == 2)
                    {
                        int l_PositionX = Convert.ToInt32(l_ValueStrings[0]);
                        int l_PositionY = Convert.ToInt32(l_ValueStrings[1]);

                        return new Point(l_PositionX, l_PositionY);
                    }
                }
            }
            catch
            {
            }

            return Point.Empty;
        }
        #endregion Point To String And String To Point

        #region Rectangle To String And String To Rectangle
        /// <summary>
        /// Needs exactly four comma-separated integers. Names are stripped and values are taken by
        /// position as X, Y, Width and Height, so "Width=3,X=1,..." would put 3 in X. Negative
        /// sizes pass through, and any failure gives Rectangle.Empty.
        /// </summary>
        public static Rectangle StringToRectangle(string a_InputString)
        {
            if (string.IsNullOrEmpty(a_InputString))
            {
                return Rectangle.Empty;
            }

            string[] l_ValueStrings;
            try
            {
                // The braces and names of the ToString form, "{X=1,Y=2,Width=3,Height=4}", are
                // dropped first.
                l_ValueStrings = Regex.Replace(a_InputString, @"[{}]|[A-Za-z]+=", "").Split(new char[] { ',' });

                if (l_ValueStrings != null)
                {
                    if (l_ValueStrings.Length == 4)
                    {
                        int l_PositionX = Convert.ToInt32(l_ValueStrings[0]);
                        int l_PositionY = Convert.ToInt32(l_ValueStrings[1]);
                        int l_Width = Convert.ToInt32(l_ValueStrings[2]);
                        int l_Height = Convert.ToInt32(l_ValueStrings[3]);

                        return new Rectangle(l_PositionX, l_PositionY, l_Width, l_Height);
                    }
                }
            }
            catch
            {
            }

            return Rectangle.Empty;
        }

        public static string RectangleToString(Rectangle a_Rectangle)
        {
            return a_Rectangle.ToString();
        }
        #endregion Rectangle To String And String To Rectangle

        #region GetKeyValuePair_Double
        public static KeyValuePair<double, double> GetKeyValuePair_Double(string a_InputString)
        {
            double l_A = double.NaN;
            double l_B = double.NaN;

            if (!string.IsNullOrEmpty(a_InputString))
            {
                string[] l_ChannelString;
                l_ChannelString = a_InputString.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);

                if (l_ChannelString != null)
                {
                    if (l_ChannelString.Length >= 1)
                    {
                        l_A = Convert.ToDouble(l_ChannelString[0].Replace('(', ' '));
                    }

                    if (l_ChannelString.Length >= 2)
                    {
                        l_B = Convert.ToDouble(l_ChannelString[1].Replace(')', ' '));
                    }
                }
            }

            return new KeyValuePair<double, double>(l_A, l_B);
        }
        #endregion GetKeyValuePair_Double

        #region Change Character Set
        /// <summary>
        /// Encodes the text as UTF-16 and converts it to ASCII, one byte per character. Under
        /// Encoding.ASCII's default replacement fallback, characters outside ASCII become '?'.
        /// </summary>
        public static byte[] ConvertToASCIIByteArray(string a_UnicodeString)
        {
            Encoding l_ASCIIEncoding = Encoding.ASCII;
            Encoding l_UnicodeEncoding = Encoding.Unicode;
            byte[] UnicodeByteArray = l_UnicodeEncoding.GetBytes(a_UnicodeString);

            byte[] l_ASCIIByteArray = Encoding.Convert(l_UnicodeEncoding, l_ASCIIEncoding, UnicodeByteArray);

            return l_ASCIIByteArray;
        }

        /// <summary>
        /// BinaryWriter.Write(string) prefixes the encoded text with its byte length as a 7-bit
        /// encoded integer, so the file does not hold plain text like the other overload writes.
        /// FileMode.Create truncates an existing file. Disposing the writer also closes the
        /// FileStream.
        /// </summary>
        public static void WriteToFile(string a_StringToWrite, string a_FullFileName, bool a_Append, Encoding a_Encoding)
        {
            FileMode l_FileMode;

            if (a_Append)
            {
                l_FileMode = FileMode.Append;
            }
            else
            {
                l_FileMode = FileMode.Create;
            }

            FileStream fs = new FileStream(a_FullFileName, l_FileMode);

            using (BinaryWriter l_BinaryWriter = new BinaryWriter(fs, a_Encoding))
            {
                l_BinaryWriter.Write(a_StringToWrite);
            }
        }
        #endregion Change Character Set

        #region Set KeyValue
        /// <summary>
        /// Returns l_String with the pair for l_Key removed, if present, and key + first separator
        /// + trimmed value appended after the first pair delimiter. Example: "a=1;b=2" with key
        /// "a", value "5", "=" and ";" gives "b=2;a=5". The key is found by plain substring search
        /// at its first occurrence anywhere in the text. A missing key, separator or delimiter logs
        /// an error and returns null.
        /// </summary>
        public static string SetKeyValue(
            string l_ValueString,
            string l_String,
            string l_Key,
            string a_ValueSeparators,
            string a_PairDelimiters)
        {
            if (string.IsNullOrEmpty(l_Key))
            {
                Log.Error(@"Error in StringHelper.SetKeyValue(...). Missing Key.");
                return null;
            }

            if (string.IsNullOrEmpty(a_ValueSeparators))
            {
                Log.Error(@"Error in StringHelper.SetKeyValue(...). Missing Value Separator.");
                return null;
            }

            if (string.IsNullOrEmpty(a_PairDelimiters))
            {
                Log.Error(@"Error in StringHelper.SetKeyValue(...). Missing Value Pair Separator.");
                return null;
            }

            if (string.IsNullOrEmpty(l_ValueString))
            {
                l_ValueString = string.Empty;
            }

            if (string.IsNullOrEmpty(l_String))
            {
                // With no existing text the result is just the new pair, with no leading
                // delimiter.
                return l_Key + a_ValueSeparators[0] + l_ValueString.Trim();
            }

            l_String = l_String.Trim();
            string l_OutputString = l_String;

            int l_StartIndex = l_String.IndexOf(l_Key);
            
            if (l_StartIndex >= 0)
            {
                int l_EndIndex = l_String.IndexOfAny(
                    a_PairDelimiters.ToCharArray(),
                    l_StartIndex);

                if (l_EndIndex == -1)
                {
                    if (l_StartIndex == 0)
                    {
                        return l_Key + a_ValueSeparators[0] + l_ValueString.Trim();
                    }
                    else
                    {
                        // When the pair is last, the text before the key is kept minus the one
                        // character in front of it, taken to be its delimiter: "b=2;a=1" becomes
                        // "b=2".
                        l_OutputString = l_String.Substring(0,
                            l_StartIndex - 1);
                    }
                }
                else if (l_StartIndex == 0)
                {
                    l_OutputString = l_String.Substring(l_EndIndex + 1);
                }
                else
                {
                    // A pair in the middle is cut from the key through its delimiter, so
                    // "a=1;b=2;c=3" with key "b" becomes "a=1;c=3" before the new pair is
                    // appended.
                    string l_PrePart;
                    string l_PostPart;

                    l_PrePart = l_String.Substring(0, l_StartIndex);
                    l_PostPart = l_String.Substring(l_EndIndex + 1);
                    l_OutputString = l_PrePart + l_PostPart;
                }
            }

            // When the key is absent, the trimmed text is kept whole and the new pair is added at
            // the end.
            return l_OutputString + a_PairDelimiters[0] + l_Key + a_ValueSeparators[0] + l_ValueString.Trim();
        }
        #endregion Set KeyValue

        /// <summary>
        /// Returns null for null input instead of throwing.
        /// </summary>
        public static string Clone(string a_Source)
        {
            if (null == a_Source)
            {
                return null;
            }

            return (a_Source.Clone() as string);
        }
    }
}
