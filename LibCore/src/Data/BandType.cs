/*
 * Bit flags for radio bands that can be combined with OR; None (0) means no band.
 */
using System;

namespace LibCore.Data
{
	[Flags] public enum BandType
	{
		None	= 0,
		BAND_AM	= 0x0001,
		BAND_FM		= 0x0002,
		BAND_TV		= 0x0004,
		BAND_VHFLO	= 0x0008,
		BAND_VHFHI	= 0x0010,
		BAND_UHF	= 0x0020,
		BAND_800	= 0x0040,
		BAND_MW		= 0x0080,
		/// <summary>
		/// 12 is BAND_TV | BAND_VHFLO (0x0004 | 0x0008), and 72 below is BAND_800 | BAND_VHFLO
		/// (0x0040 | 0x0008).
		/// </summary>
		BAND_PAGLO	= 12,
		BAND_PAGPB	= 72,
		/// <summary>
		/// All is its own bit, 0x0100, not the union of the bits above, so ANDing a single band
		/// with All gives 0.
		/// </summary>
		All		= 0x0100
	}
}
