/*
 * Keeps each number in memory only as value XOR key, with a key per instance, and unmasks it on
 * every read of Value. Subclasses choose how a T becomes 64 bits and back through ToBits and
 * FromBits. SecureInt, SecureFloat and SecureLong add implicit conversions so they mix with plain
 * numbers. Equality, ordering, hashing, ToString and XML text all work on the unmasked value,
 * never on the stored bits.
 */
using System;
using System.Threading;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace GameKernel
{
	/// <summary>
	/// A number kept XOR-masked in memory with a key of its own; a null reference stands for no value.
	/// </summary>
	[Serializable]
	public abstract class SecureNumberBase<T> : IComparable<SecureNumberBase<T>>, IXmlSerializable where T : struct, IComparable<T>
	{
		/// <summary>
		/// One counter per closed type T, started from the clock when that type is first used.
		/// </summary>
		private static long s_seed = DateTime.Now.Ticks;

		/// <summary>
		/// Interlocked.Increment gives every instance a distinct counter value even across threads;
		/// multiplying by the constant spreads neighbouring counts over all 64 bits, and unchecked
		/// lets the product wrap instead of throwing.
		/// </summary>
		private readonly long m_key = Interlocked.Increment(ref s_seed) * unchecked((long)0x9E3779B97F4A7C15L);
		private long m_masked;

		protected SecureNumberBase()
		{
			m_masked = m_key;
		}

		public T Value
		{
			// XOR with the same key undoes itself: with key K, storing 5 keeps 5^K, and reading
			// gives (5^K)^K = 5.
			get { return FromBits(m_masked ^ m_key); }
			set { m_masked = ToBits(value) ^ m_key; }
		}

		protected abstract long ToBits(T value);
		protected abstract T FromBits(long bits);

		public static bool IsNull(SecureNumberBase<T> number)
		{
			return ReferenceEquals(number, null);
		}

		public int CompareTo(SecureNumberBase<T> other)
		{
			return ReferenceEquals(other, null) ? 1 : Value.CompareTo(other.Value);
		}

		public override string ToString()
		{
			return Value.ToString();
		}

		// Two numbers compare by value (the callers compare, e.g., two heroes' enchant levels); null is no value.
		public static bool operator ==(SecureNumberBase<T> a, SecureNumberBase<T> b)
		{
			// Null equals only null; two instances are equal when their unmasked values are, even
			// though their keys and stored bits differ.
			return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : !ReferenceEquals(b, null) && a.Value.Equals(b.Value);
		}

		public static bool operator !=(SecureNumberBase<T> a, SecureNumberBase<T> b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			SecureNumberBase<T> number = other as SecureNumberBase<T>;
			return !ReferenceEquals(number, null) && Value.Equals(number.Value);
		}

		public override int GetHashCode()
		{
			return Value.GetHashCode();
		}

		XmlSchema IXmlSerializable.GetSchema()
		{
			return null;
		}

		void IXmlSerializable.ReadXml(XmlReader reader)
		{
			Value = (T)TextConverter.Convert(reader.ReadElementContentAsString(), typeof(T));
		}

		void IXmlSerializable.WriteXml(XmlWriter writer)
		{
			// Writes only the text content, because XmlSerializer writes the enclosing element;
			// the invariant culture keeps '.' as the decimal mark so ReadXml parses it back.
			writer.WriteString(((IFormattable)Value).ToString(null, System.Globalization.CultureInfo.InvariantCulture));
		}
	}

	[Serializable]
	public class SecureInt : SecureNumberBase<int>
	{
		public SecureInt() { }
		public SecureInt(int value) { Value = value; }

		protected override long ToBits(int value) { return value; }
		protected override int FromBits(long bits) { return (int)bits; }

		public static implicit operator SecureInt(int value) { return new SecureInt(value); }
		/// <summary>
		/// Reads Value, so converting a null SecureInt throws NullReferenceException; the same
		/// holds for the other conversions to a plain number.
		/// </summary>
		public static implicit operator int(SecureInt number) { return number.Value; }
		public static implicit operator Vip_grade(SecureInt number) { return (Vip_grade)number.Value; }
	}

	[Serializable]
	public class SecureFloat : SecureNumberBase<float>
	{
		public SecureFloat() { }
		public SecureFloat(float value) { Value = value; }

		/// <summary>
		/// The float is widened to a double and that 64-bit pattern stored; every float is exactly
		/// representable as a double, so the narrowing cast in FromBits returns the original float.
		/// </summary>
		protected override long ToBits(float value) { return BitConverter.DoubleToInt64Bits(value); }
		protected override float FromBits(long bits) { return (float)BitConverter.Int64BitsToDouble(bits); }

		public static implicit operator SecureFloat(float value) { return new SecureFloat(value); }
		public static implicit operator float(SecureFloat number) { return number.Value; }
	}

	[Serializable]
	public class SecureLong : SecureNumberBase<long>
	{
		public SecureLong() { }
		public SecureLong(long value) { Value = value; }

		protected override long ToBits(long value) { return value; }
		protected override long FromBits(long bits) { return bits; }

		public static implicit operator SecureLong(long value) { return new SecureLong(value); }
		public static implicit operator long(SecureLong number) { return number.Value; }
	}
}
