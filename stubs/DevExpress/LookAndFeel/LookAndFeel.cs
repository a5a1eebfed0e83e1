// Stands in for DevExpress.LookAndFeel and DevExpress.Skins: stores the chosen paint style and skin and reports
// it back (no skins are drawn).
using System;
using System.ComponentModel;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }
    public enum ActiveLookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    /// <summary>The paint style of a control, or of the whole program (Default).</summary>
    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel s_Default = new UserLookAndFeel(null);
        private readonly UserLookAndFeel m_Parent;
        private LookAndFeelStyle m_Style = LookAndFeelStyle.Flat;
        private string m_SkinName = "";
        private bool m_UseWindowsXPTheme;
        private bool m_UseDefaultLookAndFeel = true;

        public UserLookAndFeel(object a_Owner)
        {
            // Null only while Default itself is made, which follows nothing.
            m_Parent = s_Default;
        }

        /// <summary>The program-wide look and feel that the others follow while UseDefaultLookAndFeel is set.</summary>
        public static UserLookAndFeel Default { get { return s_Default; } }

        public event EventHandler StyleChanged;

        public LookAndFeelStyle Style { get { return m_Style; } set { SetStyle(value, m_UseWindowsXPTheme, false, m_SkinName); } }
        public string SkinName { get { return m_SkinName; } set { SetStyle(m_Style, m_UseWindowsXPTheme, false, value); } }
        public bool UseWindowsXPTheme { get { return m_UseWindowsXPTheme; } set { SetStyle(m_Style, value, false, m_SkinName); } }

        public bool UseDefaultLookAndFeel
        {
            get { return m_UseDefaultLookAndFeel; }
            set { m_UseDefaultLookAndFeel = value; OnStyleChanged(); }
        }

        /// <summary>The look and feel whose values count: the default one while this follows it.</summary>
        private UserLookAndFeel Active { get { return m_Parent != null && m_UseDefaultLookAndFeel ? m_Parent.Active : this; } }

        public ActiveLookAndFeelStyle ActiveStyle
        {
            get
            {
                UserLookAndFeel l_Active = Active;
                if (l_Active.m_UseWindowsXPTheme)
                    return ActiveLookAndFeelStyle.WindowsXP;
                switch (l_Active.m_Style)
                {
                    case LookAndFeelStyle.UltraFlat: return ActiveLookAndFeelStyle.UltraFlat;
                    case LookAndFeelStyle.Style3D: return ActiveLookAndFeelStyle.Style3D;
                    case LookAndFeelStyle.Office2003: return ActiveLookAndFeelStyle.Office2003;
                    case LookAndFeelStyle.Skin: return ActiveLookAndFeelStyle.Skin;
                    default: return ActiveLookAndFeelStyle.Flat;
                }
            }
        }

        public string ActiveSkinName { get { return Active.m_SkinName; } }

        public void SetStyle(LookAndFeelStyle a_Style, bool a_UseWindowsXPTheme, bool a_UseDefaultLookAndFeel, string a_SkinName)
        {
            m_Style = a_Style;
            m_UseWindowsXPTheme = a_UseWindowsXPTheme;
            m_UseDefaultLookAndFeel = a_UseDefaultLookAndFeel;
            m_SkinName = a_SkinName ?? "";
            OnStyleChanged();
        }

        public void SetDefaultStyle() { SetStyle(LookAndFeelStyle.Flat, false, true, ""); }
        public void SetSkinStyle(string a_SkinName) { SetStyle(LookAndFeelStyle.Skin, false, false, a_SkinName); }
        public void SetFlatStyle() { SetStyle(LookAndFeelStyle.Flat, false, false, m_SkinName); }
        public void SetUltraFlatStyle() { SetStyle(LookAndFeelStyle.UltraFlat, false, false, m_SkinName); }
        public void SetStyle3D() { SetStyle(LookAndFeelStyle.Style3D, false, false, m_SkinName); }
        public void SetOffice2003Style() { SetStyle(LookAndFeelStyle.Office2003, false, false, m_SkinName); }
        public void SetWindowsXPStyle() { SetStyle(m_Style, true, false, m_SkinName); }

        internal void OnStyleChanged()
        {
            StyleChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Component giving the program-wide look and feel.</summary>
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }
        public DefaultLookAndFeel(IContainer a_Container) { a_Container?.Add(this); }

        public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
    }

    public static class LookAndFeelHelper
    {
        /// <summary>Tells everything that follows the default look and feel that it changed.</summary>
        public static void ForceDefaultLookAndFeelChanged()
        {
            UserLookAndFeel.Default.OnStyleChanged();
        }
    }
}

namespace DevExpress.Skins
{
    /// <summary>Whether forms are drawn with the skin (stored only).</summary>
    public static class SkinManager
    {
        public static bool AllowFormSkins { get; private set; }

        public static void EnableFormSkins() { AllowFormSkins = true; }
        public static void DisableFormSkins() { AllowFormSkins = false; }
    }
}
