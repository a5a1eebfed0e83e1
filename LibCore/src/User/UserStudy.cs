/*
 * Keeps the study holder passed to a virtual Initialize for subclasses.
 */
namespace LibCore.User
{
    public class UserStudy
    {
        public virtual void Initialize(object a_StudyHolder)
        {
            m_StudyHolder = a_StudyHolder;
        }
        
        protected object m_StudyHolder;
    }
}
