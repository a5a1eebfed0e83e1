/*
 * Contract for computing a composite matrix from a task item and querying data at a
 * latitude/longitude position into a supplied collection.
 */
using LibCore;
using LibCore.Data;
using LibCore.Geo;
using LibCore.Graphics;

namespace LibInterfaces
{
	public interface ICompositeMatrix
	{
		object CalculateCompositeMatrix(TaskItem a_TaskItem);
		void GetDataAtPosition(LatLon a_LatLon, LibCore.Data.Collection l_DataCollection);
	}
}
