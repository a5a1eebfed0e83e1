/*
 * Finds the terrain points that rise above the radio line between two ends of a path profile. Scan
 * walks the terrain points, keeping an anchor that starts at the start antenna elevation and moves
 * to each obstruction it finds, and records the indices of those points. The accessors then map a
 * recorded index back to its distance and elevation in the same terrain profile. Scan must run
 * before NumPoints or the accessors, because the list is created there.
 */
using System;
using System.Collections.Generic;
using LibPointCollections.CoordinateSystems;
using LibPointCollections.Geo;
using LibCore.Geo;
using LibCore.Units;
using LibRadioDatabases;
using LibCore.Data;
using LibCore;
using LibRasterEngine;

namespace LibPropagation {
	public class PathObstructionPoints {
		List<int> m_Obstructions;
		PathProfile m_PathProfile;

		public List<int> ObstructionPointsList { get { return m_Obstructions; } set { m_Obstructions = value; } }
		public int NumPoints { get { return m_Obstructions.Count; } }
		/// <summary>
		/// False until Scan has created the list; true only when a scan found no obstruction.
		/// </summary>
		public bool IsLineOfSight { get { return ((m_Obstructions != null) && (m_Obstructions.Count == 0)); } }

		public PathObstructionPoints(PathProfile a_PathProfile) {
			m_PathProfile = a_PathProfile;
		}

		/// <summary>
		/// Each run clears the previous result. Missing profile data, or a NaN antenna elevation or
		/// path length, logs an error and stops the scan.
		/// </summary>
		public void Scan() {			
			if (m_Obstructions == null) { 
				m_Obstructions = new List<int>(100);
			} else {
				m_Obstructions.Clear();
			}
			if (m_PathProfile == null || m_PathProfile.TerrainProfile == null ||  m_PathProfile.TerrainProfile.NumPoints == 0) { 
				Log.Error("Scan() failed in PathObstructionPoints.");
				return ;
			}
			double _dRCStartAMSL = m_PathProfile.StartRCAMSL.Value;
			if (Double.IsNaN(_dRCStartAMSL)) {
				Log.Error("Incorrect StartRCMSL. Scan() failed in PathObstructionPoints.");
				return;
			}
			
			double _dRCEndAMSL = m_PathProfile.EndRCAMSL.Value;
			if (Double.IsNaN(_dRCEndAMSL)) { 
				Log.Error("Incorrect StartRCMSL. Scan() failed in PathObstructionPoints.");
				return;
			}
			TerrainProfile _TerrainProfile = m_PathProfile.TerrainProfile;
			double _dTotalLength = _TerrainProfile.TotalLength.Value;			
			if (Double.IsNaN(_dTotalLength)) {
				Log.Error("Incorrect Path Length. Scan() failed in PathObstructionPoints.");
				return;								
			}
			int _iNumPoints = _TerrainProfile.NumTerrainPoints;

			// Starting limit: the slope of the straight line from the start antenna elevation to
			// the end antenna elevation over the whole path.
			double _dDiff = (_dRCEndAMSL - _dRCStartAMSL) / _dTotalLength;
			double _dDiffMax = _dDiff;
			double _dMaxDiffLast, _dDst, _dElevation, _dDistDiff;
			double _dLastElevation = _dRCStartAMSL;

			double _dLastDistance = 0.0;
			int _iLastObstacleIx = 0;
			bool _bDifoundAtLeastOneStep;
			do {
				_bDifoundAtLeastOneStep = false;

				// The first and last terrain points are skipped, and each pass starts just after
				// the latest obstruction.
				for (int _iIndex = _iLastObstacleIx + 1; _iIndex < _iNumPoints-1; _iIndex++) {
					_dDst = _TerrainProfile.GetDistanceToPoint(_iIndex).Value;
					_dElevation =  _TerrainProfile.GetEvelationAtPoint(_iIndex).Value;

					_dDistDiff = _dDst - _dLastDistance;
					// Slope from the current anchor to this point. A point that is steeper than
					// the current limit sticks out above the line and becomes an obstruction.
					_dMaxDiffLast = (_dElevation - _dLastElevation) / _dDistDiff;
					if (_dMaxDiffLast > _dDiffMax) {
						m_Obstructions.Add(_iIndex);
						_dLastElevation = _dElevation;
						_iLastObstacleIx = _iIndex;
						_dLastDistance = _dDst;
						// The new limit is the slope from this obstruction to the end antenna. For
						// example, with both ends at 100 and a 10 km path, a 150 peak at 4 km
						// gives a limit of -50 / 6 ≈ -8.3, so a 140 point at 5 km (slope -10) does
						// not count.
						_dDiffMax = (_dRCEndAMSL - _dLastElevation) / (_dTotalLength - _dDst);
						_bDifoundAtLeastOneStep = true;
					}
				}
			} while (_bDifoundAtLeastOneStep);
		}

		/// <summary>
		/// Maps the n-th recorded obstruction to its distance along the profile; an index past the
		/// end logs an error and returns NaN.
		/// </summary>
		public Kilometer GetObstructionPointDistance(int a_ObstructionPointIndex) {
			if (a_ObstructionPointIndex >= m_Obstructions.Count) {
				Log.Error("Invalid array Index in GetObstructionPointDistance(...)");
				return (Kilometer)Double.NaN;
			}
			if (m_PathProfile.TerrainProfile == null) {
				Log.Error("Invalid TerrainProfile reference in GetObstructionPointDistance(...)");
				return (Kilometer)Double.NaN;
			}
			int _iIndex = m_Obstructions[(int)a_ObstructionPointIndex];
			return m_PathProfile.TerrainProfile.GetDistanceToPoint(_iIndex);
		}
		public Meter GetObstructionPointElevation(int a_ObstructionPointIndex) {
			if (a_ObstructionPointIndex >= m_Obstructions.Count) {
				Log.Error("Invalid array Index in GetObstructionPointElevation(...)");
				return (Meter)Double.NaN;
			}
			if (m_PathProfile.TerrainProfile == null) {
				Log.Error("Invalid TerrainProfile reference in GetObstructionPointElevation(...)");
				return (Meter)Double.NaN;
			}			
			int _iIndex = m_Obstructions[(int)a_ObstructionPointIndex];
			return m_PathProfile.TerrainProfile.GetEvelationAtPoint(_iIndex);
		}
	}
}
