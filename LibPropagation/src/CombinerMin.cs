/*
 * Combines the values of several propagation matrices at one point by keeping the smallest valid
 * one.
 */
using System;
using System.Collections.Generic;
namespace LibPropagation
{
	[Serializable]
	[LibCore.AdditionalClassInformation("Minimum", 1, false)]
	[System.ComponentModel.TypeConverter(typeof(LibCore.PropertyGridSorter))]
	public class CombinerMin : Combiner
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public CombinerMin()
			: base()
		{
			m_Name = "Minimum";
			m_CombinerType = CombinerTypeEnum.Min;

			m_CombinerCode = null;
			// The delegate points at this instance's Combine, so callers that go through the
			// method delegate get the minimum rule.
			m_CombineMatrixValuesMethod = new CombineMatrixValuesMethodType(this.Combine);
		}

		/// <summary>
		/// Combines the matrix values at the given point by taking their minimum
		/// </summary>
		public override float Combine(LibCore.Geo.LatLon a_LatLonPoint, List<PropagationMatrix> a_PropagationMatricesList)
		{
			LibPointCollections.Geo.GeoMatrixF matrix;
			float value;

			// NaN means no valid value has been seen yet. Null matrices, NaN values and
			// c_ErrorCode are skipped, so 40, NaN, 35 gives 35, and an empty or fully skipped list
			// gives NaN.
			float result = float.NaN;
			foreach (PropagationMatrix propagationMatrix in a_PropagationMatricesList)
			{
				matrix = propagationMatrix.Matrix;
				if (matrix == null)
					continue;

				value = matrix.GetValue(a_LatLonPoint.Lon, a_LatLonPoint.Lat);

				if (float.IsNaN(value) || value == c_ErrorCode)
					continue;

				if (float.IsNaN(result) || value < result)
					result = value;
			}
			return result;
		}
	}
}
