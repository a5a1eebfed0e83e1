/*
 * Keeps one selected color in two forms, RGB in m_SelectedColor and HSB in m_SelectedHSVColor, and
 * keeps the wheel, trackbars, spin edits and text boxes in step with it. Each editor's change
 * handler calls a property setter. The setter stores the new value, raises ColorChangedEvent with
 * the old and new color, then calls SetColorToUI to write the value back into every editor. While
 * that happens the m_InPopulatingUI flag is set, so the change events raised by those writes reach
 * a guarded setter and stop, and the loop ends after one pass.
 */
using System;
using System.Drawing;
using LibCore;
using LibCore.EventArguments;
using LibCore.Helpers;

namespace LibControls.ColorSelector
{
    public partial class ColorWheelSelectorPage : DevExpress.XtraEditors.XtraUserControl
    {
        public ColorWheelSelectorPage()
        {
            InitializeComponent();

            Initialize();
        }

        void Initialize()
        {
            // Points the binding source at this instance rather than the type set in the designer,
            // so bindings read the live property values.
            m_ColorWheelSelectorPageBindingSource.DataSource = this;
        }

        /// <summary>
        /// Arguments carry the old color first, then the new one.
        /// </summary>
        public event GenericEventHandler<object, ValueChangedEventArgs> ColorChangedEvent;

        public Color SelectedColor
        {
            get
            {
                return m_SelectedColor;
            }
            set
            {
                // Ignores nested assignments made while SetColorToUI is refreshing the editors;
                // without this, each editor write would feed back into the setter.
                if( !m_InPopulatingUI )
                {
                    m_InPopulatingUI = true;

                    // The event fires only on a real change, and before the field is updated, so
                    // handlers reading SelectedColor still see the old color; assignments they
                    // make are dropped by the guard above.
                    if( m_SelectedColor != value )
                    {
                        FireColorChangedEvent( value, m_SelectedColor );
                        m_SelectedColor = value;
                    }

                    // Runs even when the color is unchanged, so assigning the same color still
                    // resyncs the HSB value and the editors.
                    m_SelectedHSVColor.FromColor( m_SelectedColor );
                    SetColorToUI();

                    m_InPopulatingUI = false;
                }
            }
        }

        public HSBColor SelectedHSVColor
        {
            get
            {
                return m_SelectedHSVColor;
            }
            set
            {
                if( !m_InPopulatingUI )
                {
                    m_InPopulatingUI = true;

                    // Unlike SelectedColor, this setter raises the event even when the new color
                    // equals the old one.
                    Color previousColor = m_SelectedColor;
                    Color newColor = value.ToColor();

                    FireColorChangedEvent( newColor, previousColor );
                    
                    m_SelectedHSVColor = value;
                    m_SelectedColor = newColor;

                    SetColorToUI();

                    m_InPopulatingUI = false;
                }
            }
        }

        public int SelectedColorR
        {
            get
            {
                return m_SelectedColor.R;
            }
            set
            {
                // Color.FromArgb throws if the value is outside 0..255 and always sets alpha to
                // 255, e.g. R=300 throws.
                SelectedColor = Color.FromArgb( value, m_SelectedColor.G, m_SelectedColor.B );
            }
        }

        public int SelectedColorG
        {
            get
            {
                return m_SelectedColor.G;
            }
            set
            {
                SelectedColor = Color.FromArgb( m_SelectedColor.R, value, m_SelectedColor.B );
            }
        }

        public int SelectedColorB
        {
            get
            {
                return m_SelectedColor.B;
            }
            set
            {
                SelectedColor = Color.FromArgb( m_SelectedColor.R, m_SelectedColor.G, value );
            }
        }

        public int SelectedColorHue
        {
            get
            {
                return m_SelectedHSVColor.Hue;
            }
            set
            {
                if( !m_InPopulatingUI )
                {
                    // The HSB field is changed in place and passed back through SelectedHSVColor.
                    // m_SelectedColor still holds the previous RGB at that point, so the event
                    // reports the correct old color.
                    m_SelectedHSVColor.Hue = value;
                    SelectedHSVColor = m_SelectedHSVColor;
                }
            }
        }

        public int SelectedColorSaturation
        {
            get
            {
                return m_SelectedHSVColor.Saturation;
            }
            set
            {
                if( !m_InPopulatingUI )
                {
                    m_SelectedHSVColor.Saturation = value;
                    SelectedHSVColor = m_SelectedHSVColor;
                }
            }
        }

        public int SelectedColorBrightness
        {
            get
            {
                return m_SelectedHSVColor.Brightness;
            }
            set
            {
                if( !m_InPopulatingUI )
                {
                    m_SelectedHSVColor.Brightness = value;
                    SelectedHSVColor = m_SelectedHSVColor;
                }
            }
        }

        /// <summary>
        /// The wheel supplies only hue and saturation; brightness is kept from the current
        /// selection because the wheel is always drawn at full brightness.
        /// </summary>
        void m_ColorWheelControl_ColorChanged( object sender, EventArgs e )
        {
            if( m_InPopulatingUI )
                return;

            SelectedHSVColor = new HSBColor( m_ColorWheelControl.HSVColor.Hue, 
                                                      m_ColorWheelControl.HSVColor.Saturation,
                                                      m_SelectedHSVColor.Brightness );
        }

        void SetColorToUI()
        {
            // Shows the wheel at brightness 100 and tints the brightness bar with that
            // full-brightness color; the real brightness lives only in the bar's value.
            m_ColorWheelControl.HSVColor = new HSBColor( m_SelectedHSVColor.Hue, m_SelectedHSVColor.Saturation, 100 );
            m_BrightnessColorTrackBar.Color = m_ColorWheelControl.HSVColor.ToColor();
            m_BrightnessColorTrackBar.Value = SelectedColorBrightness;
            m_BrightnessColorTrackBar.Invalidate();

            m_RedColorTrackBar.Value = SelectedColorR;
            m_GreenColorTrackBar.Value = SelectedColorG;
            m_BlueColorTrackBar.Value = SelectedColorB;

            m_RedSpinEdit.EditValue = SelectedColorR;
            m_GreenSpinEdit.EditValue = SelectedColorG;
            m_BlueSpinEdit.EditValue = SelectedColorB;

            m_HueSpinEdit.EditValue = SelectedColorHue;
            m_SaturationSpinEdit.EditValue = SelectedColorSaturation;
            m_BrightnessSpinEdit.EditValue = SelectedColorBrightness;

            // Formats each channel as two hex digits, e.g. R=255, G=128, B=0 gives "#FF8000".
            // Setting this text raises EditValueChanged, which the populating flag makes harmless.
            m_RGBTextEdit.Text = String.Format( "#{0:X02}{1:X02}{2:X02}", 
                                                        m_SelectedColor.R, m_SelectedColor.G, m_SelectedColor.B );
            // Written as comma-separated integers, e.g. hue 30, saturation 100, brightness 50
            // gives "30,100,50".
            m_HSBTextEdit.Text = String.Format( "{0},{1},{2}", 
                                                        m_SelectedHSVColor.Hue, m_SelectedHSVColor.Saturation, m_SelectedHSVColor.Brightness );
        }

        void FireColorChangedEvent( Color a_NewColor, Color a_OldColor )
        {
            if( ColorChangedEvent != null )
                ColorChangedEvent( this, new ValueChangedEventArgs( a_OldColor, a_NewColor ) );
        }

        /// <summary>
        /// Spin edits and trackbars use EditValueChanging, so the selection follows the proposed
        /// value as it changes, not only after it is committed.
        /// </summary>
        void m_RedSpinEdit_EditValueChanging( object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e )
        {
            SelectedColorR = Convert.ToInt32( e.NewValue );
        }

        void m_GreenSpinEdit_EditValueChanging( object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e )
        {
            SelectedColorG = Convert.ToInt32( e.NewValue );
        }

        void m_BlueSpinEdit_EditValueChanging( object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e )
        {
            SelectedColorB = Convert.ToInt32( e.NewValue );
        }

        void m_HueSpinEdit_EditValueChanging( object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e )
        {
            SelectedColorHue = Convert.ToInt32( e.NewValue );
        }

        void m_SaturationSpinEdit_EditValueChanging( object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e )
        {
            SelectedColorSaturation = Convert.ToInt32( e.NewValue );
        }

        void m_BrightnessSpinEdit_EditValueChanging( object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e )
        {
            SelectedColorBrightness = Convert.ToInt32( e.NewValue );
        }

        void m_RedColorTrackBar_EditValueChanging( object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e )
        {
            SelectedColorR = Convert.ToInt32( e.NewValue );
        }

        void m_GreenColorTrackBar_EditValueChanging( object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e )
        {
            SelectedColorG = Convert.ToInt32( e.NewValue );
        }

        void m_BlueColorTrackBar_EditValueChanging( object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e )
        {
            SelectedColorB = Convert.ToInt32( e.NewValue );
        }

        /// <summary>
        /// Drives the HSB brightness, not an RGB channel, so the red, green and blue editors are
        /// recomputed from the HSB value.
        /// </summary>
        void m_BrughtnessColorTrackBar_EditValueChanging( object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e )
        {
            SelectedColorBrightness = Convert.ToInt32( e.NewValue );
        }

        void m_RGBTextEdit_EditValueChanged( object sender, EventArgs e )
        {
            // The text is parsed and assigned as the selected color, except an empty box or a hex
            // code still being typed, which is left as it is, not read as White and written over.
            string l_Text = m_RGBTextEdit.Text.Trim();
            // A seven-character "#RRGGBB" or a nine-character code starting with "#" passes on;
            // for example "#FF80" (length 5) is skipped until typing completes. Text without "#"
            // is handed to ColorHelper unchanged.
            if( l_Text.Length == 0 || ( l_Text.StartsWith( "#" ) && l_Text.Length != 7 && l_Text.Length != 9 ) )
                return;
            var color = ColorHelper.ColorFromString(m_RGBTextEdit.Text);
            SelectedColor = color;
        }

        #region Fields
        /// <summary>
        /// True only inside a setter's refresh; it is the one guard against editor events
        /// re-entering the setters.
        /// </summary>
        bool m_InPopulatingUI;

        /// <summary>
        /// Both forms start as White, so the RGB and HSB values agree before any color is assigned.
        /// </summary>
        Color m_SelectedColor = Color.White;
        HSBColor m_SelectedHSVColor = new HSBColor( Color.White );
        #endregion
    }
}
