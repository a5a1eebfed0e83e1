/*
 * Packs rasters into a byte layout and unpacks them. The layout is a 7-byte header (bytes per
 * sample, row count, column count, then a 16-bit base value, all little-endian), followed by the
 * low byte of every sample in row order and, for 2-byte samples, all high bytes after that. Each
 * sample is stored as its offset from the base, so a value range of at most 255 fits in one byte
 * per sample. Each RestoreOriginalMatrix reads the layout written by the PrepareForCompression
 * that takes the same element type.
 */
using System;
using LibCore;

namespace LibRasterEngine
{
	class RasterHelper
	{
		internal static void PrepareForCompression(float[,] a_FloatRaster, ref byte[] a_OutputBuffer, out int a_OutputBufferSize)
		{
			// Dimensions are stored as 16-bit values in the header, so each must be at most 65535
			// to round-trip.
			int kYNumRasterElements = a_FloatRaster.GetLength(0);
			int kXNumRasterElements = a_FloatRaster.GetLength(1);

			int kNumFloatRasterElements = a_FloatRaster.Length;

			UInt16 kNumMatrixYElements = (UInt16)kYNumRasterElements;
			UInt16 kNumMatrixXElements = (UInt16)kXNumRasterElements;

			float kLocalValue, kMinValue = float.NaN, kMaxValue = float.NaN;
			bool kHasNaN = false;
			Int16 kShortLocalValue, kShortNoDataValue;
			int kShortRowByteBufferIndex = 0;
			int kByteIndex = kNumFloatRasterElements;
			UInt16 kNumBytesPerRastelElement;

			// Finds the min and max over non-NaN samples only; kMinValue stays NaN when every
			// sample is NaN.
			foreach( float kVal in a_FloatRaster)
			{
				if (float.IsNaN(kVal) == false)
				{
					if (float.IsNaN(kMinValue) || kVal < kMinValue)
					{
						kMinValue = kVal;
					}
					if (float.IsNaN(kMaxValue) || kVal > kMaxValue)
					{
						kMaxValue = kVal;
					}
				}
				else
				{
					kHasNaN = true;
				}
			}
			// A NaN forces 2 bytes because its sentinel offset is near short.MaxValue. Example: 12
			// samples with values 100 to 300 and no NaN give 1 byte each and a size of 12 + 7 =
			// 19; with one NaN the size is 24 + 7 = 31.
			if (kHasNaN == false && kMaxValue - kMinValue <= byte.MaxValue)
			{
				kNumBytesPerRastelElement = 1;
				a_OutputBufferSize = kNumFloatRasterElements;
			}
			else
			{
				kNumBytesPerRastelElement = 2;
				a_OutputBufferSize = kNumFloatRasterElements * 2;
			}
			a_OutputBufferSize += 7;

			// A larger existing buffer is reused, so bytes past a_OutputBufferSize may hold old
			// data and callers must use a_OutputBufferSize.
			if (a_OutputBuffer == null || (a_OutputBuffer.Length < a_OutputBufferSize))
			{
				a_OutputBuffer = new byte[a_OutputBufferSize];
			}

			a_OutputBuffer[0] = (byte)kNumBytesPerRastelElement; // Nmum bytes per value 1 or 2. Flag that indicates wether we can use ushort or must keep it as ordinary int16 datatype by using tow bytes per sample
			a_OutputBuffer[1] = (byte)kNumMatrixYElements;
			a_OutputBuffer[2] = (byte)(kNumMatrixYElements >> 8);
			a_OutputBuffer[3] = (byte)kNumMatrixXElements;
			a_OutputBuffer[4] = (byte)(kNumMatrixXElements >> 8);
			// An all-NaN raster uses short.MaxValue as its base. Each NaN is then encoded as 0,
			// and decoding adds the base back, giving short.MaxValue, which is read as NaN.
			if (float.IsNaN(kMinValue))
			{
				kShortNoDataValue = short.MaxValue;
			}
			else
			{
				kShortNoDataValue = (short)kMinValue;
			}
			a_OutputBuffer[5] = (byte)(kShortNoDataValue & 0xFF);
			a_OutputBuffer[6] = (byte)(kShortNoDataValue >> 8);

			if (kNumBytesPerRastelElement == 0) return;

			kShortRowByteBufferIndex = 7;
			// High bytes start right after the block of all low bytes, at element count + 7.
			kByteIndex = kNumFloatRasterElements + 7;
			for (int i = 0; i < kYNumRasterElements; i++)
			{
				for (int j = 0; j < kXNumRasterElements; j++)
				{
					kLocalValue = a_FloatRaster[i, j];
					if (float.IsNaN(kLocalValue))
					{
						// This offset plus the base equals short.MaxValue, which the decoder turns
						// back into NaN.
						kShortLocalValue = (short)(short.MaxValue - kShortNoDataValue);
					}
					else
					{
						// The casts drop fractional parts, so restored values are whole numbers.
						kShortLocalValue = (short)(kLocalValue - kMinValue);
					}
					a_OutputBuffer[kShortRowByteBufferIndex++] = (byte)(kShortLocalValue & 0xFF); // low
					if (kNumBytesPerRastelElement == 2)
					{
						a_OutputBuffer[kByteIndex++] = (byte)(kShortLocalValue >> 8); // high
					}
				}
			}
		}

		internal static void RestoreOriginalMatrix(ref byte[] a_InputeBuffer, int a_InputBufferSize, 
			ref float[,] a_FloatRaster)
		{
			byte kNumBytesPerRastelElement = a_InputeBuffer[0];
			int kYNumRasterElements = BitConverter.ToUInt16(a_InputeBuffer, 1);
			int kXNumRasterElements = BitConverter.ToUInt16(a_InputeBuffer, 3);

			int kNumFloatRasterElements = kYNumRasterElements * kXNumRasterElements;

			Int16 kShortNoDataValue = BitConverter.ToInt16(a_InputeBuffer, 5);
			byte kLowValue,kHighValue;
			Int16 kShortLocalValue;

			if (a_FloatRaster == null)
			{
				// A supplied matrix is used as is and must be at least as large as the header's
				// dimensions.
				a_FloatRaster = new float[kYNumRasterElements, kXNumRasterElements]; // y,x
			}

			int kShortRowByteBufferIndex = 7;
			int kByteIndex = kNumFloatRasterElements + 7;

			// A zero sample width fills every cell with the base value, or with NaN when the base
			// is short.MaxValue.
			if (kNumBytesPerRastelElement == 0)
			{
				for (int i = 0; i < kYNumRasterElements; i++)
				{
					for (int j = 0; j < kXNumRasterElements; j++)
					{
						if (kShortNoDataValue == short.MaxValue)
						{
							a_FloatRaster[i, j] = float.NaN;
						}
						else
						{
							a_FloatRaster[i, j] = kShortNoDataValue;
						}
					}
				}
				return;
			}

			for (int i = 0; i < kYNumRasterElements; i++)
			{
				for (int j = 0; j < kXNumRasterElements; j++)
				{
					kLowValue = a_InputeBuffer[kShortRowByteBufferIndex++];
					if (kNumBytesPerRastelElement == 1)
					{
						kShortLocalValue = kLowValue;
					}
					else
					{
						kHighValue = a_InputeBuffer[kByteIndex++];
						kShortLocalValue = (Int16)((kHighValue << 8) | kLowValue);
					}

					// Adds the base back; a result of short.MaxValue marks a NaN sample from the
					// encoder.
					kShortLocalValue += kShortNoDataValue;

					if (kShortLocalValue == short.MaxValue)
					{
						a_FloatRaster[i, j] = float.NaN;
						continue;
					}
					a_FloatRaster[i, j] = kShortLocalValue;
				}
			}
		}


		internal static void PrepareForCompression(short[] a_InputArray, int a_InputArrayNumElements, UInt16 a_yNumMatrixElements, UInt16 a_xNumMatrixElements,
			ref byte[] a_OutputBuffer, out int a_OutputBufferSize)
		{

			short kLocalValue;
			// Starts from the first element, so the array must hold at least one element.
			short kMinValue = a_InputArray[0], kMaxValue = a_InputArray[0];
			int kShortRowByteBufferIndex = 0;
			int kByteIndex;
			byte kNumBytesPerSample;

			if (a_yNumMatrixElements == 30)
			{
				Nop.Line();
			}

			for (int i = 0; i < a_InputArrayNumElements; i++)
			{
				kLocalValue = a_InputArray[i];
				if (kLocalValue < kMinValue)
				{
					kMinValue = kLocalValue;
				}
				if (kLocalValue > kMaxValue)
				{
					kMaxValue = kLocalValue;
				}
			}
			if ((kMaxValue - kMinValue) <= byte.MaxValue)
			{
				kNumBytesPerSample = 1;
				a_OutputBufferSize = a_InputArrayNumElements;
			}
			else
			{
				kNumBytesPerSample = 2;
				a_OutputBufferSize = a_InputArrayNumElements * 2;
			}
			a_OutputBufferSize += 7;

			if (a_OutputBuffer == null || (a_OutputBuffer.Length < a_OutputBufferSize))
			{
				a_OutputBuffer = new byte[a_OutputBufferSize];
			}
			
			a_OutputBuffer[0] = (byte)kNumBytesPerSample; // Nmum bytes per value 1 or 2. Flag that indicates wether we can use ushort or must keep it as ordinary int16 datatype by using tow bytes per sample
			a_OutputBuffer[1] = (byte)a_yNumMatrixElements;
			a_OutputBuffer[2] = (byte)(a_yNumMatrixElements >> 8);
			a_OutputBuffer[3] = (byte)a_xNumMatrixElements;
			a_OutputBuffer[4] = (byte)(a_xNumMatrixElements >> 8);
			// Unlike the float overload, the base is the exact minimum and no value is reserved
			// for missing data.
			a_OutputBuffer[5] = (byte)(kMinValue & 0xFF);
			a_OutputBuffer[6] = (byte)(kMinValue >> 8);

			if (kNumBytesPerSample == 0) return;

			kShortRowByteBufferIndex = 7;
			kByteIndex = a_InputArrayNumElements + 7;
			for (int i = 0; i < a_InputArrayNumElements; i++)
			{
				kLocalValue = a_InputArray[i];
				Int16 kShortLocalValue = (Int16)(kLocalValue - kMinValue);
				a_OutputBuffer[kShortRowByteBufferIndex++] = (byte)(kShortLocalValue & 0xFF); // low
				if (kNumBytesPerSample == 2)
				{
					a_OutputBuffer[kByteIndex++] = (byte)(kShortLocalValue >> 8); // high
				}
			}
		}

		internal static void RestoreOriginalMatrix(ref byte[] a_InputeBuffer, int a_InputBufferSize, int a_OriginalBufferSize, ref short[] a_ShortBuffer, ref int a_ShortBufferSize, 
			ref int a_yNumMatrixElements, ref int a_xNumMatrixElements)
		{
			byte kNumBytesPerSample = a_InputeBuffer[0];
			a_yNumMatrixElements = BitConverter.ToUInt16(a_InputeBuffer, 1);
			a_xNumMatrixElements = BitConverter.ToUInt16(a_InputeBuffer, 3);

			// Takes the element count from the original byte size, two bytes per short, rather
			// than from the header dimensions.
			int kNumShortRasterElements = a_OriginalBufferSize / 2;

			Int16 kMinVal = BitConverter.ToInt16(a_InputeBuffer, 5);
			byte kLowValue,kHighValue;
			Int16 kValue;

			int kShortRowByteBufferIndex = 7;
			int kByteIndex = kShortRowByteBufferIndex + kNumShortRasterElements;

			// Reuses a long enough buffer, so entries past the element count are left unchanged.
			if (a_ShortBuffer == null || (a_ShortBuffer.Length < kNumShortRasterElements))
			{
				a_ShortBuffer = new short[kNumShortRasterElements];
			}

			if (kNumBytesPerSample == 0)
			{
				for (int k = 0; k < kNumShortRasterElements; k++)
				{
					a_ShortBuffer[k] = (short)kMinVal;
				}
				return;
			}

			for (int i = 0; i < kNumShortRasterElements; i++)
			{
				kLowValue = a_InputeBuffer[kShortRowByteBufferIndex++];
				if (kNumBytesPerSample == 1)
				{
					kValue = kLowValue;
				}
				else
				{
					if (kByteIndex >= a_InputBufferSize)
					{
						Nop.Line();
					}
					kHighValue = a_InputeBuffer[kByteIndex++];
					// Combines high and low bytes, then adds the base. Example: bytes 0x01 and
					// 0x2C give 300, and a base of -50 restores 250.
					kValue = (Int16)((kHighValue << 8) + kLowValue);
				}
				kValue += kMinVal;
				a_ShortBuffer[i] = kValue;
			}
			
		}
	}
}
