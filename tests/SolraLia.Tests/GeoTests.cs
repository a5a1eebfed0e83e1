/*
 * Checks GeoMatrixF storage and lookup over a LatLonCoordinateSystem, latitude text, the
 * population database, and TiledArea's scale choice. The population tests write a data file by
 * hand with WriteRecord and WriteBlock and register each block's byte offset in a
 * PopulationBlocksIndex. That index is saved next to the data file with the .ind extension before
 * PopulationDatabase opens it. Each population test works in its own GUID-named temp folder, which
 * finally removes.
 */
using System;
using System.IO;
using LibCore.Geo;
using LibPointCollections.CoordinateSystems;
using LibPointCollections.Geo;
using LibPopulationEngine;
using Xunit;

namespace SolraLia.Tests
{
    // LibPointCollections (GeoMatrixF on a LatLonCoordinateSystem), LibPopulationEngine population data.
    public class GeoTests
    {
        [Fact]
        public void GeoMatrixFilledOverALatLonAreaIsReadBackByCoordinate()
        {
            // 40..41 N, 88..87 W: 11 rows 0.1 deg apart, 21 columns 0.05 deg apart.
            LatLonCoordinateSystem cs = new LatLonCoordinateSystem(new LatLon(41.0, -88.0), new LatLon(40.0, -87.0), 11, 21, false);
            // The constructor takes the row count, 11, before the column count, 21. The steps are
            // 1 degree / 10 = 0.1 latitude and 1 degree / 20 = 0.05 longitude.
            Assert.Equal(21, cs.NumXPoints);
            Assert.Equal(11, cs.NumYPoints);

            GeoMatrixF matrix = new GeoMatrixF(cs);
            Assert.Equal(11, matrix.NumLatPoints);
            Assert.Equal(21, matrix.NumLonPoints);
            // FillNaN first, so any cell the loop misses, or a lookup outside the grid, reads NaN.
            matrix.FillNaN();
            // Each value encodes its position as y * 100 + x, so row 3, column 7 holds 307.
            for (int y = 0; y < 11; y++)
                for (int x = 0; x < 21; x++)
                    matrix.SetValue(x, y, y * 100 + x);

            // A coordinate reads the grid point at or to the NW of it.
            for (int y = 0; y < 11; y++)
            {
                for (int x = 0; x < 21; x++)
                {
                    // A quarter step south and east of a grid point stays inside that point's
                    // cell, so the lookup must return that point's value.
                    double lat = cs.GetYCoordinate(y) - cs.YStep / 4;
                    double lon = cs.GetXCoordinate(x) + cs.XStep / 4;
                    Assert.Equal(y * 100 + x, matrix.GetValue(new LatLon(lat, lon)));
                    // The two-number overload takes longitude first, then latitude.
                    Assert.Equal(y * 100 + x, matrix.GetValue(lon, lat));
                }
            }
            // 41.5 N lies north of the 41 N top edge, so the lookup is outside the grid and reads
            // NaN.
            Assert.True(float.IsNaN(matrix.GetValue(new LatLon(41.5, -87.5))));

            // Halfway between columns 0 and 1 of row 0, interpolated.
            Assert.Equal(0.5f, matrix.GetValue(new LatLon(41.0, -87.975), true), 3);

            matrix.CalculateMinMaxAverage();
            // Min is 0 at row 0, column 0, and Max is 10 * 100 + 20 = 1020 at the last row and
            // column.
            Assert.Equal(0f, matrix.Min);
            Assert.Equal(1020f, matrix.Max);

            // Copied onto a grid over part of the area: its corners land on rows 2 and 6, columns 2 and 10.
            GeoMatrixF part = new GeoMatrixF(new LatLonCoordinateSystem(new LatLon(40.8, -87.9), new LatLon(40.4, -87.5), 5, 9, false));
            part.FillNaN();
            matrix.CopyTo(part);
            // The part's corner is 40.8 N, 87.9 W. That is (41 - 40.8) / 0.1 = row 2 and (88 -
            // 87.9) / 0.05 = column 2 of the source, which holds 202.
            Assert.Equal(202f, part.GetValue(0, 0));
            // The part's steps are 0.4 / 4 = 0.1 and 0.4 / 8 = 0.05, the same as the source's. So
            // its column 8, row 4 is source column 10, row 6, which holds 610.
            Assert.Equal(610f, part.GetValue(8, 4));

            // Population-style accumulation: points outside the extent are left out.
            GeoMatrixF counts = new GeoMatrixF(cs);
            // Fill(0) makes the adds below sum from zero rather than from NaN.
            counts.Fill(0);
            counts.AddValue(40.55, -87.52, 3);
            counts.AddValue(40.55, -87.52, 4);
            // 42 N lies outside 40..41 N, so this 100 is dropped and the cell keeps 3 + 4 = 7. Max
            // is 7 without a CalculateMinMaxAverage call on counts.
            counts.AddValue(42.0, -87.52, 100);
            Assert.Equal(7f, counts.GetValue(new LatLon(40.55, -87.52)));
            Assert.Equal(7f, counts.Max);
        }

        /// <summary>
        /// 0.99999 degree is 59.9994 minutes, and 0.9994 minute is 59.964 seconds. At one decimal
        /// that rounds to 60.0, which carries into the minute and then the degree.
        /// </summary>
        [Fact]
        public void LatitudeJustUnderAWholeDegreeShowsTheNextDegree()
        {
            // The path profile's Latitude box shows 39.99999 N in the default format.
            Assert.Equal("40-00-00.0 N", new LatLon(39.99999, -74.8).ToStringLat());
        }

        /// <summary>
        /// Builds a two-block database, one block GZip-compressed and one stored plain, then reads
        /// records, totals and a filled matrix from it.
        /// </summary>
        [Fact]
        public void PopulationRecordsWrittenInTheDatabaseFormatAreReadAndCounted()
        {
            string folder = Path.Combine(Path.GetTempPath(), "GeoTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string dataFile = Path.Combine(folder, "Population.dat");

                // Block 10 N 20 E: 20 records at 10.20 .. 10.39 N, 20.5 E; White 3, Asian 2, Total 5 each.
                byte[] block1 = new byte[20 * 18];
                for (int i = 0; i < 20; i++)
                    WriteRecord(block1, i, (uint)(2000 + i * 100), 5000, 3, 2, 5);
                // Compress takes the compression type by ref and can change it, so the assertion
                // confirms GZip was kept.
                CompressionType compression = CompressionType.GZip;
                byte[] stored1;
                PopulationCompression.Compress(block1, ref compression, out stored1);
                Assert.Equal(CompressionType.GZip, compression);

                // Block 11 N 20 E: one record at 11.5 N, outside the matrix below.
                byte[] block2 = new byte[18];
                WriteRecord(block2, 0, 5000, 5000, 7, 0, 7);

                // Each block: 4-byte length, 1-byte compression, payload (PopulationDatabase.AppendBlock).
                uint position2;
                using (FileStream stream = new FileStream(dataFile, FileMode.Create))
                {
                    WriteBlock(stream, stored1, CompressionType.GZip);
                    // The second block's start offset is taken before it is written, so the index
                    // can point at it.
                    position2 = (uint)stream.Position;
                    WriteBlock(stream, block2, CompressionType.None);
                }
                PopulationBlocksIndex index = new PopulationBlocksIndex(Path.ChangeExtension(dataFile, "ind"), false);
                index.RegisterBlock(new PopulationBlockID(10, 20), 0);
                index.RegisterBlock(new PopulationBlockID(11, 20), position2);
                Assert.True(index.Save());

                PopulationDatabase database = new PopulationDatabase(dataFile, true);
                Assert.True(database.Open());
                PopulationBlock block = database.LoadBlock(new PopulationBlockID(10, 20));
                Assert.Equal(20, block.NumRecords);
                PopulationRecord record = block.GetPopulationRecord(3);
                // The record's Lat and Lon are offsets within the block, 0.23 and 0.5, not 10.23 N
                // and 20.5 E.
                Assert.Equal(0.23, record.Lat, 9);
                Assert.Equal(0.5, record.Lon, 9);
                Assert.Equal(5, record.GetPopulation(PopulationRaceEnum.Total));
                // The flags combine White 3 and Asian 2, giving 5.
                Assert.Equal(5, record.GetPopulation(PopulationRaceEnum.White | PopulationRaceEnum.Asian));
                // 20 records of 5 in the first block plus 7 in the second give 107.
                Assert.Equal(20 * 5 + 7, database.TotalPopulation());

                // The population counter: White per grid point of 0.1 deg over 10..11 N, 20..21 E.
                GeoMatrixF matrix = new GeoMatrixF(new LatLonCoordinateSystem(new LatLon(11.0, 20.0), new LatLon(10.0, 21.0), 11, 11, false));
                Assert.True(database.FillPopulatinMatrix(matrix, PopulationRaceEnum.White));
                float sum = 0;
                foreach (float value in matrix.Matrix)
                    sum += value;
                // Only White is counted: 20 records of 3 give 60. The second block's record at
                // 11.5 N falls outside this 10..11 N matrix.
                Assert.Equal(60f, sum);
                Assert.True(matrix.GetValue(new LatLon(10.25, 20.5)) > 0);
            }
            finally
            {
                // An IOException during cleanup is ignored so that it cannot fail a passing test.
                try { Directory.Delete(folder, true); } catch (IOException) { }
            }
        }

        /// <summary>
        /// Checks that records in the block at 0 N 0 E keep their fractional position in both the
        /// area iterator and the matrix fill.
        /// </summary>
        [Fact]
        public void PopulationRecordsOfTheBlockAtZeroDegreesKeepTheirFractions()
        {
            string folder = Path.Combine(Path.GetTempPath(), "GeoTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // Block 0 N 0 E: one record at 0.5 N, 0.25 E, 7 people.
                string dataFile = Path.Combine(folder, "Population.dat");
                byte[] block = new byte[18];
                // Fractions 5000 and 2500 place the record at 0.5 N, 0.25 E.
                WriteRecord(block, 0, 5000, 2500, 7, 0, 7);
                using (FileStream stream = new FileStream(dataFile, FileMode.Create))
                    WriteBlock(stream, block, CompressionType.None);
                PopulationBlocksIndex index = new PopulationBlocksIndex(Path.ChangeExtension(dataFile, "ind"), false);
                index.RegisterBlock(new PopulationBlockID(0, 0), 0);
                Assert.True(index.Save());
                PopulationDatabase database = new PopulationDatabase(dataFile, true);
                Assert.True(database.Open());

                // The area iterator and the population counter place it alike.
                PopulationRecordEx record = Assert.Single(new PopulationAreaIterator(new LatLonBoundingBox(new LatLon(0.9, 0.1), new LatLon(0.1, 0.9)), database));
                Assert.Equal(0.5, record.Lat, 9);
                Assert.Equal(0.25, record.Lon, 9);
                GeoMatrixF matrix = new GeoMatrixF(new LatLonCoordinateSystem(new LatLon(1.0, 0.0), new LatLon(0.0, 1.0), 11, 11, false));
                Assert.True(database.FillPopulatinMatrix(matrix, PopulationRaceEnum.Total));
                // The matrix spans 0..1 degree in 11 points, a 0.1 step, so 0.5 N and 0.25 E fall
                // on one cell that holds all 7 people.
                Assert.Equal(7f, matrix.GetValue(new LatLon(0.5, 0.25)));
            }
            finally
            {
                try { Directory.Delete(folder, true); } catch (IOException) { }
            }
        }

        [Fact]
        public void TiledAreaOfTwoOrFourMetrePixelsTakesAScaleOfTheMeterRange()
        {
            // 0.01 x 0.01 degree at 40 N (about 0.85 x 1.1 km): near 2.8 m a pixel at 300 points, 5.7 m at 150.
            foreach (int points in new[] { 300, 150 })
            {
                LibTerraMap.TiledArea area = new LibTerraMap.TiledArea(new LatLonCoordinateSystem(new LatLon(40.01, -75.0), new LatLon(40.0, -74.99), points, points, false));
                // Pixels near 2.8 m and 5.7 m are both accepted, and both map to Scale1m at 1 m a
                // pixel.
                Assert.True(area.IsAvaialbleResolution);
                Assert.Equal(LibTerraMap.com.terraserver_usa.Scale.Scale1m, area.MapPointScaleFactor);
                Assert.Equal(1.0, area.ResolutionMeterPerPixel.Value, 6);
            }
        }

        /// <summary>
        /// Fills one 18-byte record at a_Index * 18 and leaves the other bytes zero. Bytes 0-3 hold
        /// a uint with the latitude fraction in the high 16 bits and the longitude fraction in the
        /// low 16. The ushort counts go at offsets 4, 10 and 16. For example, 2300 and 5000 give
        /// (2300 &lt;&lt; 16) | 5000. A longitude fraction above 65535 would spill into the
        /// latitude bits.
        /// </summary>
        private static void WriteRecord(byte[] a_Block, int a_Index, uint a_LatFraction, uint a_LonFraction, ushort a_White, ushort a_Asian, ushort a_Total)
        {
            int offset = a_Index * 18;
            BitConverter.GetBytes((a_LatFraction << 16) | a_LonFraction).CopyTo(a_Block, offset);
            BitConverter.GetBytes(a_White).CopyTo(a_Block, offset + 4);
            BitConverter.GetBytes(a_Asian).CopyTo(a_Block, offset + 10);
            BitConverter.GetBytes(a_Total).CopyTo(a_Block, offset + 16);
        }

        /// <summary>
        /// Writes one block as a 4-byte payload length, a 1-byte compression type and then the
        /// payload. The length is the stored payload's length, after compression when GZip is used.
        /// </summary>
        private static void WriteBlock(Stream a_Stream, byte[] a_Payload, CompressionType a_Compression)
        {
            a_Stream.Write(BitConverter.GetBytes(a_Payload.Length), 0, 4);
            a_Stream.WriteByte((byte)a_Compression);
            a_Stream.Write(a_Payload, 0, a_Payload.Length);
        }
    }
}
