using System;

namespace LibCore.Attributes
{
    /// <summary>
    /// Custom attribute class to indicate whether the ProcessInstrument is QueryAble.
    /// </summary>
    public class Queryable : Attribute
    {
        private bool m_queryAble;
        /// <summary>
        /// Because the property is public and settable, it can also be set as a named argument, as
        /// in [Queryable(QueryAble = false)].
        /// </summary>
        public bool QueryAble
        {
            get { return m_queryAble; }
            set { m_queryAble = value; }
        }

        public Queryable(bool a_queryAble)
        {
            this.m_queryAble = a_queryAble;
        }

        //if contructor not used - drefaults to true.
        public Queryable()
        {
            this.m_queryAble = true;
        }
    }
}
