using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Diagnostics;
using LibPointCollections.CoordinateSystems;
using LibPointCollections.Geo;
using LibCore.Helpers;

namespace LibPopulationEngine
{
  //Globably Unique Block ID = {BaseLat , BaseLon} 
  [Serializable]
  public struct PopulationBlockID
  {
    UInt32 m_PopulationBlockID;
    public UInt32 BlockID { get { return m_PopulationBlockID; } }
    /// <summary>
    /// Latitude is stored offset by +90 in the high 16 bits; example: block 10 is stored as 100.
    /// </summary>
    public int BlockLat { get { return ((int)m_PopulationBlockID >> 16) - 90; } }
    /// <summary>
    /// Longitude is stored offset by +180 in the low 16 bits; example: block -43 is stored as 137.
    /// </summary>
    public int BlockLon { get { return ((int)m_PopulationBlockID & 0xFFFF) - 180; } }

    public PopulationBlockID(double a_Lat, double a_Lon)
    {
      // Create empty Block ID
      m_PopulationBlockID = 0;

      // The int cast truncates toward zero, so -43.5 maps to block -43, matching how record
      // fractions are added away from zero.
      SetupID((int)a_Lat, (int)a_Lon);
    }

    public PopulationBlockID(string a_FileName)
    {
      // Create empty Block ID
      m_PopulationBlockID = 0;

      try
      {
        string shortFileName = System.IO.Path.GetFileNameWithoutExtension(a_FileName);
        // Assume that Population block files have the following format: "SSSS_lat_lon.bin" example: 1062_-43_171.bin
        // So it will be converted as 
        // BaseLat = -43 and BaseLon 171

        int latBeginPos = shortFileName.IndexOf('_');
        int lonBeginPos = shortFileName.IndexOf('_', latBeginPos + 1);

        // The prefix before the first '_' must be non-empty; a failed parse leaves the ID at 0,
        // which is block (-90, -180).
        if (latBeginPos > 0 && lonBeginPos > latBeginPos)
        {
          latBeginPos++; // Skip '_'
          string lat = shortFileName.Substring(latBeginPos, lonBeginPos - latBeginPos);
          lonBeginPos++; // Skip '_'
          string lon = shortFileName.Substring(lonBeginPos);

          SetupID(Convert.ToInt32(lat), Convert.ToInt32(lon));
          return;
        }
      }
      catch { }

      LibCore.Log.Error("Cannot convert Population Block file name to BlockID. The expected format is ssss_lat_lon.bin");
    }

    public void SetupID(int a_Lat, int a_Lon)
    {
      UInt32 lat = (UInt32)(a_Lat + 90);
      UInt32 lon = (UInt32)(a_Lon + 180);
      m_PopulationBlockID = (UInt32)(lat << 16) | lon;
    }

    /// <summary>
    /// The packed value is unique per block, so it is also used as the hash code.
    /// </summary>
    public override int GetHashCode()
    {
      return (int)m_PopulationBlockID;
    }
  }

  // We partition population database into blocks by 1 degree (or lon and lat)
  // That means that each file either contains all data for that block
  // The database is static so we know which posting correspond to each block
  public class PopulationDatabase
  {
    private string m_PopulationDatabaseFullFileName;
    private PopulationBlocksIndex m_PopulationBlocksIndex;
    private bool m_IsModified = false;

    System.IO.FileStream m_DataStream;
    Dictionary<PopulationBlockID, PopulationBlock> m_PreviouslyUsedBlocks;

    bool m_IsReadOnly = true;

    #region "Initialization and Maintainance"

    public PopulationDatabase(string a_PopulationDatabaseFullFileName, bool a_IsReadOnly)
    {
      m_PopulationDatabaseFullFileName = a_PopulationDatabaseFullFileName;
      m_IsReadOnly = a_IsReadOnly;

      // The cache is never evicted and can hold every block for the process's lifetime.
      m_PreviouslyUsedBlocks = new Dictionary<PopulationBlockID, PopulationBlock>(64800);
    }

    public bool Open()
    {
      if (!FileHelper.IsExisting(m_PopulationDatabaseFullFileName))
      {
        if (m_IsReadOnly)
        {
          LibCore.Log.Error("The population index file " + m_PopulationDatabaseFullFileName + " cannot be opened.");
          return false;
        }

        FileHelper.CreateFolderIfMissing(Path.GetDirectoryName(m_PopulationDatabaseFullFileName));
      }

      try
      {
        FileAccess access = m_IsReadOnly ? FileAccess.Read : FileAccess.ReadWrite;
        // OpenOrCreate creates an empty data file when the database is writable.
        m_DataStream = new FileStream(m_PopulationDatabaseFullFileName, FileMode.OpenOrCreate, access);

        // Load index file
        string indexFile = Path.ChangeExtension(m_PopulationDatabaseFullFileName, "ind");
        m_PopulationBlocksIndex = new PopulationBlocksIndex(indexFile, m_IsReadOnly);

        return true;
      }
      catch (Exception)
      {
        m_DataStream = null;
        LibCore.Log.Error("Error opening Population data file " + m_PopulationDatabaseFullFileName);
      }

      return false;
    }

    private void Close()
    {
      if (m_DataStream != null)
      {
        m_DataStream.Close();
      }
      m_DataStream = null;
      m_PopulationBlocksIndex = null;
    }

    #endregion
    #region "Block Load and Cache"

    void CachePopulationBlock(PopulationBlockID a_PopulationBlockID, PopulationBlock a_PopulationBlock)
    {
       m_PreviouslyUsedBlocks[a_PopulationBlockID] = a_PopulationBlock;
    }
        
    /// <summary>
    /// Each block is stored as a 4-byte length, a 1-byte compression type, and then the payload;
    /// LoadBlock reads this same layout.
    /// </summary>
    private bool AppendBlock(PopulationBlockID a_PopulationBlockID, PopulationBlock a_BlockToAppend)
    {
      byte[] blockToStore = null;
      CompressionType compression = CompressionType.GZip;

      // Store into population server uncompressed
      compression = CompressionType.None;
      blockToStore = a_BlockToAppend.DataBlock;

      if (blockToStore == null) return false;

      
      // Where data will begin to store the block?
      UInt32 filePosition = (UInt32)m_DataStream.Position;

      // Block size stored in bytes (4 bytes of int)
      UInt32 blockSize = (UInt32)blockToStore.Length;
      byte[] memBytes = BitConverter.GetBytes(blockSize);
      m_DataStream.Write(memBytes, 0, 4);

      // One byte that indicate type of block compression
      m_DataStream.WriteByte((byte)compression);

      m_DataStream.Write(blockToStore, 0, (int)blockToStore.Length);

      // At this point the entire block is appended to the file,
      // Update the file position in the index data
      m_PopulationBlocksIndex.RegisterBlock(a_PopulationBlockID, filePosition);
      
      return true;
    }

    // This method will load a block into memory and put it into cache array.
    // It also decompresses a block of data
    public PopulationBlock LoadBlock(PopulationBlockID a_PopulationBlockID)
    {      
      PopulationBlock block = null;

      // First see if this block already loaded
      if (m_PreviouslyUsedBlocks.TryGetValue(a_PopulationBlockID, out block))
      {
        return block;
      }

      // Obtain block position in population database file
      UInt32 filePosition = m_PopulationBlocksIndex.GetBlockFilePosition(a_PopulationBlockID);
      // An unindexed block returns null and is not cached, so each later request repeats the index
      // lookup.
      if (filePosition == UInt32.MaxValue)
      {
        return null;
      }

      m_DataStream.Seek(filePosition, SeekOrigin.Begin);

      byte[] blockSizeBytes = new byte[4];
      // Get Block Size in bytes
      m_DataStream.Read(blockSizeBytes, 0, 4);
      int blockSize = BitConverter.ToInt32(blockSizeBytes, 0);
      if (blockSize == 0)
      {
        // This should never be the case because number of tiles always > 0
        return null;
      }

      byte trueCompression = (byte)m_DataStream.ReadByte();
      CompressionType compressionType = (CompressionType)trueCompression;

      // Create memory buffer to read into
      byte[] rawMemoryBlock = new byte[blockSize];

      // Get the data
      m_DataStream.Read(rawMemoryBlock, 0, blockSize);

      // DeCompress if we were using compression
      byte[] decompressedBuffer = null;
      int decompressedDataSize;
      if (compressionType != CompressionType.None)
      {
        PopulationCompression.DeCompress(compressionType, rawMemoryBlock, ref decompressedBuffer, out decompressedDataSize);
      }
      else
      {
        decompressedBuffer = rawMemoryBlock;
        decompressedDataSize = blockSize;
      }

      // Decompressed buffers may be larger than the data, since the decompressed size is not
      // passed on.
      block = new PopulationBlock(decompressedBuffer);

      // Cache the decompressed value in case if it will be needed later
      CachePopulationBlock(a_PopulationBlockID, block);

      return block;
    }

    #endregion
    #region "Import and Query"

    private bool Import(string a_InputDataFolder, string a_InputFileFilter, StringBuilder a_Messages)
    {
      if (!this.Open())
      {
        a_Messages.AppendLine("Cannot open Population File " + m_PopulationDatabaseFullFileName);
        return false;
      }
      // Appends always go to the end, so re-imported blocks leave old copies in the file as unused
      // space.
      m_DataStream.Seek(0, SeekOrigin.End);

      // Append each block, one at a time
      DirectoryInfo di = new DirectoryInfo(a_InputDataFolder);
      FileInfo[] sourceDatablocks = di.GetFiles(a_InputFileFilter);
      if (sourceDatablocks == null || sourceDatablocks.Length == 0)
      {
        a_Messages.AppendLine("No files to import from " + a_InputDataFolder);
        this.Close();
        return false;
      }

      PopulationBlock blockToAppend;
      PopulationBlockID blockID;
      Stopwatch sw = new Stopwatch();
      sw.Start();

      bool result = true;
      foreach (FileInfo fi in sourceDatablocks)
      {
        // Files with a bad size or no records are skipped silently.
        blockToAppend = new PopulationBlock(fi.FullName);

        if (blockToAppend.NumRecords > 0)
        {
          blockID = new PopulationBlockID(fi.FullName);
          if (!this.AppendBlock(blockID, blockToAppend))
          {
            a_Messages.AppendLine("Error Appending Population Block " + fi.FullName);
            result = false;
          }
        }

      }

      // The index is saved even if some appends failed.
      m_PopulationBlocksIndex.Save();
      this.Close();

      sw.Stop();
      a_Messages.AppendLine("Population Data imported for " + sw.ElapsedMilliseconds.ToString() + "ms");

      return result;
    }

    public static bool ImportPopulationData(string a_PopulationDatabaseFullFileName, string a_InputDataFolder, string a_InputFileFilter, StringBuilder a_Messages)
    {
      PopulationDatabase pdb = new PopulationDatabase(a_PopulationDatabaseFullFileName, false);
      return pdb.Import(a_InputDataFolder, a_InputFileFilter, a_Messages);
    }


    public long TotalPopulation()
    {
      if (m_PopulationBlocksIndex == null) return 0;
      if (m_PopulationBlocksIndex.PopulationBlocksDictionary == null) return 0;

      long retVal = 0;
      PopulationBlock block;

      int counter = 0;

      Stopwatch sw = new Stopwatch();

      try
      {
        sw.Start();
        // Every indexed block is loaded and cached, so this keeps the whole dataset in memory.
        foreach (var kvp in m_PopulationBlocksIndex.PopulationBlocksDictionary)
        {
          block = LoadBlock(kvp.Key);
          if (block != null)
          {
            foreach (PopulationRecord prec in block)
            {
              retVal += prec.Total;
            }
          }
          counter++;
        }
        sw.Stop();

        LibCore.Log.Debug("Total Population = " + retVal.ToString() + " calculated in " + sw.ElapsedMilliseconds.ToString() + "ms.");
        return retVal;
      }
      catch (Exception e)
      {
        LibCore.Log.Error("Exception thrown in PopulationDatabase.TotalPopulation()", e);
      }
      return 0;
    }


    // Return populatin grid with values in each grid
    public bool FillPopulatinMatrix(GeoMatrixF a_Matrix, PopulationRaceEnum a_PopulationRaceFlags)
    {
        int totalPopulation = 0;

        PopulationBlock block;
        LatLonBoundingBox extent = a_Matrix.CoordinateSystem.Extent;
        // Whole blocks are scanned; points outside the matrix extent are passed to AddValue.
        LatLonBoundingBox blockExtent = extent.ExpandToRoundedBoundaries(1); // Expand output area to even value
        int maxLat = (int)blockExtent.Top;
        int minLon = (int)blockExtent.Left;
        int minLat = (int)blockExtent.Bottom;
        int maxLon = (int)blockExtent.Right;

        // Fill DataMatrix with grid of values and then return
        a_Matrix.Fill(0);

        for (int lat = minLat; lat <= maxLat; lat++)
        {
            for (int lon = minLon; lon <= maxLon; lon++)
            {
                block = LoadBlock(new PopulationBlockID(lat, lon));
                if (block != null)
                {
                    // for each non-empty record 
                    foreach (PopulationRecord prec in block)
                    {
                        totalPopulation = prec.GetPopulation(a_PopulationRaceFlags);
                        // Uses the same away-from-zero offset as PopulationAreaIterator, so both
                        // give the same record positions.
                        a_Matrix.AddValue(lat + (lat < 0 ? -1 : 1) * prec.Lat, lon + (lon < 0 ? -1 : 1) * prec.Lon, (float)totalPopulation);
                    }
                }
            }
        }

        return true;
    }

    public double CountPopulationInPolarContour(object a_PolarContout)
    {
      return 0;
    }
    
    #endregion
  }
}
