/*
 * Holds a table of contour study rows, each pairing a service level and an interfering level with
 * a frequency offset, and chooses a row for two radios from their frequency separation. The
 * constructor fills five default rows whose levels depend on the band, with separate FM offsets
 * and levels. Lookups run as a chain: GetContourLevelIndex picks the row, GetContourStudyLevel
 * takes one of its two levels, GetContourLevel substitutes fixed fallbacks, GetContourName turns
 * the level into a name, and GetRegisteredContour fetches the contour stored under that name.
 * GetQueryFrequencyRangeInKHzFW reports the widest enabled offset.
 */
using System;
using System.Collections.Generic;
using LibCore.Data;
using LibCore.Units;
using System.Drawing;

namespace LibPropagation {
	[Serializable]
	public class ContourStudySettings {
		Band m_Band = (Band)"UHF";
		string m_Country = "USA";
		/// <summary>
		/// Null until assigned through DatabasesToQuery; the constructor does not set it.
		/// </summary>
		List<string> m_DatabasesToQuery;
		bool m_UseDeltaF = true;
		Kilometer m_QueryDistance = 100;
		List<ContourStudyLevelElement> m_ContourStudyLevelElements = new List<ContourStudyLevelElement>();


		public List<string> DatabasesToQuery { get { return m_DatabasesToQuery; } set { m_DatabasesToQuery = value; } }
		public List<ContourStudyLevelElement> ContourStudyLevelElements { get { return m_ContourStudyLevelElements; } set { m_ContourStudyLevelElements = value; } }
		public Kilometer QueryDistance { get { return m_QueryDistance; } set { m_QueryDistance = value; } }


		public ContourStudySettings(string a_Country, Band a_Band) {
			SetupDefaults(a_Country, a_Band);
		}
		/// <summary>
		/// Absolute frequency separation of the two radios; a missing propagation or radio on
		/// either side gives 0, which selects the co-channel row.
		/// </summary>
		private static Kilohertz GetDeltaFrequency(SingleRadioPropagation a_SingleRadioPropagation, SingleRadioPropagation a_SingleRadioPropagationOther) {
			if (a_SingleRadioPropagation == null) { return 0; }
			if (a_SingleRadioPropagation.Radio == null) { return 0; }					 
			if (a_SingleRadioPropagationOther == null) { return 0; }
			if (a_SingleRadioPropagationOther.Radio == null) { return 0; }
			Kilohertz _dFreqKHz = a_SingleRadioPropagation.Radio.Frequency - a_SingleRadioPropagationOther.Radio.Frequency;
			_dFreqKHz = Math.Abs(_dFreqKHz.Value);
			if (_dFreqKHz.Value > 12) { return _dFreqKHz; }
			else { return _dFreqKHz; }
		}

		/// <summary>
		/// Picks the enabled row with the largest offset not above the separation, with a 1e-6
		/// tolerance for exact matches. With the default offsets 0, 6.25, 7.5, 12.5 and 15 kHz, a
		/// separation of 10 passes rows 1 and 2, stops at 12.5 and returns 2. A separation of 0
		/// returns 0 at row 1, and 20 runs past every row and returns 4. For FM, where the 800 kHz
		/// row is disabled, 1000 kHz returns the 600 kHz row.
		/// </summary>
		private int GetContourLevelIndex(SingleRadioPropagation a_SingleRadioPropagation, SingleRadioPropagation a_SingleRadioPropagationStorage) {
			Kilohertz _dFreqKHz = GetDeltaFrequency(a_SingleRadioPropagation, a_SingleRadioPropagationStorage);
			List<ContourStudyLevelElement> _Elements = m_ContourStudyLevelElements;
			int _iElementIndex;
			int _iLastEnabled = 0;
			// Starts at 1 because row 0 is the co-channel row and is reached through the initial
			// _iLastEnabled value.
			for (_iElementIndex = 1; _iElementIndex < _Elements.Count; _iElementIndex++) {
				if (_Elements[_iElementIndex].Enabled) {
					if (Math.Abs(_dFreqKHz.Value - _Elements[_iElementIndex].DeltaFrequency.Value) < 0.000001) { return _iElementIndex; }
					if (_dFreqKHz.Value < _Elements[_iElementIndex].DeltaFrequency.Value) { return _iLastEnabled; }
					_iLastEnabled = _iElementIndex;
				}
			}

			// After the loop, the last enabled row is used if the separation reaches its offset;
			// -1 results only when that row is row 0 and its offset is above the separation.
			_iElementIndex = _iLastEnabled;
			if (Math.Abs(_dFreqKHz.Value - _Elements[_iElementIndex].DeltaFrequency.Value) < 0.000001) { return _iElementIndex; }
			if (_dFreqKHz >= (Kilohertz) _Elements[_iElementIndex].DeltaFrequency.Value) { return _iElementIndex;}
			return -1;
		}

		/// <summary>
		/// Returns null when no row matched or the contour type is neither Service nor Interfering;
		/// GetContourLevel then turns the null into a fixed level.
		/// </summary>
		public ContourStudyLevel GetContourStudyLevel(SingleRadioPropagation a_SingleRadioPropagation, SingleRadioPropagation a_SingleRadioPropagationOther, ContourTypeEnum a_ContourType) {
			int _LevelIndex = GetContourLevelIndex(a_SingleRadioPropagation, a_SingleRadioPropagationOther);			
			switch (a_ContourType) {
				case ContourTypeEnum.Service: {
						if (_LevelIndex < 0 || _LevelIndex >= m_ContourStudyLevelElements.Count) { return null; }
						return m_ContourStudyLevelElements[_LevelIndex].SrvLevel;
					}
				case ContourTypeEnum.Interfering: {
						if (_LevelIndex < 0 || _LevelIndex >= m_ContourStudyLevelElements.Count) { return null; }
						return m_ContourStudyLevelElements[_LevelIndex].IxLevel;
					}
				default: { return null; }
			}
		}

		public dBµ GetContourLevel(SingleRadioPropagation a_SingleRadioPropagation, SingleRadioPropagation a_SingleRadioPropagationOther, ContourTypeEnum a_ContourType) {
			ContourStudyLevel _ContourStudyLevel = GetContourStudyLevel(a_SingleRadioPropagation, a_SingleRadioPropagationOther, a_ContourType);			
			if (_ContourStudyLevel != null) { return _ContourStudyLevel.Level; }
			switch (a_ContourType) {
				// Fallback levels when no row applies: 37 dBµ for service and unknown types, 19
				// dBµ for interfering.
				case ContourTypeEnum.Service: { return (dBµ)37.0; }
				case ContourTypeEnum.Interfering: { return (dBµ)19.0; }
				default: { return (dBµ)37.0; }
			}
		}

		/// <summary>
		/// The name is a type prefix plus the level formatted with "0.##", so a UHF co-channel
		/// service contour gives a name such as Srv. 39. Types other than Service and Interfering
		/// get no prefix.
		/// </summary>
		public string GetContourName(SingleRadioPropagation a_SingleRadioPropagation, SingleRadioPropagation a_SingleRadioPropagationOther, ContourTypeEnum a_ContourType) {
			string _Name = String.Empty;
			switch (a_ContourType) {
				case ContourTypeEnum.Service: {_Name += "Srv. "; break; }
				case ContourTypeEnum.Interfering: { _Name += "Ix. "; break; }
			}
			dBµ _ContourLevel = GetContourLevel(a_SingleRadioPropagation, a_SingleRadioPropagationOther, a_ContourType);
			_Name += _ContourLevel.ToString("0.##");
			return _Name;
		}

		/// <summary>
		/// Contours are found only by this name, so the contour must be registered on
		/// a_SingleRadioPropagation under exactly the same text.
		/// </summary>
		public ContourBase GetRegisteredContour(SingleRadioPropagation a_SingleRadioPropagation, SingleRadioPropagation a_SingleRadioPropagationOther, ContourTypeEnum a_ContourType) {
			string _Name = GetContourName(a_SingleRadioPropagation, a_SingleRadioPropagationOther, a_ContourType);
			return a_SingleRadioPropagation.GetContour(_Name);
		}

		/// <summary>
		/// Builds five rows in ascending offset order, which GetContourLevelIndex needs because it
		/// stops at the first larger offset. Each row's service level is the band level, and its
		/// interfering level is that level minus 18 dB, adjusted for each row.
		/// </summary>
		private void SetupDefaults(string a_Country, Band a_Band) {
			string _Country = "FCC";
			dBµ _SrvSignal;
			dBµ _SrvSignalInNeed = (dBµ)18.0;
			dBµ _SrvSignalIX;
			Kilohertz _DeltaFrequency;
			Color _SrvColor = Color.FromArgb(30, 15, 255, 47);
			Color _SrvColorSecond = Color.FromArgb(30, 159, 0, 0);

			// Only the exact codes US and CA select FCC; any other string selects ITU.
			if (a_Country == "US" || a_Country == "CA") { _Country = "FCC"; }
			else { _Country = "ITU"; }

			switch (a_Band.BandType) {
				case BandType.BAND_FM: { _SrvSignal = (dBµ)60.0; break; }
				case BandType.BAND_AM: { _SrvSignal = (dBµ)60.0; break; }
				case BandType.BAND_VHFLO: { _SrvSignal = (dBµ)31.0; break; }
				case BandType.BAND_VHFHI: { _SrvSignal = (dBµ)37.0; break; }
				case BandType.BAND_UHF: { _SrvSignal = (dBµ)39.0; break; }
				case BandType.BAND_MW: { _SrvSignal = (dBµ)40.0; break; }
				default: { _SrvSignal = (dBµ)39.0; break; }
			}

			_DeltaFrequency = (Kilohertz)(0.0);
			_SrvSignalIX = _SrvSignal;
			ContourStudyLevel _SrvFirst = new ContourStudyLevel(true, true, _Country, _DeltaFrequency, _SrvSignalIX, _SrvColor);
			// Co-channel interfering level: for UHF, 39 - 18 = 21 dBµ.
			_SrvSignalIX = _SrvSignal - _SrvSignalInNeed;
			ContourStudyLevel _SrvSecond = new ContourStudyLevel(true, true, _Country, _DeltaFrequency, _SrvSignalIX, _SrvColorSecond);
			ContourStudyLevelElement _Element1 = new ContourStudyLevelElement(_SrvFirst, _SrvSecond);
			m_ContourStudyLevelElements.Add(_Element1);

			_DeltaFrequency = (Kilohertz)(6.25);
			_SrvSignalIX = _SrvSignal;
			ContourStudyLevel _SrvFirst2 = new ContourStudyLevel(true, true, _Country, _DeltaFrequency, _SrvSignalIX, _SrvColor);
			// The 6.25 and 7.5 kHz rows add 3 dB, which gives 24 dBµ for UHF.
			_SrvSignalIX = _SrvSignal - _SrvSignalInNeed + (dBµ)3.0;
			ContourStudyLevel _SrvSecond2 = new ContourStudyLevel(true, true, _Country, _DeltaFrequency, _SrvSignalIX, _SrvColorSecond);
			ContourStudyLevelElement _Element2 = new ContourStudyLevelElement(_SrvFirst2, _SrvSecond2);
			m_ContourStudyLevelElements.Add(_Element2);

			_DeltaFrequency = (Kilohertz)(7.5);
			_SrvSignalIX = _SrvSignal;
			ContourStudyLevel _SrvFirst3 = new ContourStudyLevel(true, true, _Country, _DeltaFrequency, _SrvSignalIX, _SrvColor);
			_SrvSignalIX = _SrvSignal - _SrvSignalInNeed + (dBµ)3.0;
			ContourStudyLevel _SrvSecond3 = new ContourStudyLevel(true, true, _Country, _DeltaFrequency, _SrvSignalIX, _SrvColorSecond);
			ContourStudyLevelElement _Element3 = new ContourStudyLevelElement(_SrvFirst3, _SrvSecond3);
			m_ContourStudyLevelElements.Add(_Element3);

			_DeltaFrequency = (Kilohertz)(12.5);
			_SrvSignalIX = _SrvSignal;
			ContourStudyLevel _SrvFirst4 = new ContourStudyLevel(true, true, _Country, _DeltaFrequency, _SrvSignalIX, _SrvColor);
			// The 12.5 and 15 kHz rows add 30 dB, which gives 51 dBµ for UHF.
			_SrvSignalIX = _SrvSignal - _SrvSignalInNeed + (dBµ)30.0;
			ContourStudyLevel _SrvSecond4 = new ContourStudyLevel(true, true, _Country, _DeltaFrequency, _SrvSignalIX, _SrvColorSecond);
			ContourStudyLevelElement _Element4 = new ContourStudyLevelElement(_SrvFirst4, _SrvSecond4);
			m_ContourStudyLevelElements.Add(_Element4);

			_DeltaFrequency = (Kilohertz)(15);
			_SrvSignalIX = _SrvSignal;
			ContourStudyLevel _SrvFirst5 = new ContourStudyLevel(true, true, _Country, _DeltaFrequency, _SrvSignalIX, _SrvColor);
			_SrvSignalIX = _SrvSignal - _SrvSignalInNeed + (dBµ)30.0;
			ContourStudyLevel _SrvSecond5 = new ContourStudyLevel(true, true, _Country, _DeltaFrequency, _SrvSignalIX, _SrvColorSecond);
			ContourStudyLevelElement _Element5 = new ContourStudyLevelElement(_SrvFirst5, _SrvSecond5);
			m_ContourStudyLevelElements.Add(_Element5);

			// FM replaces the offsets with 200 to 800 kHz and sets its own interfering levels. It
			// disables the 800 kHz row, so FM lookups stop at 600 kHz.
			if (a_Band.BandType == BandType.BAND_FM) {
				_SrvSignal = (dBµ)60.0;
				m_ContourStudyLevelElements[0].SrvLevel.Level = _SrvSignal;
				m_ContourStudyLevelElements[0].IxLevel.Level = (dBµ)40.0;
				m_ContourStudyLevelElements[1].DeltaFrequency = (Kilohertz)(200.0);
				m_ContourStudyLevelElements[1].SrvLevel.Level = _SrvSignal;
				m_ContourStudyLevelElements[1].IxLevel.Level = (dBµ)(54.0);
				m_ContourStudyLevelElements[2].DeltaFrequency = (Kilohertz)(400.0);
				m_ContourStudyLevelElements[2].SrvLevel.Level = _SrvSignal;
				m_ContourStudyLevelElements[2].IxLevel.Level = (dBµ)(100);
				m_ContourStudyLevelElements[3].DeltaFrequency = (Kilohertz)(600.0);
				m_ContourStudyLevelElements[3].SrvLevel.Level = _SrvSignal;
				m_ContourStudyLevelElements[3].IxLevel.Level = (dBµ)(100);
				m_ContourStudyLevelElements[4].DeltaFrequency = (Kilohertz)(800.0);
				m_ContourStudyLevelElements[4].SrvLevel.Level = _SrvSignal;
				m_ContourStudyLevelElements[4].IxLevel.Level = (dBµ)(100);
				m_ContourStudyLevelElements[4].Enabled = false;
			}
		}
		/// <summary>
		/// Largest offset among enabled rows: 15 kHz for the non-FM defaults and 600 kHz for FM.
		/// When every enabled offset is zero or every row is disabled, it returns 16 kHz.
		/// </summary>
		public Kilohertz GetQueryFrequencyRangeInKHzFW() {
			Kilohertz _MaxFreq = 0;
			foreach(ContourStudyLevelElement _Element in m_ContourStudyLevelElements){
				if(_Element.Enabled && _Element.DeltaFrequency > _MaxFreq) _MaxFreq = _Element.DeltaFrequency;
			}
			if (_MaxFreq == (Kilohertz)(0.0)) _MaxFreq = (Kilohertz)(16.0);
			return _MaxFreq;
		}
	}
}
