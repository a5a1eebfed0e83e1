/*
 * Indexes objects by rectangle in a quadtree-like structure. A leaf holds up to m_BranchCount
 * Entry objects, and when it is full it is split into four quadrant children of its bounds and its
 * entries are redistributed. Insert grows every branch it passes so that it covers the new
 * rectangle, so a branch may extend beyond its quadrant and siblings may overlap. Once split, a
 * branch's Entries list holds the raw data objects of its whole subtree, which lets GetAll and
 * GetIntersect return a covered branch without descending.
 */
using System;
using System.Collections;
using LibCore;
using LibCore.Geometry;
using LibCore.Geo;

using LibPointCollections.CoordinateSystems;
using LibPointCollections.Geo;

namespace LibRasterEngine
{
	class Branch
	{
		public RectangleD RectangleD;
		public bool Split;
		/// <summary>
		/// Stays empty until Split adds the four quadrants in this order: low x low y, high x low
		/// y, low x high y, high x high y.
		/// </summary>
		public ArrayList Branches;
		public ArrayList Entries;
		public object SyncRoot;

		public Branch(RectangleD a_RectangleD)
		{
			RectangleD = a_RectangleD;
			Branches = new ArrayList();
			Entries = new ArrayList();
			Split = false;
			SyncRoot = new object();
		}
	}

	class Entry
	{
		public RectangleD RectangleD;
		public object Data;
		public object SyncRoot;
		public Entry(RectangleD a_RectangleD, object a_Data)
		{
			RectangleD = a_RectangleD;
			Data = a_Data;
			SyncRoot = new object();
		}
	}

	public class RTree
	{
		/// <summary>
		/// A leaf holding this many entries is split before the next entry is placed, so a leaf
		/// holds at most 500.
		/// </summary>
		protected const int m_BranchCount = 500;

		private Branch m_MainBranch;
		private System.Type m_DataType;
		public RTree(RectangleD a_RectangleD, System.Type a_DataType)
		{
			m_MainBranch = new Branch(a_RectangleD);
			m_DataType = a_DataType;
		}

		private double Distance(double a_X1, double a_Y1, double a_X2, double a_Y2)
		{
			return Math.Sqrt(Math.Pow(a_X2 - a_X1, 2) + Math.Pow(a_Y2 - a_Y1, 2));
		}

		/// <summary>
		/// Returns the branch the rectangle intersects, or the one with the nearer centre when it
		/// intersects both (ties go to a_Branch2), or a_Branch2 when it intersects neither. Folded
		/// over the children, this means the last child wins when nothing overlaps.
		/// </summary>
		private Branch BestOverlap(RectangleD a_RectangleD, Branch a_Branch1, Branch a_Branch2)
		{

			bool area1Overlap = a_RectangleD.IntersectsWith(a_Branch1.RectangleD);
			bool area2Overlap = a_RectangleD.IntersectsWith(a_Branch2.RectangleD);

			if (area1Overlap && area2Overlap) 
			{
				double distance1 = Distance(a_RectangleD.CenterX, a_RectangleD.CenterY, a_Branch1.RectangleD.CenterX, a_Branch1.RectangleD.CenterY);
				double distance2 = Distance(a_RectangleD.CenterX, a_RectangleD.CenterY, a_Branch2.RectangleD.CenterX, a_Branch2.RectangleD.CenterY);

				if (distance1 < distance2) 
				{
					return a_Branch1;
				} 
				else
				{
					return a_Branch2;
				}
			} 
			else if (area1Overlap) 
			{
				return a_Branch1;
			} 
			else if (area2Overlap) 
			{
				return a_Branch2;
			} 
			else
			{
				return a_Branch2;
			}
		}

		/// <summary>
		/// Splits a branch into 4 new branches.
		/// </summary>
		/// <param name="a_Branch"></param>
		private void Split(Branch a_Branch)
		{
			a_Branch.Split = true;
			// Entries are snapshotted and cleared because from now on the list holds data objects
			// instead of Entry objects.
			Entry[] aEntries = (Entry[])a_Branch.Entries.ToArray(typeof(Entry));
			a_Branch.Entries.Clear();

			double x = a_Branch.RectangleD.X;
			double y = a_Branch.RectangleD.Y;
			double height = a_Branch.RectangleD.Height/2;
			double width = a_Branch.RectangleD.Width/2;

			a_Branch.Branches.Add(new Branch(new RectangleD(x,y,width,height)));
			a_Branch.Branches.Add(new Branch(new RectangleD(x + width, y,width,height)));
			a_Branch.Branches.Add(new Branch(new RectangleD(x,y + height,width,height)));
			a_Branch.Branches.Add(new Branch(new RectangleD(x + width,y + height,width,height)));

			foreach (Entry aEntry in aEntries)
			{
				a_Branch.Entries.Add(aEntry.Data);
				Branch bestOverlap = (Branch)a_Branch.Branches[0];

				foreach (Branch aChildBranch in a_Branch.Branches)
				{
					bestOverlap = BestOverlap(aEntry.RectangleD, bestOverlap, aChildBranch);
				}

				// The chosen child is widened to cover the entry, even when the entry lay outside
				// that quadrant.
				bestOverlap.RectangleD = RectangleD.Union(bestOverlap.RectangleD, aEntry.RectangleD);
				bestOverlap.Entries.Add(aEntry);
			}
		}

		#region Public Methods
		public void Insert(RectangleD a_RectangleD, object a_Data)
		{
			Branch currentBranch = m_MainBranch;
			Entry insertEntry = new Entry(a_RectangleD, a_Data);

			// The root always grows to include the new rectangle, whichever path the entry then
			// takes.
			currentBranch.RectangleD = RectangleD.Union(currentBranch.RectangleD, a_RectangleD);

			bool finishedInsert = true;

			// finishedInsert stays true while the walk continues and is cleared once the entry has
			// been stored in a leaf.
			while (finishedInsert)
			{
				if (currentBranch.Split)
				{
					// Add it to this branch, to save for later.
					currentBranch.Entries.Add(insertEntry.Data);

					// Now we need to see that branch best fits in.
					Branch bestOverlap = (Branch)currentBranch.Branches[0];

					foreach (Branch aChildBranch in currentBranch.Branches)
					{
						bestOverlap = BestOverlap(a_RectangleD, bestOverlap, aChildBranch);
					}

					currentBranch = bestOverlap;
					currentBranch.RectangleD = RectangleD.Union(bestOverlap.RectangleD, a_RectangleD);
				} 
				else if (currentBranch.Entries.Count >= m_BranchCount)
				{
					// After the split, the loop examines the same branch again, now as a split
					// branch, so the entry descends into one of its new children.
					Split(currentBranch);
				} 
				else
				{
					currentBranch.Entries.Add(insertEntry);
					finishedInsert = false;
				}
			}
		}

		public Array GetAll()
		{
			// A root that was never split still holds Entry objects, which must be unwrapped; a
			// split root already lists every data object.
			if (!m_MainBranch.Split)
			{
				ArrayList returnEntries = new ArrayList();
				foreach (Entry aEntry in m_MainBranch.Entries)
				{
					returnEntries.Add(aEntry.Data);
				}

				return returnEntries.ToArray(m_DataType);
			}
			return m_MainBranch.Entries.ToArray(m_DataType);
		}

		public Array GetIntersect(RectangleD a_RectangleD)
		{
			ArrayList returnEntries = new ArrayList();

			ArrayList passedBranches = new ArrayList();
			passedBranches.Add(m_MainBranch);

			while (passedBranches.Count > 0)
			{
				// Takes a snapshot of the current level; children found at this level are
				// collected into passedBranches for the next pass.
				Branch[] branchesArray = (Branch[])passedBranches.ToArray(typeof(Branch));
				passedBranches.Clear();

				foreach (Branch aBranch in branchesArray)
				{
					// A branch lying wholly inside the query contributes its whole subtree without
					// its individual rectangles being checked.
					if (a_RectangleD.Contains(aBranch.RectangleD))
					{
						if (aBranch.Split)
						{
							returnEntries.AddRange(aBranch.Entries);
						} 
						else
						{
							foreach (Entry aEntry in aBranch.Entries)
							{
								returnEntries.Add(aEntry.Data);
							}
						}
					} 
					else if (aBranch.RectangleD.IntersectsWith(a_RectangleD))
					{
						if (aBranch.Split)
						{
							foreach (Branch aChildBranch in aBranch.Branches)
							{
								if (aChildBranch.RectangleD.IntersectsWith(a_RectangleD))
								{
									passedBranches.Add(aChildBranch);
								}
							}
						} 
						else
						{
							// Add Specific Entries.
							foreach (Entry aEntry in aBranch.Entries)
							{
								if (aEntry.RectangleD.IntersectsWith(a_RectangleD))
								{
									returnEntries.Add(aEntry.Data);
								}
							}
						}
					}
				}
			}

			return returnEntries.ToArray(m_DataType);
		}

		/// <summary>
		/// Uses the same walk as GetIntersect but stops at the first hit. A branch contained in the
		/// query counts as a hit without its entries being checked, so an empty root whose bounds
		/// lie inside the query also returns true.
		/// </summary>
		public bool IsOverlappingArea(RectangleD a_RectangleD)
		{
			ArrayList passedBranches = new ArrayList();
			passedBranches.Add(m_MainBranch);

			while (passedBranches.Count > 0)
			{
				Branch[] branchesArray = (Branch[])passedBranches.ToArray(typeof(Branch));
				passedBranches.Clear();

				foreach (Branch aBranch in branchesArray)
				{
					if (a_RectangleD.Contains(aBranch.RectangleD))
					{
						return true;
					} 
					else if (aBranch.RectangleD.IntersectsWith(a_RectangleD))
					{
						if (aBranch.Split)
						{
							foreach (Branch aChildBranch in aBranch.Branches)
							{
								if (aChildBranch.RectangleD.IntersectsWith(a_RectangleD))
								{
									passedBranches.Add(aChildBranch);
								}
							}
						} 
						else
						{
							// Check Specific Entries.
							foreach (Entry aEntry in aBranch.Entries)
							{
								if (aEntry.RectangleD.IntersectsWith(a_RectangleD))
								{
									return true;
								}
							}
						}
					}
				}
			}

			return false;
		}

		public LatLonBoundingBox GetRasterDataBoundingBox()
		{
			if (m_MainBranch == null)
			{
				return LatLonBoundingBox.Empty;
			}

			double south = Double.NaN;
			double north = Double.NaN;
			double west = Double.NaN;
			double east = Double.NaN;

			// All data is gathered through an intersect query with the fixed rectangle at origin
			// 0,0 of width 360 and height 180; objects that are not GeoMatrixF are ignored.
			RectangleD globalRect = new RectangleD(0,0,360,180);
			
			Array rasterArray = GetIntersect(globalRect);

			foreach (object rasterObject in rasterArray)
			{
				GeoMatrixF aRaster = rasterObject as GeoMatrixF;
				if (aRaster != null)
				{
					CoordinateSystem coordinateSystem = (CoordinateSystem)aRaster.CoordinateSystem;
					// NaN marks a bound that is not yet set, so the first raster sets all four and
					// later rasters only widen them; with no rasters, the box is built from NaN
					// values.
					if ( ( Double.IsNaN(south) ) || (coordinateSystem.Bottom < south) )
					{
						south = coordinateSystem.Bottom;
					}
					if ( ( Double.IsNaN(north) ) || (coordinateSystem.Top > north) )
					{
						north = coordinateSystem.Top;
					}
					if ( ( Double.IsNaN(west) ) || (coordinateSystem.Left < west) )
					{
						west = coordinateSystem.Left;
					}
					if ( ( Double.IsNaN(east) ) || (coordinateSystem.Right > east) )
					{
						east = coordinateSystem.Right;
					}
				}
			}

			return new LatLonBoundingBox(new LatLon(north, west), new LatLon(south, east));
		}

		#endregion
	}
}
