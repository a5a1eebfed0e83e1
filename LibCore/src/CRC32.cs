using System;

namespace LibCore
{
    /// <summary>
    /// typedef of .NET/c# unint (unsigned int)
    /// </summary>
    [Serializable]
    public struct CRC32 : IComparable
	{ 
        private uint m_CRC;

        public uint CRC
        {
            get
            {
                return m_CRC;
            }

            set
            {
                m_CRC = value;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="a_String">String to create CRC Checksum from.</param>
        public unsafe CRC32( string a_String )
        {
            m_CRC = 0;

            if (a_String != null)
            {
                fixed (char* cString = a_String)
                {
                    // The checksum is computed over the UTF-16 code units; the string is pinned so
                    // it cannot move during the call.
                    CalcCRC32( cString, (uint) a_String.Length );
                }
            }
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="a_CRC">CRC checksum value.</param>
        public CRC32( uint a_CRC )
        {
            m_CRC = a_CRC;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="a_Buffer">Buffer to create CRC Checksum from.</param>
        public unsafe CRC32( byte[] a_Buffer )
        {
            m_CRC = 0;

            fixed (byte* pBuffer = a_Buffer)
            {
                // A null buffer throws on its Length, unlike the string constructor, which leaves
                // the value at zero.
                CalcCRC32( pBuffer, (uint) a_Buffer.Length );
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="a_Lo">Create CRC from the uint pair.</param>
        public unsafe CRC32( uint a_Lo, uint a_Hi )
        {
            // The high word fills the upper 32 bits; on a little-endian machine the low word's
            // bytes come first. For example, (1, 0) gives bytes 01 00 00 00 00 00 00 00.
            long LongValue = (((long)a_Hi) << 32) | (long)a_Lo;
            m_CRC = 0;

            CalcCRC32( (byte*) &LongValue, 8 );    // Simplier to pass double uint.
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="a_Lo">Create CRC from the CRC32 pair.</param>
        public unsafe CRC32( CRC32 a_Lo, CRC32 a_Hi ) 
        {
            long LongValue = (((long)a_Hi.CRC) << 32) | (long) a_Lo.CRC;
            m_CRC = 0;

            CalcCRC32( (byte*) &LongValue, 8 );    // Simplier to pass double uint.
        }

        /// <summary>
        /// Calulate CRC from a string.
        /// </summary>
        /// <param name="a_String">String to create CRC Checksum from.</param>
        public unsafe void CalcCRC32( char* a_String, uint a_Length )
        {
            // Reads the first character even when the length is zero, unlike the byte overload,
            // which returns zero for an empty buffer.
            m_CRC = *a_String;
            for (uint SrcIndex = 1; SrcIndex < a_Length; ++SrcIndex)
            {
                // Each unit is weighted by its index and the sum wraps modulo 2^32. For example,
                // "AB" gives 65 + 66*1 = 131. The first unit gets weight 1 instead of 0, so it
                // keeps its value.
                m_CRC += *(a_String + SrcIndex)*SrcIndex;
            }
        }

        /// <summary>
        /// Calulate CRC from a string.
        /// </summary>
        /// <param name="a_String">String to create CRC Checksum from.</param>
        public unsafe void CalcCRC32( string a_String )
        {
            m_CRC = 0;

            fixed (char* cString = a_String)
            {
                // Throws when the string is null, whereas the string constructor skips a null
                // string.
                CalcCRC32( cString, (uint) a_String.Length );
            }
        }

        /// <summary>
        /// Calulate CRC from a byte buffer.
        /// </summary>
        /// <param name="a_Buffer">Buffer to create CRC Checksum from.</param>
        public unsafe void CalcCRC32( byte* a_Buffer, uint a_BufferSize )
        {
            if (a_BufferSize == 0)
            {
                m_CRC = 0;
                return;
            }
            m_CRC = *a_Buffer;
            for (uint SrcIndex = 1; SrcIndex < a_BufferSize; ++SrcIndex)
            {
                // Same weighting as the string overload, using bytes. For example, bytes {1,2,3}
                // give 1 + 2*1 + 3*2 = 9.
                m_CRC += a_Buffer[ SrcIndex ]*SrcIndex;
            }
        }

        /// <summary>
        /// Calulate CRC from an array of byte buffers.
        /// </summary>
        /// <param name="a_Buffer">Buffer to create CRC Checksum from.</param>
        public unsafe void CalcCRC32( byte[] a_Buffer )
        {
            m_CRC = 0;

            fixed (byte* pBuffer = a_Buffer)
            {
                CalcCRC32( pBuffer, (uint) a_Buffer.Length );
            }
        }

        public int CompareTo( object a_RHS )
        {
            // Throws if the argument is null or is not a CRC32.
            CRC32 RHS = (CRC32)a_RHS;
            if (m_CRC == RHS.CRC)
            {
                return 0;
            }
            else if (m_CRC <= RHS.CRC)
            {
                return -1;
            }
            else 
            {
                return 1;
            }
        }

        public override bool Equals( object a_RHS )
        {
            if (Object.ReferenceEquals( a_RHS, null ))
            {
                return false;
            }
            // Compares checksum values only; an argument of another type throws instead of
            // returning false.
            return m_CRC == ((CRC32) a_RHS).m_CRC; 
        }

        public override int GetHashCode()
        {
            // The cast keeps the bits, so values above int.MaxValue become negative hash codes.
            return (int)m_CRC;
        }

        public override string ToString()
        {
            return m_CRC.ToString();
        }

        public string ToString( int a_Base )
        {
            // Convert accepts only a base of 2, 8, 10 or 16.
            return Convert.ToString( m_CRC, a_Base );
        }

        public void FromString( string a_String, int a_Base )
        {
            // Throws on text that is not valid in the given base or that overflows a uint.
            m_CRC = Convert.ToUInt32( a_String, a_Base );
        }


        public static implicit operator CRC32( string a_String )
	    {
            // A null string converts to a checksum of zero.
            return new CRC32( a_String );
	    }

        public static implicit operator CRC32( uint a_Value )
        {
            return new CRC32( a_Value );
        }
	};
}
