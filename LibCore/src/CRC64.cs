/*
 * Reduces a string, a whole byte array or a byte slice to one 64-bit value and wraps it as a
 * comparable, hashable struct. Each constructor pins its input and passes a pointer and length to
 * one of the two pointer overloads of CalcCRC64, which overwrite m_CRC. The value is a sum in
 * which the element at position i is multiplied by i, and the first element is added unweighted.
 * Equality, ordering, hashing and text conversion all work from that single ulong.
 */
using System;

namespace LibCore
{
	/// <summary>
	/// The idea of this class is simple: Reduce the 
	/// memory footprint of the FinderID object(s) 
	/// while improving performance.
	/// </summary>

	[Serializable]
	public unsafe struct CRC64 : IComparable
	{
		private ulong m_CRC;

		public ulong CRC
		{
			get { return m_CRC; }
			set { m_CRC = value; }
		}

		public unsafe CRC64( string a_String )
		{
			m_CRC = 0;

			fixed ( char* _String = a_String )
			{
				CalcCRC64(_String , (uint)a_String.Length);
			}
		}

		public CRC64( ulong a_CRC )
		{
			m_CRC = a_CRC;
		}

		public unsafe CRC64( byte[] a_Buffer ) : this()
		{
			fixed ( byte* _Buffer = a_Buffer )
			{
				CalcCRC64(_Buffer , (uint)a_Buffer.Length);
			}
		}

		/// <summary>
		/// An offset equal to the buffer length passes the check and hashes zero bytes, which gives
		/// 0.
		/// </summary>
		public unsafe CRC64( byte[] a_Buffer , uint a_BufferOffset ) : this()
		{
			if ( a_BufferOffset > a_Buffer.Length )
			{
				ArgumentOutOfRangeException _X = new ArgumentOutOfRangeException("Given offset is out of range of the given buffer.");
				throw _X;
			}

			fixed ( byte* _Buffer = a_Buffer )
			{
				CalcCRC64(_Buffer + a_BufferOffset , (uint)a_Buffer.Length - a_BufferOffset);
			}
		}

		/// <summary>
		/// Hashes a_Count bytes starting at a_BufferOffset; for bytes {2,3,4} with offset 1 and
		/// count 2 the result is 3 + 4*1 = 7.
		/// </summary>
		public unsafe CRC64( byte[] a_Buffer , uint a_BufferOffset , uint a_Count ) : this()
		{
			if ( ( a_BufferOffset > a_Buffer.Length ) ||
				 ( ( a_BufferOffset + a_Count ) > a_Buffer.Length ) )
			{
				ArgumentOutOfRangeException _X = new ArgumentOutOfRangeException("Given offset and count is out of range of the given buffer.");
				throw _X;
			}

			fixed ( byte* _Buffer = a_Buffer )
			{
				CalcCRC64(_Buffer + a_BufferOffset , a_Count);
			}
		}

		/// <summary>
		/// Calculate the Unicode String CRC value for one string
		/// </summary>
        public unsafe void CalcCRC64(char* a_String, uint a_Length)
        {
            // The first character seeds the sum and each later one is weighted by its position, so
            // "ab" gives 97 + 98*1 = 195.
            m_CRC = a_String[0];
            for (ulong i = 1; i < a_Length; i++)
            {
                m_CRC += a_String[i] * i;
            }
		}

		public unsafe void CalcCRC64( string a_String )
		{
			m_CRC = 0;

			fixed ( char* _String = a_String )
			{
				CalcCRC64(_String , (uint)a_String.Length);
			}
		}

		/// <summary>
		/// Calculate the CRC value for the passed byte buffer.
		/// </summary>
        public unsafe void CalcCRC64(byte* a_Buffer, uint a_BufferSize)
        {
            // An empty buffer yields 0 without reading any byte.
            if (a_BufferSize == 0)
            {
                m_CRC = 0;
                return;
            }

            // For bytes {2,3,4} the result is 2 + 3*1 + 4*2 = 13.
            m_CRC = a_Buffer[0];
            for (ulong i = 1; i < a_BufferSize; i++)
            {
                m_CRC += a_Buffer[i] * i;
            }
        }

		public unsafe void CalcCRC64( byte[] a_Buffer )
		{
			m_CRC = 0;

			fixed ( byte* _Buffer = a_Buffer )
			{
				CalcCRC64(_Buffer , (uint)a_Buffer.Length);
			}
		}

		public int CompareTo( object a_RHS )
		{
			// The argument must be a boxed CRC64; any other object makes this cast throw.
			CRC64 _RHS = (CRC64)a_RHS;

			if ( m_CRC == _RHS.CRC )
				return 0;

			if ( m_CRC <= _RHS.CRC )
				return -1;

			return 1;
		}

		public static bool operator ==( CRC64 a_LHS , CRC64 a_RHS )
		{
			return a_LHS.CRC == a_RHS.CRC;
		}

		public static bool operator !=( CRC64 a_LHS , CRC64 a_RHS )
		{
			return a_LHS.CRC != a_RHS.CRC;
		}

		public override bool Equals( object a_RHS )
		{
			return ( this == (CRC64)a_RHS );
		}

		public override int GetHashCode()
		{
			// Keeps only the low 32 bits under the default unchecked conversion, so values that
			// differ only above bit 31 share a hash code.
			return (int)m_CRC;
		}

		public override string ToString()
		{
			return m_CRC.ToString();
		}

		public string ToString( int a_Base )
		{
			// Any base other than 10 gives 16 upper-case hex digits padded with zeros, so 255
			// becomes 00000000000000FF.
			return ( ( a_Base == 10 ) ? System.Convert.ToString(m_CRC) : m_CRC.ToString("X16") );
		}

		public string ToString( string a_FormatString )
		{
			return m_CRC.ToString(a_FormatString);
		}

		public void FromString( string a_String , int a_Base )
		{
			// Convert.ToUInt64 accepts bases 2, 8, 10 and 16 and throws for any other base.
			m_CRC = System.Convert.ToUInt64(a_String , a_Base);
		}

		/// <summary>
		/// A string converts by hashing its text, while a ulong is stored as the value itself, so
		/// "5" and 5UL give different results.
		/// </summary>
		public static implicit operator CRC64( string a_String )
		{
			return new CRC64(a_String);
		}

		public static implicit operator CRC64( ulong a_Value )
		{
			return new CRC64(a_Value);
		}
	}
}
