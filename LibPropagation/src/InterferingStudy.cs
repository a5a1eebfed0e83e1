/*
 * Ranks radios against one receiving-side propagation entry by how far their coverage contours
 * overlap along the path between them. The receiving entry comes from the constructor or from
 * deserialization. IntroduceNewRadio adds each candidate through the base study, stores its
 * frequency offset and distance as per-radio data, puts the rank from CalculateInterferingRank
 * (which comes from GetRankingDistance) into IxRank, and sets the radio's check state.
 * SelectTopNInterferors later re-checks the collection so that at most N radios, the
 * lowest-ranked, stay checked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Data;
using System.Collections.Specialized;

using LibCore;
using LibCore.Geo;
using LibCore.Data;
using LibCore.Units;

using LibRadioEngineering.Interfaces;

using LibRadioDatabases;


namespace LibPropagation
{
	//======================================================================
	[Serializable]
	public class InterferingStudy : PropagationStudyBase, ISerializable
	{
		public const string c_DeltaFrequencyField = "DeltaFrequency";
		public const string c_DistanceField = "Distance";

		public const int c_ClassVersion_InterferingStudy = 1;

		/// <summary>
		/// Receiving-side propagation entry: every new radio is measured against its Radio, and its
		/// 800 vacated spectrum flag is copied onto new entries. Is800VacatedSpectrum reads through
		/// it, so the entry must be non-null when that property is used.
		/// </summary>
		private SingleRadioPropagation m_SingleRadioPropagationReceivingIx = null;
		private bool m_Is800VacatedSpectrumStudy = false;

		//----------------------------------------------------------------------
		public bool Is800VacatedSpectrum { get { return m_SingleRadioPropagationReceivingIx.Is800VacatedSpectrum; } }
		public SingleRadioPropagation SingleRadioPropagationReceivingIx { get { return m_SingleRadioPropagationReceivingIx; } }
		//----------------------------------------------------------------------
		protected InterferingStudy() : base()
		{
		}
		//----------------------------------------------------------------------
		public InterferingStudy(SingleRadioPropagation a_SingleRadioPropagationReceivingIx)
			: base()
		{
			m_SingleRadioPropagationReceivingIx = a_SingleRadioPropagationReceivingIx;
		}
		//----------------------------------------------------------------------
		public InterferingStudy(InterferingStudy a_External)
			: base()
		{
			throw Log.Exception("Copy Constructor not implemented!");
		}
		//----------------------------------------------------------------------
		public float CalculateInterferingRank(IRadio a_RadioA, IRadio a_RadioB, dBµ a_InterferingContourLevel)
		{
			// Returns -1 when either radio has an empty location, otherwise the kilometre margin
			// from GetRankingDistance narrowed to float; a negative value means the contours
			// cross.
			LatLon ptA = a_RadioA.LocationLatLon;
			LatLon ptB = a_RadioB.LocationLatLon;
			if (ptA.IsEmpty || ptB.IsEmpty)
			{
				return -1;
			}

			Kilometer distanceAB = a_RadioA.LocationLatLon - a_RadioB.LocationLatLon;
			double finalRank = GetRankingDistance(a_RadioA, a_RadioB);
			return (float)finalRank;
		}

		//----------------------------------------------------------------------
		private double GetRankingDistance(IRadio a_RadioA, IRadio a_RadioB)
		{
			// Computes the distance minus the summed contour reaches of A at the service level and
			// B at the interfering level, along the bearings between them; both levels depend on
			// the contour table, the frequency offset and A's band.
			Kilometer distanceAB;
			Degree bearingAB;
			Degree bearingBA;
			LatLon ptA = a_RadioA.LocationLatLon;
			LatLon ptB = a_RadioB.LocationLatLon;
			GeoCalc.GetBearingAndDistance(ptA, ptB, GeoCalcMethodEnum.Sphere, out bearingAB, out distanceAB);
			// The margin uses the distance from this call; on a sphere it equals the A-to-B
			// distance.
			GeoCalc.GetBearingAndDistance(ptB, ptA, GeoCalcMethodEnum.Sphere, out bearingBA, out distanceAB);

			double contourLevel = 37;
			// The larger ContourID of the pair picks the table row; an ID of zero or less, a
			// disabled table or any lookup exception leaves the level at 37.
			int contourID = Math.Max(a_RadioA.ContourID, a_RadioB.ContourID);
			if (contourID > 0)
			{
				try
				{
					if (ContourTranslationTable.Enabled)
					{
						contourLevel = ContourTranslationTable.GetContourLevel(contourID);
						string chartsGroup = ContourTranslationTable.GetContourChartsGroup(contourID);
					}
				}
				catch { }
			}
			// Table levels below 0 or above 128 fall back to 37.
			if ((contourLevel < 0) || (contourLevel > 128))
			{
				contourLevel = 37;
			}

			// The interfering level starts 18 below the service level, e.g. 37 gives 19.
			double interferingContourLevel = contourLevel - 18;

			Kilohertz deltaFrequency = (Kilohertz)(a_RadioA.Frequency - a_RadioB.Frequency);
			deltaFrequency = (Kilohertz)(Math.Abs(deltaFrequency.Value));
			// Offsets from 6.25 (kept by the lower tolerance) up to 7.5 kHz add 3, larger offsets
			// add 30, smaller ones nothing: with a service level of 37, 7 kHz gives 22 and 12.5
			// kHz gives 49.
			if ((deltaFrequency.Value > 6.25 - 0.000001) && (deltaFrequency.Value <= 7.5 + 0.00001))
			{
				interferingContourLevel = interferingContourLevel + 3;
			}
			else if ((deltaFrequency.Value > 7.5 + 0.00001))
			{
				interferingContourLevel = interferingContourLevel + 30;
			}

			try
			{
				string text = String.Format("Radio={0}; Radio={1}; ServiceLevel={2}dBu; Interfering Level={3}; DeltaFrequency={4}",
					a_RadioA.CallSign, a_RadioB.Frequency, contourLevel, interferingContourLevel, deltaFrequency);
				Log.Info(text);
			}
			catch { }

			// VHF low, VHF high, UHF and 800 MHz bands raise both levels by 9 dB, e.g. 37/19 becomes
			// 46/28; other band types keep them as they are.
			switch (a_RadioA.Band.BandType)
			{
				case BandType.BAND_VHFLO:
				case BandType.BAND_VHFHI:
				case BandType.BAND_UHF:
				case BandType.BAND_800:
					contourLevel = contourLevel + 9;
					interferingContourLevel = interferingContourLevel + 9;
					break;
				default:
					break;
			}

			double locationPercent = 50;
			double serviceTimePercent = 50;
			double interferingTimePercent = 50;
			// All four charts are chosen with the same 50 percent location and time arguments, one
			// per radio and role.
			PropagationChart chartServiceA = PropagationChartsManager.Instance.AutoSelectPropagationChart("FCC", a_RadioA, locationPercent, serviceTimePercent, null);
			PropagationChart chartInterferingA = PropagationChartsManager.Instance.AutoSelectPropagationChart("FCC", a_RadioA, locationPercent, interferingTimePercent, null);
			PropagationChart chartServiceB = PropagationChartsManager.Instance.AutoSelectPropagationChart("FCC", a_RadioB, locationPercent, serviceTimePercent, null);
			PropagationChart chartInterferingB = PropagationChartsManager.Instance.AutoSelectPropagationChart("FCC", a_RadioB, locationPercent, interferingTimePercent, null);

			// service contour of A toward B plus interfering contour of B toward A
			LatLon contourPointA = PropagationContour.CalculateContourPointAtBearing(a_RadioA, contourLevel, bearingAB, chartServiceA);
			LatLon contourPointB = PropagationContour.CalculateContourPointAtBearing(a_RadioB, interferingContourLevel, bearingBA, chartInterferingB);
			Kilometer reachA = GeoCalc.GetDistance(ptA, contourPointA, GeoCalcMethodEnum.Sphere);
			Kilometer reachB = GeoCalc.GetDistance(ptB, contourPointB, GeoCalcMethodEnum.Sphere);
			Kilometer reachTotal = reachA + reachB;
			// A negative margin means the two contours overlap, e.g. 60 km apart with reaches of
			// 35 and 30 km gives -5.
			Kilometer margin = distanceAB - reachTotal;

			// same, with the time percentages of the charts swapped
			LatLon contourPointA2 = PropagationContour.CalculateContourPointAtBearing(a_RadioA, contourLevel, bearingAB, chartInterferingA);
			LatLon contourPointB2 = PropagationContour.CalculateContourPointAtBearing(a_RadioB, interferingContourLevel, bearingBA, chartServiceB);
			Kilometer reachA2 = GeoCalc.GetDistance(ptA, contourPointA2, GeoCalcMethodEnum.Sphere);
			Kilometer reachB2 = GeoCalc.GetDistance(ptB, contourPointB2, GeoCalcMethodEnum.Sphere);
			Kilometer reachTotal2 = reachA2 + reachB2;
			Kilometer margin2 = distanceAB - reachTotal2;

			// The smaller margin is returned, so the pass showing more overlap wins: -5 and 2 give
			// -5.
			return Math.Min(margin.Value, margin2.Value);
		}
		//----------------------------------------------------------------------
		public override SingleRadioPropagation IntroduceNewRadio(IRadio a_Radio)
		{
			// A null radio adds nothing and returns null.
			if (a_Radio == null)
			{
				return null;
			}
			Log.Info("IntroduceNewInterferingRadio " + a_Radio.Frequency.ToString("0.### MHz"));
			SingleRadioPropagation newObj = base.IntroduceNewRadio(a_Radio);
			// The entry is created through the base study first; the 800 flag and back-reference
			// are set before the early returns, so every entry carries them.
			if (m_SingleRadioPropagationReceivingIx != null)
			{
				newObj.Is800VacatedSpectrum = m_SingleRadioPropagationReceivingIx.Is800VacatedSpectrum;
			}
			newObj.InterferingStudy = this;

			// Without a receiving entry, or with one whose Radio is null, the new entry is
			// returned with no hetero data, rank or check state.
			if (m_SingleRadioPropagationReceivingIx == null)
			{
				Log.Error("InterferingStudy does not have a valid SingleRadioPropagation Receiving Interference");
				return newObj;
			}

			IRadio radioAtIx = m_SingleRadioPropagationReceivingIx.Radio;
			if (radioAtIx == null)
			{
				Log.Error("InterferingStudy has SingleRadioPropagationReceivingIx with a null Radio");
				return newObj;
			}

			// The absolute frequency difference, converted through the Kilohertz type, and the
			// distance between the locations are stored as the radio's hetero data under the
			// field-name constants.
			Megahertz deltaFrequencyInMhz = (Megahertz)(double)Math.Abs((double)(radioAtIx.Frequency - a_Radio.Frequency));
			Kilohertz deltaFrequency = (Kilohertz)deltaFrequencyInMhz;
			SetHeteroData(a_Radio, c_DeltaFrequencyField, deltaFrequency);

			Kilometer distanceAB = radioAtIx.LocationLatLon - a_Radio.LocationLatLon;
			SetHeteroData(a_Radio, c_DistanceField, distanceAB);

			// If ranking throws, rank stays NaN, IxRank is not set, and the comparison below
			// leaves the radio unchecked.
			float rank = float.NaN;
			try
			{
				rank = CalculateInterferingRank(a_Radio, radioAtIx, (dBµ)37);
				newObj.IxRank = (Percent)rank;
			}
			catch (Exception ex)
			{
				Log.Error("Error while Calculating Rank for " + a_Radio.Frequency.ToString("0.### MHz"), ex);
			}

			// DHAAT clearance runs only in 800 vacated spectrum studies; its errors are logged and
			// the entry is still returned.
			if (Is800VacatedSpectrum)
			{
				try
				{
					DHAAT.CalculateDHAATAndClearance(m_SingleRadioPropagationReceivingIx, newObj);
				}
				catch (Exception ex)
				{
					Log.Error("Error while claculating DHAAT", ex);
				}
			}

			// Radios whose contours overlap are checked; a -1 rank from an empty location is also
			// negative and gets checked.
			SetCheckState(a_Radio, (rank < 0));

			if ((m_SingleRadioPropagationReceivingIx != null) && (m_SingleRadioPropagationReceivingIx.Radio != null))
			{
				// A radio within 0.05 km of the receiving one and on the same frequency is treated
				// as that station: rank 100 and unchecked, overriding the result above.
				if ((distanceAB < (Kilometer)0.05) && (Math.Abs(deltaFrequency.Value) < 0.00001))
				{
					newObj.IxRank = (Percent)100;
					SetCheckState(a_Radio, false);
				}
			}
			return newObj;
		}
		//----------------------------------------------------------------------
		public bool IsInterferingRadiosAvailable()
		{
			// False when the collection is null or empty.
			if (m_RadioPropagationCollection == null)
			{
				return false;
			}
			else
			{
				return (m_RadioPropagationCollection.Count > 0);
			}
		}
		//----------------------------------------------------------------------
		public void SelectTopNInterferors(int a_N)
		{
			// Entries are sorted by rank; radios of equal IxRank keep no set order.
			List<SingleRadioPropagation> orderedList = new List<SingleRadioPropagation>(m_RadioPropagationCollection.Count);
			// Only SingleRadioPropagation values are ranked; other entries keep their check state.
			foreach (KeyValuePair<object, object> entry in m_RadioPropagationCollection)
			{
				SingleRadioPropagation radProp = entry.Value as SingleRadioPropagation;
				if (radProp != null)
				{
					orderedList.Add(radProp);
				}
			}
			// Ascending IxRank puts the most negative margin, the strongest overlap, first.
			orderedList.Sort(delegate(SingleRadioPropagation a_A, SingleRadioPropagation a_B) { return a_A.IxRank.Value.CompareTo(a_B.IxRank.Value); });

			Percent rank;
			int index = 0;
			// Walks entries sorted by rank, smallest margin first; rank-100 entries, the
			// receiving station itself, are unchecked and do not use up one of the N slots.
			foreach (SingleRadioPropagation sortedRadProp in orderedList)
			{
				rank = sortedRadProp.IxRank;
				bool chk = false;
				if (rank == 100)
				{
					chk = false;
				}
				else
				{
					// The first a_N counted entries are checked and the rest unchecked; an a_N of
					// zero or less unchecks all of them.
					chk = (index < a_N);
					index++;
				}
				SetCheckState(sortedRadProp.Radio, chk);
			}
		}
		//----------------------------------------------------------------------
		private static double CalculateAverageTerrain(LatLon a_PointA, LatLon a_PointB)
		{
			return 0;
		}
		#region Serialization
		//----------------------------------------------------------------------
		public InterferingStudy(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			SerializationData serializationData = new SerializationData(info);
			try
			{
				int classVersion_InterferingStudy = serializationData.GetInt32("c_ClassVersion_InterferingStudy");

				// An exception while reading is logged, not rethrown, which leaves the receiving
				// entry null if it had not been read yet.
				m_SingleRadioPropagationReceivingIx = serializationData.Get("m_SingleRadioPropagationReceivingIx") as SingleRadioPropagation;
			}
			catch (Exception ex)
			{
				Log.Error("Exception thrown during deserialization of InterferenceStudy", ex);
			}
		}
		//----------------------------------------------------------------------
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			// These keys must match the names read in the deserialization constructor.
			info.AddValue("c_ClassVersion_InterferingStudy", c_ClassVersion_InterferingStudy);
			info.AddValue("m_SingleRadioPropagationReceivingIx", m_SingleRadioPropagationReceivingIx);

		}
		#endregion
	}
}
