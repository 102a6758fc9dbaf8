// Replacement for the Qarth framework (numbers): BigInteger as a class over System.Numerics.BigInteger; EInt and EFloat as plain holders.
using System.Globalization;

namespace Qarth
{
	public class BigInteger
	{
		System.Numerics.BigInteger m_Value;

		public BigInteger()
		{
		}

		// Digits; a decimal or exponent form is cut to its whole part; an empty or unreadable string is 0.
		public BigInteger(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				return;
			}
			value = value.Trim();
			if (System.Numerics.BigInteger.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out m_Value))
			{
				return;
			}
			double d;
			if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d)
				|| double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out d))
			{
				m_Value = new System.Numerics.BigInteger(d);
				return;
			}
			Log.w("BigInteger: not a number: " + value);
		}

		public BigInteger(long value)
		{
			m_Value = value;
		}

		public BigInteger(int value)
		{
			m_Value = value;
		}

		BigInteger(System.Numerics.BigInteger value)
		{
			m_Value = value;
		}

		public static implicit operator BigInteger(int value)
		{
			return new BigInteger(value);
		}

		public static BigInteger operator +(BigInteger a, BigInteger b)
		{
			return new BigInteger(a.m_Value + b.m_Value);
		}

		public static BigInteger operator -(BigInteger a)
		{
			return new BigInteger(-a.m_Value);
		}

		public static BigInteger operator *(BigInteger a, BigInteger b)
		{
			return new BigInteger(a.m_Value * b.m_Value);
		}

		public static BigInteger operator /(BigInteger a, BigInteger b)
		{
			return new BigInteger(a.m_Value / b.m_Value);
		}

		public static BigInteger operator %(BigInteger a, BigInteger b)
		{
			return new BigInteger(a.m_Value % b.m_Value);
		}

		public static bool operator <(BigInteger a, BigInteger b)
		{
			return a.m_Value < b.m_Value;
		}

		public static bool operator >(BigInteger a, BigInteger b)
		{
			return a.m_Value > b.m_Value;
		}

		public static bool operator <=(BigInteger a, BigInteger b)
		{
			return a.m_Value <= b.m_Value;
		}

		public static bool operator >=(BigInteger a, BigInteger b)
		{
			return a.m_Value >= b.m_Value;
		}

		public static bool operator ==(BigInteger a, BigInteger b)
		{
			if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
			{
				return ReferenceEquals(a, b);
			}
			return a.m_Value == b.m_Value;
		}

		public static bool operator !=(BigInteger a, BigInteger b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			BigInteger other = obj as BigInteger;
			return !ReferenceEquals(other, null) && other.m_Value == m_Value;
		}

		public override int GetHashCode()
		{
			return m_Value.GetHashCode();
		}

		public override string ToString()
		{
			return m_Value.ToString(CultureInfo.InvariantCulture);
		}
	}

	public struct EInt
	{
		int m_Value;

		public static implicit operator EInt(int value)
		{
			EInt e;
			e.m_Value = value;
			return e;
		}

		public static implicit operator int(EInt value)
		{
			return value.m_Value;
		}
	}

	public struct EFloat
	{
		float m_Value;

		public static implicit operator EFloat(float value)
		{
			EFloat e;
			e.m_Value = value;
			return e;
		}

		public static implicit operator float(EFloat value)
		{
			return value.m_Value;
		}
	}
}
