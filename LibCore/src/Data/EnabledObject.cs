/*
 * Pairs any object with an enabled flag, and exposes a Name taken from the object's UniqueName
 * when it implements IUniquelyNamed.
 */
using System;

using LibCore.Interfaces;

namespace LibCore.Data
{
    [Serializable]
    public class EnabledObject
    {
        private bool m_Enabled;
        private object m_Object;

        public bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public object Object
        {
            get { return m_Object; }
            set { m_Object = value; }
        }

        public string Name
        {
            get
            {
                // Gives null when the object is null or does not implement IUniquelyNamed; the
                // name is read anew on each access.
                if (m_Object is IUniquelyNamed)
                    return ((IUniquelyNamed)m_Object).UniqueName;
                else
                    return null;
            }
        }

        public EnabledObject(object a_Object, bool a_Enabled)
        {
            m_Object = a_Object;
            m_Enabled = a_Enabled;
        }

        public EnabledObject()
        {
        }
    }
}
