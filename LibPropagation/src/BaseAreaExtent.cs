/*
 * Serves as a base for propagation area extents. It holds a name and a propagation descriptor, and
 * leaves the geometry to derived classes through Recalculate, IsWithinPropagationExtent and
 * GetBoundingBox, which throw here. Setting a different descriptor or calling Initialize triggers
 * Recalculate, so a derived extent rebuilds its shape whenever its descriptor changes.
 * CalculateMatrixResolution and FillMatrix build on the geometric overrides: the first sizes a
 * grid spacing from the bounding box, and the second marks the grid nodes that fall inside the
 * extent.
 */
using System;
using System.ComponentModel;

using LibRadioEngineering.Interfaces;

using LibCore;
using LibCore.Units;
using LibCore.Graphics;
using LibCore.Geo;
using LibCore.Helpers;

using LibPointCollections;
using LibPointCollections.CoordinateSystems;
using LibPointCollections.Geo;

namespace LibPropagation
{	
	[Serializable(), TypeConverter(typeof(LibCore.PropertyGridSorter))]
	public class BaseAreaExtent : IPropagationAreaExtent, ICloneable
	{
		#region Variable declaration

		protected string m_Name;
		protected IPropagationDescriptor m_PropagationDescriptor;
		

		/// <summary>
		/// After the deep copy, the name and descriptor fields are set to the original's
		/// references, so the clone points at the same descriptor object as the source. A null
		/// result from the copy is returned as is.
		/// </summary>
		public object Clone()
		{
			BaseAreaExtent l_Clone = ObjectHelper.DeepCopyClone(this) as BaseAreaExtent;
			
			if (l_Clone != null)
			{
				l_Clone.m_Name = m_Name;
				l_Clone.m_PropagationDescriptor = m_PropagationDescriptor;
			}

			return l_Clone;
		}
		#endregion

		#region IPropagationAreaExtent Members

		[Browsable(false)]
		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		[Browsable(false)]
		public IPropagationDescriptor PropagationDescriptor
		{
			get { return m_PropagationDescriptor; }
			set 
			{ 
				// Interface comparison here is by reference, so assigning the same descriptor
				// again skips Recalculate. A change from null to a value, or from a value to null,
				// does recalculate.
				if (value != m_PropagationDescriptor)
				{
					m_PropagationDescriptor = value;
					Recalculate(); 
				}
			}
		}

		[Browsable(false)]
		public IRadio Radio
		{
			get { return (m_PropagationDescriptor != null) ? m_PropagationDescriptor.Radio : null; }
		}

		/// <summary>
		/// Unlike the property setter, this always recalculates, even when the same descriptor is
		/// passed again. On this base class Recalculate throws, so only a derived class that
		/// overrides it can be initialized.
		/// </summary>
		public virtual void Initialize(IPropagationDescriptor a_PropagationDescriptor)
		{
			m_PropagationDescriptor = a_PropagationDescriptor;
			Recalculate();
		}

		public virtual void Recalculate() { throw new Exception("Must be implemented in the derived class."); }
		
		public virtual bool IsWithinPropagationExtent(LatLon a_TestPoint) { throw new Exception("Must be implemented in the derived class."); }
		
		public virtual LatLonBoundingBox GetBoundingBox() { throw new Exception("Must be implemented in the derived class."); }

		#endregion

		#region IPropagationMatrixResolution Members

		/// <summary>
		/// Turns a resolution string into a grid spacing in arc seconds. Null or empty gives 0, a
		/// keyword chooses a number of cells across the bounding box, a string starting with a
		/// digit is parsed directly, and anything else is logged and gives 9.
		/// </summary>
		public virtual Second CalculateMatrixResolution(string a_PropagationMatrixResolutionString)
		{
			if (String.IsNullOrEmpty(a_PropagationMatrixResolutionString)) { return (Second)0.0; }

			string l_ResolutionString = a_PropagationMatrixResolutionString.Trim();

			int l_ResolutionInt = 0;
			// Auto matches case-insensitively, but High and Low are case-sensitive prefix checks,
			// so "HighRes" counts and "high" does not.
			if (String.Compare(l_ResolutionString, "Auto", true) == 0)
			{
				l_ResolutionInt = 600;
			}

			else if (l_ResolutionString.StartsWith("High"))
			{
				l_ResolutionInt = 1200;
			}
			else if (l_ResolutionString.StartsWith("Low"))
			{
				l_ResolutionInt = 400;
			}
			
			if (l_ResolutionInt > 0)
			{
				LatLonBoundingBox l_LatLonBoundingBox = GetBoundingBox();

				// With an empty box the keyword path falls through; a keyword does not start with
				// a digit, so it ends in the logged default of 9.
				if (!l_LatLonBoundingBox.IsEmpty)
				{
					double l_LatLonBoundingBoxWidth = l_LatLonBoundingBox.Width;
					double l_LatLonBoundingBoxHeight = l_LatLonBoundingBox.Height;

                    // The smaller of the two spacings wins, so the grid gets at least the
                    // requested cell count on both sides; the box size is treated as degrees,
                    // hence the factor of 3600. Example: a 2 by 1 degree box with Auto gives
                    // min(2/600, 1/600) = 1/600 degree, times 3600 = 6 seconds.
                    double l_MatrixResolution = Math.Min(l_LatLonBoundingBoxWidth / l_ResolutionInt, l_LatLonBoundingBoxHeight / l_ResolutionInt);

					return (Second)(l_MatrixResolution * 3600.0);
				}
			}
			if (l_ResolutionString.Length > 0 && char.IsDigit(l_ResolutionString[0]))
			{
				Second l_Result = Second.Parse(l_ResolutionString);

				// The range check uses the truncated integer, so "0.5" truncates to 0 and is
				// raised to 1 second, while "360.9" truncates to 360 and passes unclamped.
				int l_IntResult = (int)l_Result.Value;
				if (l_IntResult < 1)
				{
					Log.Exception("Incorrect ResolutionString: " + l_ResolutionString);
					l_Result = (Second)(1.0);
				}
				if (l_IntResult > 360)
				{
					Log.Exception("Incorrect ResolutionString: " + l_ResolutionString);
					l_Result = (Second)(360.0);
				}
				return l_Result;
			}

			Log.Exception("Incorrect ResolutionString: " + l_ResolutionString);
			return (Second)9.0;
		}

		/// <summary>
		/// Writes a_FillValue into every grid node whose coordinate lies inside the extent and
		/// leaves all other cells unchanged. Rows index latitude and columns index longitude, and
		/// each node costs one IsWithinPropagationExtent call.
		/// </summary>
		public void FillMatrix(GeoMatrixF a_Matrix, float a_FillValue)
		{
			LatLonCoordinateSystem l_CoordinateSystem = a_Matrix.CoordinateSystem;
			int l_NumLatPoints = l_CoordinateSystem.NumYPoints;
			int l_NumLonPoints = l_CoordinateSystem.NumXPoints;

			float[,] l_Matrix = a_Matrix.Matrix;

			LatLon l_LatLon;
			for (int y = 0, x; y < l_NumLatPoints; y++)
			{
				l_LatLon.Lat = l_CoordinateSystem.GetYCoordinate(y);

				for (x = 0; x < l_NumLonPoints; x++)
				{
					l_LatLon.Lon = l_CoordinateSystem.GetXCoordinate(x);

					if (IsWithinPropagationExtent(l_LatLon))
					{l_Matrix[y, x] = a_FillValue;}
				}
			}
		}

		#endregion
	}
}
