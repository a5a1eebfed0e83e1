/*
 * Converts a shapefile's line geometries into a binary file made of a header struct, a block of
 * segment structs and then a block of point structs. ExportAsComStudyFile loads every geometry
 * through VectorEngine and sizes its arrays from a first counting pass. It then fills the arrays,
 * converting degrees to whole arc-seconds and dropping consecutive repeated points. Afterwards it
 * overwrites the header counts with what was actually stored and writes the three blocks in that
 * order. Geometries that are not MultiLineString are skipped, with a message appended to the
 * caller's StringBuilder.
 */
using System.Text;
using System.Runtime.InteropServices;

using LibCore;
using LibCore.Helpers;
using LibCore.Graphics;
using LibCore.Units;

using LibGeotools.Geometries;
using LibGeotools.Data;

namespace LibVectorEngine
{
	/// <summary>
	/// Provides static methods to export various supported GeoSpatial data. Currently supports ESRI's Shapefile
	/// into a custom format used by COMStudy.
	/// </summary>
	public class VectorDataExporter
	{
		/// <summary>
		/// Fields sit at explicit byte offsets 0 through 16. HeaderSize is filled in only by
		/// WriteHeader.
		/// </summary>
		[StructLayout(LayoutKind.Explicit, Size=4)]
		public struct CSVectorFileHeader
		{
			[FieldOffset(0)]
			public uint NumSegments;
			[FieldOffset(4)]
			public uint NumPoints;
			[FieldOffset(8)]
			public uint SegmentBlockSize;
			[FieldOffset(12)]
			public uint PointBlockSize;
			[FieldOffset(16)]
			public int HeaderSize;

			public readonly static CSVectorFileHeader Empty;
			
			/// <summary>
			/// Rewinds to position 0, so the header is always read from the start of the stream
			/// whatever its current position.
			/// </summary>
			public static CSVectorFileHeader ReadHeader(System.IO.Stream a_Stream)
			{
				a_Stream.Position = 0;
				CSVectorFileHeader headerInfo = CSVectorFileHeader.Empty;
				BinaryFileHelper.ReadStructure(a_Stream, ref headerInfo);
				return headerInfo;
			}
			/// <summary>
			/// HeaderSize is set from the marshalled struct size just before writing, and the
			/// header is written at the stream's current position.
			/// </summary>
			public void WriteHeader(System.IO.Stream a_Stream)
			{
				HeaderSize = Marshal.SizeOf(typeof(CSVectorFileHeader));
				BinaryFileHelper.WriteStructure(a_Stream, this);
			}
		};

		/// <summary>
		/// SegmentFisrtPointOffset is an element index into the point block, not a byte offset.
		/// NumPointsInSegment counts the points stored after duplicates are dropped.
		/// </summary>
		[StructLayout(LayoutKind.Explicit, Size=4)]
		public struct CSVectorSegment
		{
			[FieldOffset(0)]
			public uint NumPointsInSegment;
			[FieldOffset(4)]
			public uint SegmentFisrtPointOffset;
			[FieldOffset(8)]
			public uint SegmentLenghtInKm100;
			[FieldOffset(12)]
			public uint LabelID_Priority;
		};
		
		/// <summary>
		/// A position in integer arc-seconds: degrees are multiplied by 3600 and truncated toward
		/// zero. For example, 10.5° becomes 37800 and -0.0001° becomes 0.
		/// </summary>
		[StructLayout(LayoutKind.Explicit, Size=4)]
		public struct CSVectorPoint
		{
			[FieldOffset(0)]
			public int LatInSec;
			[FieldOffset(4)]
			public int LonInSec;
			public CSVectorPoint(int a_LatInSec, int a_LonInSec)
			{
				LatInSec = a_LatInSec;
				LonInSec = a_LonInSec;
			}
			public CSVectorPoint(double a_LatInDeg, double a_LonInDeg)
			{
				LatInSec = (int)(a_LatInDeg * 3600);
				LonInSec = (int)(a_LonInDeg * 3600);
			}
		}

		#region Static Methods
		/// <summary>
		/// Exports Shapefile geometries in COMStudy vector format. Currently does not support header information, such as projection
		/// or resolutions. Supports Line geometries only.
		/// </summary>
		public static void ExportAsComStudyFile(string a_ShapeFullFileName, string a_ComStudyFullFileName, StringBuilder a_Messages)
		{
			// The -180..180 by -90..90 envelope lets the quadtree query return every geometry in
			// the file.
			GeometryCollection collection = VectorEngine.Instance.GetVectorDataFromFile(a_ShapeFullFileName, new Envelope(-180, 180, -90, 90), (Kilometer) (Meter) 1.0);

			CSVectorFileHeader headerInfo = new CSVectorFileHeader();
			headerInfo.NumSegments = 0;
			// The first pass counts line strings to size the segment array. The point array is
			// sized from the collection's total points, which is an upper bound because repeats
			// and non-line geometries are not stored.
			foreach(LibGeotools.Geometries.Geometry countGeom in collection.GeometryArray)
			{
				if (countGeom is MultiLineString)
				{
					headerInfo.NumSegments += (uint) (countGeom as MultiLineString).GetLineStrings.Length;
				}
			}
			headerInfo.NumPoints = (uint) collection.GetNumPoints();
			CSVectorSegment[] segmentArray = new CSVectorSegment[headerInfo.NumSegments];
			CSVectorPoint[] pointArray = new CSVectorPoint[headerInfo.NumPoints];

			// Fill arrays with data from vector data
			int numSegments=0;
			int numPoints=0;
			int pointCount=0;
			foreach(LibGeotools.Geometries.Geometry geom in collection.GeometryArray)
			{
				if (geom is MultiLineString)
				{
					MultiLineString mls = geom as MultiLineString;
				
					foreach(LineString seg in mls.GetLineStrings)
					{
						// The sentinel is far outside any real arc-second value, so the first
						// point of every segment is kept.
						int latInt = -999999;
						int lonInt = -999999;
						CSVectorSegment segment = new CSVectorSegment();
						// Points from all segments share one array, so a segment's offset equals
						// the number of points stored before it.
						segment.SegmentFisrtPointOffset = (uint) numPoints;
						pointCount=0;
						foreach(Coordinate point in seg.GetCoordinates())
						{
							int latItmp=(int)(point.Y*3600);
							int lonItmp=(int)(point.X*3600);
							// Consecutive points that truncate to the same arc-seconds are
							// dropped. For example, X values 10.0001 and 10.0002 both give 36000,
							// so at the same latitude only the first is stored.
							if((latItmp!=latInt)||(lonInt!=lonItmp))
							{
								pointArray[numPoints] = new CSVectorPoint((int) (point.Y * 3600), (int) (point.X * 3600));
								numPoints++;
								pointCount++;
								latInt=latItmp;
								lonInt=lonItmp;
							}
						}
						segment.NumPointsInSegment = (uint) pointCount;
						segmentArray[numSegments] = segment;
						numSegments++;
					}
				}
				else
				{
					a_Messages.Append("The exporter does not support geometries of type " + geom.GetType().Name + "\r\n");
				}
			}
			// Add missing header info
			headerInfo.NumPoints = (uint)numPoints;
			headerInfo.NumSegments = (uint)numSegments;
			headerInfo.PointBlockSize = (uint) (numPoints * Marshal.SizeOf(typeof(CSVectorPoint)));
			headerInfo.SegmentBlockSize = (uint) (numSegments * Marshal.SizeOf(typeof(CSVectorSegment)));

			// Write file
			System.IO.FileStream outStream = new System.IO.FileStream(a_ComStudyFullFileName, System.IO.FileMode.Create);
			// The output order is header, then all segments, then all points, and a reader must
			// follow the same layout.
			headerInfo.WriteHeader(outStream);

			for(int i=0; i<numSegments; i++)
			{
				BinaryFileHelper.WriteStructure(outStream, segmentArray[i]);
			}
			for(int i=0; i<numPoints; i++)
			{
				BinaryFileHelper.WriteStructure(outStream, pointArray[i]);
			}
			outStream.Close();
			// Reports the segment and point totals to the caller through the shared StringBuilder.
			a_Messages.AppendFormat("Number of Exported Geometries: {0}/{1}\r\nNumber of Exported Points: {2}\r\n", numSegments, headerInfo.NumSegments, numPoints);
		}
		#endregion
	}
}
