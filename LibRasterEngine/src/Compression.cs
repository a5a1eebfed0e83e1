/*
 * Packs a float raster into a smaller coarse raster plus a compressed residual stream written to a
 * BinaryWriter, and rebuilds the full raster from the coarse one and that stream. The
 * constructor's flags choose the scheme. With a_NonWavelet and byte or short data, every cell
 * whose two indices are both even stays in the coarse raster, and all other cells are stored as
 * integers. Otherwise a one-level wavelet split produces a coarse plane and three detail planes,
 * each compressed with bzip2. Compress replaces its ref raster with the coarse one, and Decompress
 * takes a coarse raster and the compressed bytes and reverses the chosen path, so both sides must
 * walk the cells in the same order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LibCore;

namespace LibRasterEngine
{
	public class Compression : BaseRasterCompression
	{
		/// <summary>
		/// Decompress rejects any wavelet payload shorter than this before it reads the three
		/// lengths.
		/// </summary>
		protected const int m_CompressedRasterHeaderSize = 12; //3 4 bytes unsigned ints --> Sizeof(Second) + Sizeof(Third) + Sizeof(Fourth)  
		System.Type m_DataType;
		bool m_NonWavelet;
		byte m_CompressionType;
		/// <summary>
		/// Output buffer for ZLib in the short path; it is kept between calls and replaced only
		/// when a larger one is needed.
		/// </summary>
		byte[] m_ZCompressionBuffer;

		public Compression(System.Type a_DataType, bool a_NonWavelet, byte a_CompressionType)
		{
			m_DataType = a_DataType;
			m_NonWavelet = a_NonWavelet;
			m_CompressionType = a_CompressionType;
		}

		/// <summary>
		/// Copies the plane's raw float bytes in the platform's byte order and bzip2-compresses
		/// them; a negative result from Bzip2.Compress is logged and then thrown.
		/// </summary>
		protected byte[] CompressWave(float[,] a_Wavelet)
		{
			byte[] tempWavelet = new byte[Buffer.ByteLength(a_Wavelet)];
			byte[] destination = null;

			Buffer.BlockCopy(a_Wavelet, 0, tempWavelet, 0, Buffer.ByteLength(a_Wavelet));

			int result = Bzip2.Compress(tempWavelet, ref destination);

			if ( result < 0 )
			{
				Exception ex = new Exception("Bzip compress failed with result = " + result);
				Log.Error("Throwing Exception in CompressWave().", ex);
				throw ex;
			}

			return destination;
		}
		
		public override bool Compress(ref float[,] a_Raster, System.IO.BinaryWriter a_DataWriter)
		{
			#region Byte Non-Wavelet Compression

			// The non-wavelet scheme covers only byte and short data; any other type falls through
			// to the wavelet code below.
			if (m_NonWavelet)
			{
				if (m_DataType == typeof(byte))
				{
					// Divide up the raster
					int columns = a_Raster.GetLength(0);
					int rows = a_Raster.GetLength(1);
					int rasterLength = a_Raster.Length;

					// The coarse size rounds up so that an odd edge keeps its last even index: 5
					// columns give 3, and 4 rows give 2.
					int columns2 = columns/2+(columns%2);
					int rows2 = rows/2+(rows%2);
					int newRasterLength = columns2*rows2;

					float[,] newRaster = new float[columns2, rows2];
					// Holds the residual bytes plus an 8-byte header of column and row counts; a
					// 5x4 raster needs 20 - 6 + 8 = 22 bytes.
					byte[] dataArray = new byte[rasterLength - newRasterLength + 8];
					byte[] colSizeBytes = BitConverter.GetBytes(columns);
					byte[] rowSizeBytes = BitConverter.GetBytes(rows);

					// Add header information to the array
					colSizeBytes.CopyTo(dataArray, 0);
					rowSizeBytes.CopyTo(dataArray, 4);

					int dataArraySetCount = 8;
					// Cells are visited column by column, so the even/even cells arrive in the
					// coarse raster's own order. newRasterRow wraps at rows2 to move on to the
					// next coarse column, which makes newRaster[c, r] equal a_Raster[2c, 2r].
					int newRasterColumn = 0, newRasterRow = 0;
					for (int column = 0; column < columns; column++) 
					{
						for (int row = 0; row < rows; row++) 
						{
							// Skip all points that are not needed 
							// (because of decompress multiplication)
							float value = a_Raster[column, row];
							if ((column % 2 == 0) && (row % 2 == 0))
							{
								if (newRasterRow == rows2) 
								{
									newRasterRow = 0;
									newRasterColumn++;
								}
								newRaster[newRasterColumn, newRasterRow] = value;
								newRasterRow++;
							} 
							else
							{
								// Double.NaN can not be cast to a byte
								// so we declare any Nan values to have
								// a value of 255.
								byte dataValue;
								if (float.IsNaN(value))
								{
									dataValue = 255;
								}
								else 
								{
									// In-range values lose their fraction, and Decompress maps
									// every stored 255 to NaN.
									dataValue = (byte)value;
								}
								// Add the point to the dataArray
								dataArray[dataArraySetCount] = dataValue;
								dataArraySetCount++;
							}
						}

					}
					// The caller's raster is replaced by the coarse one, which Decompress later
					// uses to fill the even/even cells.
					a_Raster = newRaster;
					byte[] destination = null;

					int result = Bzip2.Compress(dataArray, ref destination);

					// Output is an Int32 byte count followed by the bzip2 stream; no uncompressed
					// size is written here, because the 8-byte header inside carries the
					// dimensions.
					a_DataWriter.Write(destination.Length);
					a_DataWriter.Write(destination);
					return true;
				}
				else if (m_DataType == typeof(short))
				{
					// Divide up the raster
					int columns = a_Raster.GetLength(0);
					int rows = a_Raster.GetLength(1);
					int rasterLength = a_Raster.Length;

					int columns2 = columns/2+(columns%2);
					int rows2 = rows/2+(rows%2);
					int newRasterLength = columns2*rows2;

					float[,] newRaster = new float[columns2, rows2];
					// There is no header in this array; the dimensions go to
					// RasterHelper.PrepareForCompression instead.
					short[] dataArray = new short[rasterLength - newRasterLength];

					int dataArraySetCount = 0;
					int newRasterColumn = 0, newRasterRow = 0;
					for (int column = 0; column < columns; column++) 
					{
						for (int row = 0; row < rows; row++) 
						{
							// Skip all points that are not needed 
							// (because of decompress multiplication)
							float value = a_Raster[column, row];
							if ((column % 2 == 0) && (row % 2 == 0))
							{
								if (newRasterRow == rows2) 
								{
									newRasterRow = 0;
									newRasterColumn++;
								}
								newRaster[newRasterColumn, newRasterRow] = value;
								newRasterRow++;
							} 
							else
							{
								// Double.NaN can not be cast to a short
								// so we declare any Nan values to have
								// a value of 32767.
								short dataValue;
								if (float.IsNaN(value))
								{
									dataValue = 32767;
								}
								else 
								{
									dataValue = (short)value;
								}
								// Add the point to the dataArray
								dataArray[dataArraySetCount] = dataValue;
								dataArraySetCount++;
							}
						}

					}
					a_Raster = newRaster;
					byte[] destination = null;

					int compressedhuffmanbufferlength;
					byte[] hufbuffer = null;
					// The dimensions are cast to ushort, so values above 65535 wrap.
					RasterHelper.PrepareForCompression(dataArray, dataArray.Length,(ushort)columns, (ushort)rows, ref hufbuffer, out compressedhuffmanbufferlength);

					// Type 2 selects ZLib and any other value uses bzip2. Both branches write the
					// compressed length, then dataArray.Length*2 (the residual size in bytes, two
					// per short), then the compressed bytes.
					if (m_CompressionType == (byte)2)
					{
						// The destination capacity is twice the input size. ZLib.compress receives
						// it by ref, and the count it leaves there is the length that gets
						// written.
						int destinationlength = hufbuffer.Length*2;
						if (m_ZCompressionBuffer == null || m_ZCompressionBuffer.Length < destinationlength)
						{
							m_ZCompressionBuffer = new byte[destinationlength];
						}
						ZLib.compress(m_ZCompressionBuffer, 
							ref destinationlength, 
							hufbuffer, 
							hufbuffer.Length);

						a_DataWriter.Write(destinationlength);
						a_DataWriter.Write(dataArray.Length*2);
						a_DataWriter.Write(m_ZCompressionBuffer,0, destinationlength);
						return true;
					}
					else
					{
						if (hufbuffer.Length != compressedhuffmanbufferlength)
						{
							Nop.Line();
						}
						int result = Bzip2.Compress(hufbuffer, ref destination);

						a_DataWriter.Write(destination.Length);
						a_DataWriter.Write(dataArray.Length*2);
						a_DataWriter.Write(destination);
						return true;
					}
				}
			}
			#endregion
			#region Wavelet Compression
			// Each dimension must be even. With an odd size, the last even index maps to i/2 ==
			// rasterX/2, one past the end of the half-size planes, and the write throws.
			int rasterX = a_Raster.GetLength(0);
			int rasterY = a_Raster.GetLength(1);

			// Each plane must go back into the same parity slot in Decompress, so this mapping and
			// the one in the reconstruction loop must match.
			float[,] aPrime = new float[rasterX/2, rasterY/2];
			float[,] hPrime = new float[rasterX/2, rasterY/2];
			float[,] vPrime = new float[rasterX/2, rasterY/2];
			float[,] dPrime = new float[rasterX/2, rasterY/2];

			int i, j;
			for (i = 0; i < rasterX; i++)
			{
				for (j = 0; j < rasterY; j++)
				{
					if (((i%2) == 0) && ((j%2) == 0))
					{
						//Even Row, Even Column
						aPrime[i/2, j/2] = a_Raster[i, j];
					}
					else if (((i%2) != 0) && ((j%2) == 0))
					{
						// Odd Row, Even Column
						hPrime[i/2, j/2] = a_Raster[i, j];
					}
					else if (((i%2) == 0) && ((j%2) != 0))
					{
						//Even Row, Odd Column
						dPrime[i/2, j/2] = a_Raster[i, j];
					} 
					else if (((i%2) != 0) && ((j%2) != 0))
					{
						//Odd Row, Odd Column
						vPrime[i/2, j/2] = a_Raster[i, j];
					}
				}
			}

			rasterX /= 2;
			rasterY /= 2;

			int waveRow, waveColumn;
			float avgHpixels;
			float avgVpixels;

			// Lifting runs over each coarse row. First each detail becomes its difference from the
			// mean of two neighbouring coarse samples along the second index (the last column uses
			// its own sample). Then the coarse row is updated from the v details. Example with a =
			// [10, 20] and v = [14, 22]: v becomes [-1, 2], then a[1] += (-1 + 2)/4 gives 20.25,
			// and a[0] += -1/2 gives 9.5.
			for (waveRow = 0; waveRow < rasterX; waveRow++)
			{
				for (waveColumn = 0; waveColumn < rasterY-1; waveColumn++)
				{
					avgHpixels = (aPrime[waveRow, waveColumn + 1] + aPrime[waveRow, waveColumn]) / 2;
					hPrime[waveRow, waveColumn] -= avgHpixels;
					vPrime[waveRow, waveColumn] -= avgHpixels;
					dPrime[waveRow, waveColumn] -= avgHpixels;
				}
				avgVpixels = aPrime[waveRow, rasterY - 1];
				hPrime[waveRow, rasterY - 1] -= avgVpixels;
				vPrime[waveRow, rasterY - 1] -= avgVpixels;
				dPrime[waveRow, rasterY - 1] -= avgVpixels;
				
				// This update reads only the already predicted v values, so Decompress can
				// subtract the same amounts before it recomputes the means from the restored
				// coarse row.
				for (waveColumn = 1; waveColumn < rasterY; waveColumn++) 
				{
					aPrime[waveRow, waveColumn] += (vPrime[waveRow, waveColumn - 1] + vPrime[waveRow, waveColumn])/4;
				}
				aPrime[waveRow,0] += (vPrime[waveRow, 0])/2;
			}

			// The updated coarse plane goes back to the caller; only the three detail planes are
			// stored in the stream.
			a_Raster = aPrime;

			byte[] hPrimeData = CompressWave(hPrime);
			byte[] vPrimeData = CompressWave(vPrime);
			byte[] dPrimeData = CompressWave(dPrime);

			// Layout is a 12-byte header followed by the h, v and d streams back to back; the
			// lengths are filled into the reserved first 12 bytes after the copies.
			byte[] data = new byte[hPrimeData.Length + vPrimeData.Length + dPrimeData.Length + m_CompressedRasterHeaderSize];
			hPrimeData.CopyTo(data, m_CompressedRasterHeaderSize);
			vPrimeData.CopyTo(data, m_CompressedRasterHeaderSize + hPrimeData.Length);
			dPrimeData.CopyTo(data, m_CompressedRasterHeaderSize + hPrimeData.Length + vPrimeData.Length);
			BitConverter.GetBytes((UInt32)hPrimeData.Length).CopyTo(data, 0);
			BitConverter.GetBytes((UInt32)vPrimeData.Length).CopyTo(data, 4);
			BitConverter.GetBytes((UInt32)dPrimeData.Length).CopyTo(data, 8);

			// Written as an Int32 total length followed by the payload.
			a_DataWriter.Write(data.Length);
			a_DataWriter.Write(data);
			#endregion

			return true;
		}

		/// <summary>
		/// Asks for exactly the byte size of a_Wave, which matches when the plane has the
		/// dimensions of the one that was compressed; the bytes are then copied straight into the
		/// float array.
		/// </summary>
		protected void DecompressWave(float[,] a_Wave, byte[] a_CompressedWavelet)
		{
			int unSize = Buffer.ByteLength(a_Wave);

			byte[] destination = null;

			int result = Bzip2.Decompress(a_CompressedWavelet, ref destination, (uint)unSize);

			if ( result < 0 )
			{
				Exception ex = new Exception("Bzip decompress failed with result = " + result);
				Log.Error("Throwing Exception in DecompressWave().", ex);
				throw ex;
			}

			Buffer.BlockCopy(destination, 0, a_Wave, 0, unSize);
		}

		/// <summary>
		/// Accepts any size up to twice the coarse raster in each direction; a 3x2 coarse raster
		/// allows up to 6x4. Negative values read from a damaged header are rejected.
		/// </summary>
		private static void CheckRasterSize(int a_Columns, int a_Rows, float[,] a_Raster)
		{
			if (a_Columns < 0 || a_Rows < 0 ||
				a_Columns > a_Raster.GetLength(0) * 2 ||
				a_Rows > a_Raster.GetLength(1) * 2)
			{
				Exception ex = new Exception("Raster size " + a_Columns + "x" + a_Rows + " does not match the compressed raster.");
				Log.Error("Throwing Exception in Decompress().", ex);
				throw ex;
			}
		}

		public override float[,] Decompress(float[,] a_Raster, byte[] a_CompressedRaster, int a_DecompressedBufferSize)
		{
			#region Byte Non-Wavelet Decompression
			if (m_NonWavelet)
			{
				if (m_DataType == typeof(byte))
				{
					byte[] dataArray = null;
					// The first guess at the output size is ten bytes per coarse cell.
					int dataSize = a_Raster.Length*10;

					dataSize = Bzip2.DecompressBZ2(a_CompressedRaster, ref dataArray, (uint)dataSize);

					int colSize = BitConverter.ToInt32(dataArray, 0);
					int rowSize = BitConverter.ToInt32(dataArray, 4);
					CheckRasterSize(colSize, rowSize, a_Raster);

					// If fewer bytes came back than the header plus one per cell, decompression is
					// repeated with a buffer sized from the header's own dimensions plus 1024
					// bytes, and the header is checked again.
					if (dataSize < colSize*rowSize + 8)
					{
						dataSize = colSize*rowSize + 8 + 1024;
						dataSize = Bzip2.DecompressBZ2(a_CompressedRaster, ref dataArray, (uint)dataSize);
						colSize = BitConverter.ToInt32(dataArray, 0);
						rowSize = BitConverter.ToInt32(dataArray, 4);
						CheckRasterSize(colSize, rowSize, a_Raster);
					}
					// Coarse cells are read in the same column-major order in which Compress
					// stored them, wrapping at the coarse raster's second dimension. Residual
					// bytes are consumed from offset 8 in the same visit order, so both loops must
					// stay in step with Compress.
					int columnsY = a_Raster.GetLength(1);
					int newRasterColumn = 0, newRasterRow = 0;
					int dataArraySetCount = 8;
					bool useCompressionData;
					
					float[,] newRaster = new float[colSize, rowSize];
					for (int newColumn = 0; newColumn < colSize; newColumn++) 
					{
						for (int newRow = 0; newRow < rowSize; newRow++) 
						{
							if (newColumn % 2 == 0) 
							{
								if (newRow % 2 == 0) 
								{
									useCompressionData = false;
								}
								else
								{
									useCompressionData = true;
								}
							} 
							else
							{
								useCompressionData = true;
							}
							
							if (useCompressionData)
							{
								byte dataValue = dataArray[dataArraySetCount];
								dataArraySetCount++;

								float value;

								if (dataValue == (byte)255)
								{
									value = float.NaN ;
								}
								else 
								{
									value = dataValue;
								}
								newRaster[newColumn, newRow] = value;
							} 
							else
							{
								if (newRasterRow >= columnsY) 
								{
									newRasterRow = 0;
									newRasterColumn++;
								}
								float value = a_Raster[newRasterColumn, newRasterRow];
								newRasterRow++;
                                newRaster[newColumn, newRow] = value;
							}
						}
					}
					TimerLog.Instance.Stop("RasterDecompress_Combine");
					return newRaster;
				}
				else if (m_DataType == typeof(short))
				{
					// The output buffer holds a_DecompressedBufferSize*2 bytes. The decoded length
					// replaces compressedhuffmanbufferlength and tells
					// RasterHelper.RestoreOriginalMatrix how much of it is valid.
					int destinationlength = a_DecompressedBufferSize*2;
					byte[] hufbuffer = new byte[destinationlength];
					int compressedhuffmanbufferlength = destinationlength;
					if (m_CompressionType == (byte)2)
					{
						ZLib.uncompress(hufbuffer, 
							ref compressedhuffmanbufferlength, 
							a_CompressedRaster, 
							a_CompressedRaster.Length);
						
					}
					else
					{
						compressedhuffmanbufferlength = Bzip2.DecompressBZ2(a_CompressedRaster, ref hufbuffer, (uint)destinationlength);
					}

					short[] dataArray = null;
					int width = 0;
					int height = 0;
					int compressedrasterlength = 0;

					// Supplies the residual shorts and the full dimensions; below, height is used
					// as the first index and width as the second.
					RasterHelper.RestoreOriginalMatrix(ref hufbuffer, compressedhuffmanbufferlength, a_DecompressedBufferSize, ref dataArray, ref compressedrasterlength, ref height, ref width);

					int columnsY = a_Raster.GetLength(1);
					int newRasterColumn = 0, newRasterRow = 0;
					int dataArraySetCount = 0;
					bool useCompressionData;

					float[,] newRaster = new float[height, width];
					for (int newColumn = 0; newColumn < height; newColumn++) 
					{
						for (int newRow = 0; newRow < width; newRow++) 
						{
							if (newColumn % 2 == 0) 
							{
								if (newRow % 2 == 0) 
								{
									useCompressionData = false;
								}
								else
								{
									useCompressionData = true;
								}
							} 
							else
							{
								useCompressionData = true;
							}
							
							if (useCompressionData)
							{
								short dataValue = dataArray[dataArraySetCount];
								dataArraySetCount++;

								float value;

								// 32767 is the NaN marker written by Compress.
								if (dataValue == (short)32767)
								{
									value = float.NaN ;
								}
								else 
								{
									value = dataValue;
								}
								newRaster[newColumn, newRow] = value;
							} 
							else
							{
								if (newRasterRow >= columnsY) 
								{
									newRasterRow = 0;
									newRasterColumn++;
								}
								float value = a_Raster[newRasterColumn, newRasterRow];
								newRasterRow++;
								newRaster[newColumn, newRow] = value;
							}
						}
					}
					return newRaster;
				}
			}
			#endregion

			#region Wavelet Decompression
			// a_Raster is the coarse plane and is changed in place while the update step is
			// undone; the output is twice its size in each direction.
			int aPrimeX = a_Raster.GetLength(0);
			int aPrimeY = a_Raster.GetLength(1);

			float[,] result = new float[aPrimeX * 2, aPrimeY * 2];
			float[,] hPrime = new float[aPrimeX, aPrimeY];
			float[,] vPrime = new float[aPrimeX, aPrimeY];
			float[,] dPrime = new float[aPrimeX, aPrimeY];

			byte[] tempData;
			UInt32 hCount;
			UInt32 vCount;
			UInt32 dCount;

			if (a_CompressedRaster.Length < m_CompressedRasterHeaderSize)
			{
				Exception ex = new Exception("Compressed raster is shorter than its header.");
				Log.Error("Throwing Exception in Decompress().", ex);
				throw ex;
			}

			hCount = BitConverter.ToUInt32(a_CompressedRaster, 0);
			vCount = BitConverter.ToUInt32(a_CompressedRaster, 4);
			dCount = BitConverter.ToUInt32(a_CompressedRaster, 8);

			// The sum is taken in long so that three large UInt32 lengths cannot wrap before being
			// compared with the payload size.
			if ((long)hCount + (long)vCount + (long)dCount > (long)(a_CompressedRaster.Length - m_CompressedRasterHeaderSize))
			{
				Exception ex = new Exception("Compressed raster wave lengths exceed the compressed raster size.");
				Log.Error("Throwing Exception in Decompress().", ex);
				throw ex;
			}

			// Streams are cut out at offsets 12, 12 + hCount and 12 + hCount + vCount, matching
			// the order in which Compress wrote them.
			tempData = new byte[hCount];
			Array.Copy(a_CompressedRaster, m_CompressedRasterHeaderSize, tempData, 0, hCount);
			
			DecompressWave(hPrime, tempData);

			tempData = new byte[vCount];
			Array.Copy(a_CompressedRaster, m_CompressedRasterHeaderSize + hCount, tempData, 0, vCount);
			
			DecompressWave(vPrime, tempData);

			tempData = new byte[dCount];
			Array.Copy(a_CompressedRaster, m_CompressedRasterHeaderSize + hCount + vCount, tempData, 0, dCount);
			
			DecompressWave(dPrime, tempData);

			// Undo the thing we did in the Compression
			int row, column;
			float newColumnAvg, newRowAvg;
			// Inverse lifting runs in reverse order. The update is subtracted first so the coarse
			// row holds its original samples, and then the neighbour means are added back to the
			// details. With the example from Compress, 20.25 - 0.25 gives 20, 9.5 + 0.5 gives 10,
			// and v returns to [14, 22].
			for (row = 0; row < aPrimeX; row++) 
			{
				for (column = 1; column < aPrimeY; column++) 
				{
					a_Raster[row, column] -= (vPrime[row, column - 1] + vPrime[row, column]) / 4;
				}
				a_Raster[row, 0] -= (vPrime[row, 0])/2;

				for (column = 0; column < aPrimeY - 1; column++) 
				{
					newColumnAvg = (a_Raster[row, column + 1] + a_Raster[row, column]) / 2;
					hPrime[row, column] += newColumnAvg;
					dPrime[row, column] += newColumnAvg;
					vPrime[row, column] += newColumnAvg;
				}
				newRowAvg = a_Raster[row, aPrimeY - 1];
				hPrime[row, aPrimeY - 1] += newRowAvg;
				vPrime[row, aPrimeY - 1] += newRowAvg;
				dPrime[row, aPrimeY - 1] += newRowAvg;
			}

			aPrimeX *= 2;
			aPrimeY *= 2;

			// Reconstruct the original Raster
			for (row = 0; row < aPrimeX; row++) 
			{
				for (column = 0; column < aPrimeY; column++) 
				{
					// Math.Round removes float error left by the averaging; halves round to even.
					if (((row % 2) == 0) && ((column % 2) == 0))  
					{
						//Even Row, Even Column
						result[row, column] = (float)Math.Round(a_Raster[row / 2, column / 2]);
					}
					else if (((row % 2) != 0) && ((column % 2) == 0))
					{
						// Odd Row, Even Column
						result[row, column] = (float)Math.Round(hPrime[row / 2, column / 2]);
					}
					else if (((row % 2) == 0) && ((column % 2) != 0))
					{
						//Even Row, Odd Column
						result[row, column] = (float)Math.Round(dPrime[row / 2, column / 2]);
					}
					else if (((row % 2) != 0) && ((column % 2) != 0))
					{
						//Odd Row, Odd Column
						result[row, column] = (float)Math.Round(vPrime[row / 2, column / 2]);
					}

				}
			}

			#endregion

			return result;
		}
	}
}
