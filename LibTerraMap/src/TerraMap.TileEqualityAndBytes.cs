/*
 * Adds equality for TileCoordinate and a byte view of TileInfo. Equality compares the two
 * coordinates after their UInt64 conversion, so it holds exactly when those conversions agree.
 * Bytes copies TileInfo through Marshal into a pinned buffer of Size bytes, and copies such a
 * buffer back into the struct.
 */
using System ;
using System.Runtime.InteropServices ;
using System.Runtime.Serialization.Formatters.Binary ;
using System.Web.Services ;
using System.Drawing.Imaging ;

using LibCore.Exceptions ;
using LibCore.Helpers ;
using LibCore.Geo ;

using LibPointCollections ;
using LibPointCollections.CoordinateSystems ;

using LibTerraMap.com.terraserver_usa ;


namespace LibTerraMap
{
	public partial struct TileCoordinate
	{
		//----------------------------------------------------------------------
		/// <summary>
		/// Same tile: all packed fields equal.
		/// </summary>
		//----------------------------------------------------------------------
		public bool Equals(TileCoordinate a_RHS)
		{
			return (UInt64) this == (UInt64) a_RHS ;
		}
	}


	public partial struct TileInfo
	{
		//----------------------------------------------------------------------
		/// <summary>
		/// The structure as the Size bytes of its explicit layout, one record of the index file.
		/// </summary>
		//----------------------------------------------------------------------
		public byte[] Bytes
		{
			get
			{
				byte[] l_Buffer = new byte[Size] ;
				// Pinning keeps the array from moving while Marshal writes through its raw
				// address. Free in finally releases the pin even if marshalling throws.
				GCHandle l_Handle = GCHandle.Alloc(l_Buffer, GCHandleType.Pinned) ;
				try
				{
					Marshal.StructureToPtr(this, l_Handle.AddrOfPinnedObject(), false) ;
				}
				finally
				{
					l_Handle.Free() ;
				}
				return l_Buffer ;
			}
			set
			{
				GCHandle l_Handle = GCHandle.Alloc(value, GCHandleType.Pinned) ;
				try
				{
					// Assigning to this replaces every field of the struct with the values read
					// from the given bytes.
					this = (TileInfo) Marshal.PtrToStructure(l_Handle.AddrOfPinnedObject(), typeof(TileInfo)) ;
				}
				finally
				{
					l_Handle.Free() ;
				}
			}
		}
	}
}
