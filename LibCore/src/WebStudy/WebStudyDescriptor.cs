/*
 * Internal type whose private fields hold a study name, description, template flag and class Type.
 */
using System;

namespace LibCore.WebStudy
{
    class WebStudyDescriptor
    {
        string m_StudyName;
        string m_Description;
        bool m_IsTemplate;
        Type m_StudyClassType;

        public WebStudyDescriptor()
        {
        }
    }
}
