using System;

#region Using directives.

#endregion

namespace LibCore
{
    /// <summary>
    /// Summary description for UID64.
    /// </summary>
    [Serializable]
    public partial struct UID64
    {
        #region Instance variables.

        private UInt64 m_UID;

        #endregion

        #region Constructors and destructors

        /// <summary>
        /// Creates a new UID from the specified value.
        /// </summary>
        /// <param name="a_Value">The UID value.</param>
        public UID64(UInt64 a_Value)
        {
            m_UID = a_Value;
        }

        /// <summary>
        /// Runtime constructor.
        /// </summary>
        public UID64(UID64 a_Value)
        {
            m_UID = a_Value.m_UID;
        }

        #endregion

        #region Class Accessor functions

        /// <summary>
        /// Gets or sets the Uid
        /// </summary>
        /// <value>The uid.</value>
        public UInt64 UID
        {
			get 
			{
				return m_UID; 
			}

			set 
			{
				m_UID = value; 
			}
} // End property: UID.

        #endregion

        #region Public Methods and Functions

        public static UID64 Create()
        {
            // Starts from the default value and lets Generate fill it in. Because UID64 is a
            // struct, the caller gets a copy of the result.
            UID64 uid = new UID64();
            uid.Generate();
            return uid;
        }

        /// <summary>
        /// Fills this UID with a new random 64-bit value.
        /// </summary>
        public void Generate()
        {
            m_UID = BitConverter.ToUInt64(Guid.NewGuid().ToByteArray(), 0);
        }

        /// <summary>
        /// Only a boxed UID64 can be equal. A boxed UInt64 with the same number returns false,
        /// because the implicit conversion does not apply to an object argument.
        /// </summary>
        public override bool Equals(object a_RHS)
        {
            if (!(a_RHS is UID64))
            {
                return (false);
            }

            UID64 rhs = (UID64)a_RHS;

            try
            {
                if (m_UID == rhs.m_UID)
                {
                    return (true);
                }
            }
            catch (System.NullReferenceException)
            {
                return (false);
            }

            return false;
        }// End method: Equals.

        /// <summary>
        /// Serves as a hash function for a particular type. <see cref="M:System.Object.GetHashCode"/> is suitable for use in hashing algorithms and data structures like a hash table.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Only the low 32 bits are kept. For example, 4294967301 (2^32 + 5) and 5 both hash to
            // 5, so equal hashes do not mean equal values.
            return unchecked((int)m_UID);
        }

        public override string ToString()
        {
            // The value is reinterpreted as signed before formatting. Values above Int64.MaxValue
            // print as negative, for example UInt64.MaxValue prints as "-1".
            return Convert.ToString((Int64)m_UID, 10);
        }

        #endregion

        #region Public Operator Overloaders

        // Note: We are providing implicit type conversions.

        public static implicit operator UID64(UInt64 a_UInt64) { return (new UID64(a_UInt64)); }

        #endregion

    }// End class: UID64.
}
