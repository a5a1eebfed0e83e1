/*
 * Computes a mobile-to-base interference percentage grid between a new and an existing mobile
 * system described by a MobileIxTxRxSet. CalculateMobileToBaseIxPercentMatrix first calculates two
 * talk-back field strength matrices, one for the new mobile transmitter and one for the existing
 * one. It then compares every valid cell of the new matrix with every qualifying cell of the
 * existing matrix using a C/I and ACPR margin. The percentages and both talk-back matrices are
 * kept in fields, which GetAdditionalDataAtPosition reads to report values at a map position, and
 * CalculateMatrix is the PropagationMatrix entry point that stores the result.
 */
using System;
using System.Text;

using LibCore;
using LibCore.Data;
using LibCore.Units;
using LibCore.Geo;
using LibCore.Helpers;


using LibControls;

using LibInterfaces;

using LibRadioEngineering.Interfaces;

using LibPointCollections.Geo;

using LibPropagation.TSB88;

namespace LibPropagation
{
	[Serializable()]
	public class MobileIxMatrix : PropagationMatrix
	{
		#region Variable declaration

		/// <summary>
		/// Must be set before a calculation. Only the third constructor supplies it, and the
		/// calculation reads it without a null check.
		/// </summary>
		private MobileIxTxRxSet m_MobileIxTxRxSet;

		private TalkBackMatrix m_TalkBackMatrixNew;
		private TalkBackMatrix m_TalkBackMatrixExisting;
		private GeoMatrixF m_IxPercentMatrix;

		private MacroPropagationStudy m_MacroPropagationStudy;

		#endregion

		#region Object Properties

		public MobileIxTxRxSet MobileIxTxRxSet
		{
			get { return m_MobileIxTxRxSet; }
			set { m_MobileIxTxRxSet = value; }
		}

		public TalkBackMatrix TalkBackMatrixNew
		{
			get { return m_TalkBackMatrixNew; }
			set { m_TalkBackMatrixNew = value; }
		}

		public TalkBackMatrix TalkBackMatrixExisting
		{
			get { return m_TalkBackMatrixExisting; }
			set { m_TalkBackMatrixExisting = value; }
		}

		public GeoMatrixF IxPercentMatrix
		{
			get { return m_IxPercentMatrix; }
			set { m_IxPercentMatrix = value; }
		}

		#endregion

		#region Constructors

		public MobileIxMatrix()
			: base()
		{
			m_MobileIxTxRxSet = null;
		}

		public MobileIxMatrix(MacroPropagationStudy a_MacroPropagationStudy)
			: base()
		{
			m_MobileIxTxRxSet = null;
			m_MacroPropagationStudy = a_MacroPropagationStudy;
		}

		public MobileIxMatrix(MobileIxTxRxSet a_MobileIxTxRxSet)
			: base()
		{
			m_MobileIxTxRxSet = a_MobileIxTxRxSet;
			// Creates an interference study on the default band, whose defaults supply the matrix
			// description and the interference settings.
			m_MacroPropagationStudy = new MacroPropagationStudy(PropagationStudyTypeEnum.Interference, null, Band.DefaultBand);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Reports progress 1 to 5 and checks for cancellation between stages and on every inner
		/// step. A cancelled task or a failed talk-back calculation returns null.
		/// </summary>
		public GeoMatrixF CalculateMobileToBaseIxPercentMatrix(TaskItem a_Task)
		{
			if (a_Task != null)
			{
				if (a_Task.Cancelled) { a_Task.AcknowledgeCancel(); return null; }
				a_Task.ProgressValue = 1;
			}

			// Both talk-back matrices use the existing center, the existing extent and the
			// existing mobile receiver. The first takes the new mobile transmitter and new extent,
			// and the second takes the existing transmitter and existing extent.
			bool l_Result;

			//required matrices for TalkBack
			TalkBackMatrix l_TalkBackMatrixNew = new TalkBackMatrix(m_MobileIxTxRxSet.CenterLocationExisting,
				m_MobileIxTxRxSet.AreaExtentExisting as IPropagationAreaExtent, m_MobileIxTxRxSet.MobileRxExisting, m_MobileIxTxRxSet.MobileTxNew,
				m_MobileIxTxRxSet.AreaExtentNew as IPropagationAreaExtent, m_MacroPropagationStudy.PropagationStudyDefaults.DefaultMatrixDescriptions.GetFirtsObject());
			l_Result = (bool)l_TalkBackMatrixNew.CalculateMatrix(null);

			if (!l_Result)
			{
				Log.Error("Error occured while calculateing TalkBack matrix for the New Proposed Area.");
				return null;
			}

			m_TalkBackMatrixNew = l_TalkBackMatrixNew;

			if (a_Task != null)
			{
				if (a_Task.Cancelled) { a_Task.AcknowledgeCancel(); return null; }
				a_Task.ProgressValue = 2;
			}

			TalkBackMatrix l_TalkBackMatrixExisting = new TalkBackMatrix(m_MobileIxTxRxSet.CenterLocationExisting,
				m_MobileIxTxRxSet.AreaExtentExisting as IPropagationAreaExtent, m_MobileIxTxRxSet.MobileRxExisting, m_MobileIxTxRxSet.MobileTxExisting,
				m_MobileIxTxRxSet.AreaExtentExisting as IPropagationAreaExtent, m_MacroPropagationStudy.PropagationStudyDefaults.DefaultMatrixDescriptions.GetFirtsObject());
			l_Result = (bool)l_TalkBackMatrixExisting.CalculateMatrix(null);

			if (!l_Result)
			{
				Log.Error("Error occured while calculateing TalkBack matrix for the New Proposed Area.");
				return null;
			}

			m_TalkBackMatrixExisting = l_TalkBackMatrixExisting;

			if (a_Task != null)
			{
				if (a_Task.Cancelled) { a_Task.AcknowledgeCancel(); return null; }
				a_Task.ProgressValue = 3;
			}

			// The output copies the new matrix's grid and is filled with NaN, so cells with no new
			// field strength stay NaN.
			GeoMatrixF l_IxPercentMatrix = new GeoMatrixF(m_TalkBackMatrixNew.Matrix);

			l_IxPercentMatrix.FillNaN();

			int l_NewNumLatPoints = m_TalkBackMatrixNew.Matrix.NumLatPoints;
			int l_NewNumLonPoints = m_TalkBackMatrixNew.Matrix.NumLonPoints;

			int l_ExistingNumLatPoints = m_TalkBackMatrixExisting.Matrix.NumLatPoints;
			int l_ExistingNumLonPoints = m_TalkBackMatrixExisting.Matrix.NumLonPoints;

			float l_FSNew, l_FSExisting;
			string l_Modulation = m_MobileIxTxRxSet.MobileTxExisting.Modulation;
			if (l_Modulation == null)
			{
				l_Modulation = string.Empty;
			}

			// Separation is the existing frequency minus the new one, so it is negative when the
			// new transmitter is higher. ENBW comes from the existing modulation (empty when null)
			// and ACPR from the new one.
			Kilohertz l_BWSeperation = (Kilohertz)(m_MobileIxTxRxSet.MobileTxExisting.Frequency - m_MobileIxTxRxSet.MobileTxNew.Frequency);
			
			Kilohertz l_ENBW = ACPRManager.Instance.GetENBW(l_Modulation);

			float l_ACPR = (float)ACPRManager.Instance.ACPR(m_MobileIxTxRxSet.MobileTxNew.Modulation, l_BWSeperation, l_ENBW);

			// C/I defaults to 17 when no interference settings exist. The field strength threshold
			// defaults to 20 when the settings are missing or the threshold is NaN.
			float l_CI = 17;
			IInterferenceSettings l_InterferenceSettings = m_MacroPropagationStudy.PropagationStudyDefaults.DefaultInterferenceSettings;
			if (l_InterferenceSettings != null)
			{
				l_CI = (float)ACPRManager.Instance.GetDesiredCI(m_MobileIxTxRxSet.MobileTxExisting.Modulation, l_InterferenceSettings.DAQ);
			}

			float l_FSThreshold = (l_InterferenceSettings != null) ? (float)l_InterferenceSettings.ServiceFSConsidered.Value : float.NaN;
			if (float.IsNaN(l_FSThreshold))
			{l_FSThreshold = 20;}

			if (a_Task != null)
			{
				if (a_Task.Cancelled) { a_Task.AcknowledgeCancel(); return null; }
				a_Task.ProgressValue = 4;
			}

			Log.Info(">>>> Mobile-to-Base Matrix Parameters: Modulation Type = " + m_MobileIxTxRxSet.MobileTxExisting.Modulation);
			Log.Info(">>>> Mobile-to-Base Matrix Parameters: C/I = " + l_CI.ToString());
			Log.Info(">>>> Mobile-to-Base Matrix Parameters: ACPR = " + l_ACPR.ToString());
			Log.Info(">>>> Mobile-to-Base Matrix Parameters: FS Threshold = " + l_FSThreshold.ToString());
			
			int l_TotalMatrixPoints = 0, l_TotalInterferingMatrixPoints;
			double l_Lat, l_Lon;
			float l_Ix;

			int l_CasualtiesCounter = 0;

			bool l_ShouldDump = false;
			StringBuilder l_CasualtyDescription = null;

			// The work is the number of valid new cells times all existing cells, which is why
			// cancellation is checked inside the inner loop.
			for (int y = 0, x; y < l_NewNumLatPoints; y++)
				for (x = 0; x < l_NewNumLonPoints; x++)
				{
					l_FSNew = m_TalkBackMatrixNew.Matrix.Matrix[y, x];

					if (!float.IsNaN(l_FSNew))
					{
						l_TotalInterferingMatrixPoints = 0;
						l_TotalMatrixPoints = 0;
						l_ShouldDump = false;

						l_Lon = m_TalkBackMatrixNew.Matrix.CoordinateSystem.GetXCoordinate(x);
						l_Lat = m_TalkBackMatrixNew.Matrix.CoordinateSystem.GetYCoordinate(y);



						for (int tY = 0, tX; tY < l_ExistingNumLatPoints; tY++)
							for (tX = 0; tX < l_ExistingNumLonPoints; tX++)
							{
								if ((a_Task != null) && a_Task.Cancelled) { a_Task.AcknowledgeCancel(); return null; }

								l_FSExisting = m_TalkBackMatrixExisting.Matrix.Matrix[tY, tX];

								if (l_ShouldDump)
								{
									l_CasualtyDescription.AppendFormat("Existing Tile #{0},{1} ExistigFS={2}", tY, tX, l_FSExisting);
								}

								if (float.IsNaN(l_FSExisting))
								{
									if (l_ShouldDump) { l_CasualtyDescription.AppendLine("Skip Tile: NAN"); }
									continue;
								}

								// Existing tiles at or below the threshold are left out of both
								// counts. A counted tile interferes when FSNew > FSExisting + ACPR
								// - C/I. Example: FSExisting 40, ACPR 60 and C/I 17 give 83, so
								// FSNew 85 interferes and 80 does not.
								if (l_FSExisting <= l_FSThreshold)
								{
									if (l_ShouldDump) { l_CasualtyDescription.AppendLine("Skip Tile: Below Threshold"); }
									continue;
								}

								l_TotalMatrixPoints++;

								if (l_FSNew > l_FSExisting + l_ACPR - l_CI)
								{
									l_TotalInterferingMatrixPoints++;
									if (l_ShouldDump) { l_CasualtyDescription.AppendFormat("\t!!!Interfering Tile TotalTilesCounter={0} InterferingTilesCounter={1}\r\n", l_TotalMatrixPoints, l_TotalInterferingMatrixPoints); } 
								}
								else
								{
									if (l_ShouldDump) { l_CasualtyDescription.AppendFormat("\tNonInterfering Tile TotalTilesCounter={0}\r\n", l_TotalMatrixPoints); }
								}
							}//end of (TX_1_Tile)

						if (l_ShouldDump)
						{
							StringHelper.WriteToFile(l_CasualtyDescription.ToString(), @"c:\MobileIxTileDump.txt", false);
						}

						// Percent of counted existing tiles that interfere; for example, 3 of 12
						// gives 25. With no counted tiles, 0/0 gives NaN, which stays in the cell
						// and does not count as a casualty.
						l_Ix = (float)l_TotalInterferingMatrixPoints / (float)l_TotalMatrixPoints * 100;
						if (l_Ix > 0)
						{l_CasualtiesCounter++;}
						l_IxPercentMatrix.Matrix[y, x] = l_Ix;
					}
				}//End of (Matrix_1_Tile)

			l_IxPercentMatrix.Parent = this;

			if (a_Task != null)
			{
				a_Task.ProgressValue = 5;
				a_Task.Completed();
			}

			return l_IxPercentMatrix;
		}

		#endregion

		#region IPropagationMatrixBase Members

		public override object CalculateMatrix(TaskItem a_Task)
		{
			// Stores null when the calculation was cancelled or failed, and returns true in every
			// case.
			m_IxPercentMatrix = CalculateMobileToBaseIxPercentMatrix(a_Task);

			if (a_Task != null)
			{
				a_Task.Completed();
			}

			return true;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Adds a formatted entry, read at l_LatLon, for each talk-back or percent matrix that
		/// exists. Nothing is added when the holder's object is not a Collection.
		/// </summary>
		public void GetAdditionalDataAtPosition(LatLon l_LatLon, CollectionDataHolder a_LayerCollectionDataHolder)
		{
			Collection l_LayerCollection = a_LayerCollectionDataHolder.Object as Collection;
			if (l_LayerCollection == null) { return; }

			if (m_TalkBackMatrixExisting != null)
			{
				dBµ FSExisting = (dBµ)(double)m_TalkBackMatrixExisting.Matrix.GetValue(l_LatLon);
				l_LayerCollection.SetObject(FSExisting.ToString("0.##"), "keyFSTalkBackExisting", "FS (existing)", "FS TalkBack Existing");
			}

			if (m_TalkBackMatrixNew != null)
			{
				dBµ FSNew = (dBµ)(double)m_TalkBackMatrixNew.Matrix.GetValue(l_LatLon);
				l_LayerCollection.SetObject(FSNew.ToString("0.##"), "keyFSTalkBackNew", "FS (new)", "FS TalkBack New");
			}

			if (m_IxPercentMatrix != null)
			{
				float ixPercent = m_IxPercentMatrix.GetValue(l_LatLon);
				l_LayerCollection.SetObject(ixPercent.ToString("0.##"), "keyIxPercent", "Ix %", "Interference Percent");
			}
		}
		#endregion
	}	
}
