using System;
using System.Globalization;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// Enum helpers that accept only members the enum defines. The name forms take names only
    /// (a number such as "100" is refused even when 100 is a member); the _Number forms take
    /// numbers only.
    /// </summary>
    public static class EnumMethod
    {
        /// <summary>
        /// True when inNumber is the value of a member of T.
        /// </summary>
        public static bool IsDefined_Number<T>(int inNumber) where T : struct
        {
            return Enum.IsDefined(typeof(T), Enum.ToObject(typeof(T), inNumber));
        }

        /// <summary>
        /// Looks inString up among the member names of T. inIgnoreCase compares ordinally without
        /// case. On failure outValue is default(T) and false is returned; null is a failure.
        /// </summary>
        public static bool TryParse<T>(string inString, bool inIgnoreCase, out T outValue) where T : struct
        {
            outValue = default(T);
            if (inString == null) return false;
            StringComparison l_Comparison = inIgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            foreach (string l_Name in Enum.GetNames(typeof(T)))
            {
                if (string.Equals(l_Name, inString, l_Comparison))
                {
                    outValue = (T)Enum.Parse(typeof(T), l_Name);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads inString as a decimal integer (invariant culture) and accepts it only when it is
        /// the value of a member of T.
        /// </summary>
        public static bool TryParse_Number<T>(string inString, out T outValue) where T : struct
        {
            outValue = default(T);
            int l_Number;
            if (!int.TryParse(inString, NumberStyles.Integer, CultureInfo.InvariantCulture, out l_Number)) return false;
            return TryParse_Number<T>(l_Number, out outValue);
        }

        /// <summary>
        /// Accepts inNumber only when it is the value of a member of T.
        /// </summary>
        public static bool TryParse_Number<T>(int inNumber, out T outValue) where T : struct
        {
            outValue = default(T);
            if (!IsDefined_Number<T>(inNumber)) return false;
            outValue = (T)Enum.ToObject(typeof(T), inNumber);
            return true;
        }

        /// <summary>
        /// The member of T named exactly inString (case-sensitive, as written by ToString()).
        /// Throws ArgumentException for any other text.
        /// </summary>
        public static T Parse<T>(string inString) where T : struct
        {
            T l_Value;
            if (!TryParse<T>(inString, false, out l_Value))
                throw new ArgumentException("Invalid " + typeof(T).Name + ":" + inString);
            return l_Value;
        }
    }
}
