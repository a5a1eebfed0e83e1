/*
 * Tests whether a point passes every filter in a list of population matrices. Each filter whose
 * operator is not None needs a matrix that covers the point with a non-NaN value meeting the
 * comparison against its Value. The first failing filter returns false; an empty list, or one with
 * only None filters, returns true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LibPointCollections.Geo;
using LibCore.Geo;
using LibCore;
using LibCore.Units;
using LibRadioEngineering.Interfaces;
using LibProjects;
using LibRasterEngine;
using LibPopulationEngine;

namespace LibPropagation
{
    public class PopulationMatrixContingHelper
    {
        public static bool IsCountableMatrixPoint(LatLon a_LatLonPoint,
            List<PopulationMatrixEx> a_PopulationMatrices)
        {
            LibPointCollections.Geo.GeoMatrixF matrix;

            foreach (PopulationMatrixEx matrixEx in a_PopulationMatrices)
            {
                // None filters are ignored entirely, even when their matrix is missing.
                if (matrixEx.ComparisonOperator == ComparisonOperatorEnum.None)
                {
                    continue;
                }

                matrix = matrixEx.Matrix;

                if (matrix == null)
                {
                    // A missing matrix, or one not covering the point, fails the point instead of
                    // being skipped.
                    return false;
                }

                if (matrix.CoordinateSystem.Extent.Contains(a_LatLonPoint) == false)
                {
                    return false;
                }

                float val = matrix.GetValue(a_LatLonPoint, false);

                if (float.IsNaN(val))
                {
                    return false;
                }

                if (matrixEx.ComparisonOperator == ComparisonOperatorEnum.Equal)
                {
                    // Equality allows a difference of up to 1e-7, since the values are floats.
                    if (Math.Abs(val - matrixEx.Value) > 1e-7)
                    {
                        return false;
                    }
                }
                else if (matrixEx.ComparisonOperator == ComparisonOperatorEnum.Greater)
                {
                    if (val <= matrixEx.Value)
                    {
                        return false;
                    }
                }
                else if (matrixEx.ComparisonOperator == ComparisonOperatorEnum.GreaterOrEqual)
                {
                    if (val < matrixEx.Value)
                    {
                        return false;
                    }
                }
                else if (matrixEx.ComparisonOperator == ComparisonOperatorEnum.Less)
                {
                    if (val >= matrixEx.Value)
                    {
                        return false;
                    }
                }
                else if (matrixEx.ComparisonOperator == ComparisonOperatorEnum.LessOrEqual)
                {
                    if (val > matrixEx.Value)
                    {
                        return false;
                    }
                }
            }

            // Reached when no filter rejected the point; an operator not handled above also lets
            // the point through.
            return true;
        }

    }

}
