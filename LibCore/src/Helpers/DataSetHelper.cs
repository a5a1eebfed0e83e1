/*
 * Provides null-tolerant helpers for reading DataSet values: an emptiness test, and typed readers
 * that turn null or DBNull into a sentinel value.
 */
using System;
using System.Data;

namespace LibCore.Helpers
{
	public class DataSetHelper
	{
		private DataSetHelper()
		{
		}

		/// <summary>
		/// Only a missing set or one with no tables counts as empty, so a set whose tables hold no
		/// rows returns false.
		/// </summary>
		public static bool IsEmptyDataSet(DataSet a_DataSet)
		{
			if (a_DataSet == null)
				return true;

			if (a_DataSet.Tables == null)
				return true;

			if (a_DataSet.Tables.Count == 0)
				return true;

			return false;
		}

		public static string GetDataFromObject_String(object a_ObjectValue)
		{
			if ((a_ObjectValue != null) &&
				(a_ObjectValue != DBNull.Value))
			{
				// The as cast yields null rather than throwing for a non-string value, such as a
				// boxed Int32.
				return a_ObjectValue as string;
			}
			else
				return String.Empty;
		}

		public static double GetDataFromObject_Double(object a_ObjectValue)
		{
			if ((a_ObjectValue != null) &&
				(a_ObjectValue != DBNull.Value))
			{
				// This is an unboxing cast, so the boxed type must match exactly; a boxed float or
				// decimal throws InvalidCastException.
				return (double)a_ObjectValue;
			}
			else
				return Double.NaN;
		}

		public static float GetDataFromObject_Float(object a_ObjectValue)
		{
			if ((a_ObjectValue != null) &&
				(a_ObjectValue != DBNull.Value))
			{
				return (float)a_ObjectValue;
			}
			else
				return float.NaN;
		}

		public static Int32 GetDataFromObject_Int32(object a_ObjectValue)
		{
			if ((a_ObjectValue != null) &&
				(a_ObjectValue != DBNull.Value))
			{
				return (Int32)a_ObjectValue;
			}
			else
				return Int32.MinValue;
		}

		public static Int64 GetDataFromObject_Int64(object a_ObjectValue)
		{
			if ((a_ObjectValue != null) &&
				(a_ObjectValue != DBNull.Value))
			{
				return (Int64)a_ObjectValue;
			}
			else
				return Int64.MinValue;
		}
	}
}
