/*
 * Turns a BigInteger into a short display string such as "1.23Million", using fixed powers of one
 * thousand from a thousand up to a nonillion. BigToShortString picks the largest scale the value
 * strictly exceeds and passes it to GetString. GetString writes the whole units, two truncated
 * decimals, an optional line break and the scale name. Values not above a thousand come back as
 * plain digits.
 */
using UnityEngine;
using Qarth;

namespace SydaTia.Game
{
    public class BigIntToShortHelper
    {

        /// <summary>
        /// Scales are tried from this one downward, so the checks in BigToShortString must stay
        /// largest first.
        /// </summary>
        private static BigInteger m_Nonillion = new BigInteger("1000000000000000000000000000000");
        private static BigInteger m_Octillion = new BigInteger("1000000000000000000000000000");
        private static BigInteger m_Septillion = new BigInteger("1000000000000000000000000");
        private static BigInteger m_Sextillion = new BigInteger("1000000000000000000000");
        private static BigInteger m_Quintillion = new BigInteger("1000000000000000000");
        private static BigInteger m_Quadrillion = new BigInteger("1000000000000000");
        private static BigInteger m_Trillion = new BigInteger("1000000000000");
        private static BigInteger m_Billion = new BigInteger("1000000000");
        private static BigInteger m_Million = new BigInteger("1000000");
        private static BigInteger m_Thousand = new BigInteger("1000");

        public enum ShortType
        {
            Oneline,
            ChangeLine
        }


        public static string BigToShortString(BigInteger num, ShortType showtype)
        {
            string seg = string.Empty;

            // ChangeLine puts a line break between the number and the scale name; Oneline leaves
            // them joined.
            if (showtype == ShortType.ChangeLine)
            {
                seg = "\n";
            }
            else if (showtype == ShortType.Oneline)
            {
                seg = string.Empty;
            }

            // The test is strictly greater, so a value equal to a scale drops to the next smaller
            // one: exactly 1000000 prints "1000.00Thousand" and exactly 1000 prints "1000".
            if (num > m_Nonillion)
            {
                return GetString(num, m_Nonillion, "Nonillion", seg);
            }

            if (num > m_Octillion)
            {
                return GetString(num, m_Octillion, "Octillion", seg);
            }

            if (num > m_Septillion)
            {
                return GetString(num, m_Septillion, "Septillion", seg);
            }

            if (num > m_Sextillion)
            {
                return GetString(num, m_Sextillion, "Sextillion", seg);
            }

            if (num > m_Quintillion)
            {
                return GetString(num, m_Quintillion, "Quintillion", seg);
            }

            if (num > m_Quadrillion)
            {
                return GetString(num, m_Quadrillion, "Quadrillion", seg);
            }

            if (num > m_Trillion)
            {
                return GetString(num, m_Trillion, "Trillion", seg);
            }

            if (num > m_Billion)
            {
                return GetString(num, m_Billion, "Billion", seg);
            }

            if (num > m_Million)
            {
                return GetString(num, m_Million, "Million", seg);
            }

            if (num > m_Thousand)
            {
                return GetString(num, m_Thousand, "Thousand", seg);
            }

            return num.ToString();
        }

        static string GetString(BigInteger num,BigInteger index,string symbol, string seg="\n")
        {
            // index / 100 is one hundredth of the scale, so the remainder divided by it is 0 to
            // 99, and D2 pads it to two digits. For 1234567 with a million this gives 1, then
            // 234567 / 10000 = 23, so "1.23Million", truncated rather than rounded.
            return string.Format("{0}.{1:D2}{2}{3}", num / index, int.Parse((num % index / (index / 100)).ToString()),seg,symbol);
        }
    }
}
