/*
 * Holds the settings of a fixed receiving radio for editing in a property grid: frequency, antenna
 * height, modulation, pattern, gain and losses. The PropertyGridOrder attributes and the numbered
 * display names set the row order. The Editor and UIEditor attributes attach modal editors to the
 * pattern, modulation and system gain rows. System gain is not stored but derived from antenna
 * gain and losses, so editing it rewrites the losses.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using Microsoft.Win32;

using LibCore.Geo;
using LibCore.Helpers;
using LibCore.Units;
using LibCore;
using LibControls;

namespace LibRadioEngineering
{
  [Serializable]
  [TypeConverter(typeof(PropertyGridSorter))]
  public class FixedRadioRX
  {
    /// <summary>
    /// Both constructors overwrite this value: NaN in the parameterless one, the given height in
    /// the other.
    /// </summary>
    Meter m_AntennaHeight = 0;

    string m_CableType;

    double m_CableLength;

    /// <summary>
    /// Antenna Gain dB
    /// </summary>
    dB m_AntennaGain = 6;

    /// <summary>
    /// Cable, Loss dB
    /// </summary>
    dB m_Losses = 3;

    Antenna.AntennaPattern m_AntennaPattern;
    /// <summary>
    /// NaN marks the frequency as not yet set.
    /// </summary>
    Megahertz m_Frequency = double.NaN;
    string m_Modulation;

    /// <summary>
    /// Height starts as NaN, so an unset height can be told apart from a height of zero.
    /// </summary>
    public FixedRadioRX()
    {
      m_AntennaHeight = double.NaN;
    }

    public FixedRadioRX(Meter a_AntennaHeight)
    {
      m_AntennaHeight = a_AntennaHeight;
    }

    [DisplayName("2. Antenna Height")]
    [PropertyGridOrder(1)]
    [Browsable(true)]
    public Meter AntennaHeight
    {
      get { return m_AntennaHeight; }
      set { m_AntennaHeight = value; }
    }

    // Hide for now
    [Browsable(false)]
    public string CableType
    {
      get { return m_CableType; }
      set { m_CableType = value; }
    }

    // Hide for now
    [Browsable(false)]
    public double CableLength
    {
      get { return m_CableLength; }
      set { m_CableLength = value; }
    }

    [DisplayName("5. Antenna Gain")]
    [PropertyGridOrder(4)]
    [Browsable(true)]
    public dB AntennaGain
    {
      get { return m_AntennaGain; }
      set { m_AntennaGain = value; }
    }

    [DisplayName("6. Losses")]
    [PropertyGridOrder(5)]
    [Browsable(true)]
    public dB Losses
    {
      get { return m_Losses; }
      set { m_Losses = value; }
    }

    [DisplayName("7. System Gain")]
    [PropertyGridOrder(6)]
    [Browsable(true)]
    [UIEditor("LibRadioControls.GainEditor", "System Gain", true)]
    [Editor(typeof(UIModalEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public dB TotalGain
    {
      // With gain 6 and losses 3, system gain reads 3; setting it to 4 keeps gain at 6 and makes
      // losses 2.
      get { return m_AntennaGain - m_Losses; }
      set { m_Losses = m_AntennaGain - value; }
    }

    [DisplayName("4. Antenna Pattern")]
    [PropertyGridOrder(3)]
    [Browsable(true)]
    [Editor(typeof(UIModalEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [UIEditor("LibRadioControls.Editors.AntennaPatternEditor", "Antenna Pattern Editor", true)]
    public Antenna.AntennaPattern AntennaPattern
    {
      get
      {
        // Created on first read, so the getter never returns null, though the setter can store
        // null until the next read.
        if (m_AntennaPattern == null)
        {
          m_AntennaPattern = new Antenna.AntennaPattern();
        }
        return m_AntennaPattern;
      }
      set { m_AntennaPattern = value; }
    }

    [DisplayName("1. Frequency")]
    [PropertyGridOrder(0)]
    [Browsable(true)]
    public Megahertz Frequency
    {
      get { return m_Frequency; }
      set { m_Frequency = value; }
    }

    [DisplayName("3. Modulation")]
    [PropertyGridOrder(2)]
    [Browsable(true)]
    [Editor(typeof(UIModalEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [UIEditor("LibRadioControls.ModulationEditor", "Modulation Editor", true)]
    public string Modulation
    {
      get { return m_Modulation; }
      set { m_Modulation = value; }
    }

    public override string ToString()
    {
      return string.Empty;
    }
  }
}
