/*
 * Holds a mobile radio's antenna height above ground, antenna gain, frequency, ERP and modulation
 * for editing in a property grid, optionally tied to an owning IRadio.
 */
using System;
using System.ComponentModel;
using LibCore;
using System.Drawing.Design;
using LibControls;
using LibRadioEngineering.Antenna;
using  LibRadioEngineering.Interfaces;
using LibCore.Units;

namespace LibRadioEngineering
{
	[Serializable]
	[TypeConverter(typeof(PropertyGridSorter))] 
	public  class MobileRadio
	{
		private IRadio m_Radio;

		/// <summary>
		/// The 2 m height and 0 dBd gain apply whenever a constructor does not set them.
		/// </summary>
		private Meter m_AntennaHeightAGL = (Meter)2;
		private dBd m_AntennaGain =(dBd)0;
		private Megahertz m_Frequency ;
		private Watt  m_ERP;
		private string m_Modulation;

		#region properties

		public Meter AntennaHeightAGL
		{
			get{return m_AntennaHeightAGL;}
			set{m_AntennaHeightAGL = value;}
		}

		public dBd AntennaGain
		{
			get{return m_AntennaGain;}
			set{m_AntennaGain = value;}
		}

		public Megahertz Frequency
		{
			get{return m_Frequency;}
			set{m_Frequency = value;}
		}

		public Watt ERP
		{

			get{return m_ERP;}
			set{m_ERP = value;}
		}

		[Editor(typeof(UIModalEditor), typeof(UITypeEditor)), UIEditorAttribute("LibRadioControls.ModulationEditor", "Modulation Editor", true)]
		public string Modulation
		{
			get{return m_Modulation;}
			set{m_Modulation = value;}
		}
		#endregion
		
		public MobileRadio(IRadio a_Radio)
		{
			// ERP becomes 10 W and height 2 m; frequency and modulation keep their defaults.
			m_Radio = a_Radio;			
			m_ERP = (Watt)10;
			m_AntennaHeightAGL = (Meter)2.0;
			
		}

		/// <summary>
		/// No owning radio; m_Radio stays null in this object.
		/// </summary>
		public MobileRadio(Watt a_ERP, Meter a_AntennaHeight)
		{			
			m_ERP = a_ERP;
			m_AntennaHeightAGL = a_AntennaHeight;			
		}

		/// <summary>
		/// A copy of these settings that belongs to a_Radio.
		/// </summary>
		public MobileRadio Clone(IRadio a_Radio)
		{
			// MemberwiseClone copies every field shallowly, and then only the owner is replaced.
			MobileRadio l_Clone = (MobileRadio)MemberwiseClone();
			l_Clone.m_Radio = a_Radio;
			return l_Clone;
		}

		public override string ToString()
		{
			// Empty text, so the object shows no summary where it is displayed as a string.
			return string.Empty;
		}
	}
}
