/*
 * Loads a surface z = f(x, y) from a .dat text file into two ascending axis arrays and a grid
 * indexed [y, x], then evaluates that surface at any point. LoadFromFile reads the file and
 * chooses a parser from the SurfaceFormat key. The grid parser reads the NumX, NumY and NumZ
 * counts and the metadata, then fills the [X], [Y] and [Z] blocks through Parse1DArray and
 * Parse2DArray. It stores the point counts only after all three blocks have parsed. GetData clamps
 * the query to the axis ranges, reports per axis whether the value was inside, finds the
 * bracketing indices by binary search and passes the four corner values to the interpolation
 * helper. The copy constructor, Clone, Duplicate and the serialization pair copy or transfer the
 * same fields.
 */
using System;
using System.Text;
using System.Globalization;
using System.Runtime.Serialization;

using System.Xml.Serialization;
using LibCore;
using LibCore.Helpers;
using LibCore_CYRETIX;

namespace LibCore
{
    /// <summary>
    /// Supports 2D data sets z=f(x,y) with grid interpolation
    /// </summary>
    public class CalculationalChart3D : FileRepositoryObject, System.ICloneable, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Written under the "Version" key by GetObjectData and read back into a local by the
        /// deserialization constructor.
        /// </summary>
        public const int ClassVersion = 1;
        
        public enum ChartInterpolationTypeEnum
        {
            None = 0,
            Linear = 1,
            Akima73 = 2,
            Akima84 = 3
        }

        /// <summary>
        /// LoadFromFile compares member names from ToString against the SurfaceFormat value,
        /// ignoring case, so renaming a member changes the text that files must contain.
        /// </summary>
        public enum ChartFormatTypeEnum
        {
            None = 0,
            XYGrid = 1,
            XYZArrays = 2
        }

        private string m_Name;
        private string m_Description;
        private string m_Tag;
        /// <summary>
        /// Used by GetData as the search length and upper index bound; it can be smaller than
        /// m_xArray.Length, because the parser reuses an existing array when it is long enough (for
        /// example, a 10-element buffer holding NumX = 6).
        /// </summary>
        private int m_NumXPoints;
        private int m_NumYPoints;
        private float[] m_xArray;
        private float[] m_yArray;
        private float[] m_zArray;
        /// <summary>
        /// Row index is the Y position and column index is the X position, as filled by
        /// Parse2DArray and read by GetData.
        /// </summary>
        private float[,] m_zArray2D;
        private ChartInterpolationTypeEnum m_ChartInterpolationType = ChartInterpolationTypeEnum.Linear;

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        public string Tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }

        public ChartInterpolationTypeEnum ChartInterpolationType
        {
            get { return m_ChartInterpolationType; }
            set { m_ChartInterpolationType = value; }
        }

        public float[] xArray
        {
            get { return m_xArray; }
            set { m_xArray = value; }
        }
        public float[] yArray
        {
            get { return m_yArray; }
            set { m_yArray = value; }
        }

        public float[,] zArray2D
        {
            get { return m_zArray2D; }
            set { m_zArray2D = value; }
        }

        public float MinX
        {
            get 
            { 
                // NaN means no X axis is loaded; with an ascending axis the first element is the
                // smallest.
                if( m_xArray == null || m_xArray.Length < 1 )
                    return float.NaN;
                return m_xArray[ 0 ]; 
            }

        }

        public float MaxX
        {
            get 
            {
                if (m_xArray == null || m_xArray.Length < 1)
                    return float.NaN;
                return m_xArray[m_xArray.Length - 1];
            }

        }

        public float MinY
        {
            get
            {
                if (m_yArray == null || m_yArray.Length < 1)
                    return float.NaN;
                return m_yArray[0];
            }

        }

        public float MaxY
        {
            get
            {
                if (m_yArray == null || m_yArray.Length < 1)
                    return float.NaN;
                return m_yArray[m_yArray.Length - 1];
            }

        }

        #region Constructors
        public CalculationalChart3D()
        {
        }

        /// <summary>
        /// Each array is cloned, and because float is a value type the copy shares no buffer with
        /// rhs.
        /// </summary>
        public CalculationalChart3D(CalculationalChart3D rhs)
        {
            m_Name = rhs.m_Name;
            m_Description = rhs.m_Description;
            m_Tag = rhs.m_Tag;
            m_NumXPoints = rhs.m_NumXPoints;
            m_NumYPoints = rhs.m_NumYPoints;


            // Reset first so that a null array in the source stays null in the copy.
            m_xArray = null;
            m_yArray = null;
            m_zArray = null;
            m_zArray2D = null;

            if (rhs.m_xArray != null)
            {
                m_xArray = (rhs.m_xArray.Clone() as float[]);
            }
            if (rhs.m_yArray != null)
            {
                m_yArray = (rhs.m_yArray.Clone() as float[]);
            }
            if (rhs.m_zArray != null)
            {
                m_zArray = (rhs.m_zArray.Clone() as float[]);
            }
            if (rhs.m_zArray2D != null)
            {
                m_zArray2D = (rhs.m_zArray2D.Clone() as float[,]);
            }            
        }
        #endregion

        #region Clone and Duplicate Methods
        #region Clone and Duplicate Methods
        /// <summary>
        /// The explicit interface member forwards to the typed Clone, so both paths go through the
        /// copy constructor.
        /// </summary>
        System.Object System.ICloneable.Clone()
        {
            return this.Clone();
        }

        public CalculationalChart3D Clone()
        {
            return new CalculationalChart3D(this);
        }
        #endregion
        #endregion
        #region Private methods

        /// <summary>
        /// Finds a_Key, takes the text up to the next END, splits it into tokens, skips tokens
        /// until one equals BEGIN, then parses every later token as a number into a_Array. Example:
        /// "[X]\r\nBEGIN\r\n1, 2,3\r\n4\r\nEND" gives the tokens "[X]", "BEGIN", "1", " 2", "3",
        /// "4"; the first two are skipped and four values are stored.
        /// </summary>
        private bool Parse1DArray(ref string a_TextBlock, string a_Key, ref float[] a_Array, int l_NumExpectedPoints)
        {
            int l_BeginIndex = a_TextBlock.IndexOf(a_Key);
            if (l_BeginIndex < 0)
            {
                Log.Error("Cannot locate " + a_Key + " Data block.");
                return false;
            }

            // The search starts at the key, so the first END after it in any letter case closes
            // the block; Substring stops before END, so END itself is never a token.
            int l_EndIndex = a_TextBlock.IndexOf("END", l_BeginIndex, StringComparison.CurrentCultureIgnoreCase);
            if (l_EndIndex < 0)
            {
                Log.Error("Cannot locate the end of the Data block " + a_Key + ".");
                return false;
            }
            
            string l_DataBlock = a_TextBlock.Substring(l_BeginIndex, l_EndIndex - l_BeginIndex);

            // "\r\n" is listed before "\r" so a CRLF pair counts as one separator; commas let
            // several values share a line.
            string[] l_StringArray = l_DataBlock.Split(new String[] { "\r\n", ",", "\r" }, StringSplitOptions.RemoveEmptyEntries);
            if (l_StringArray == null || l_StringArray.Length == 0)
            {
                Log.Error("Missing Data in " + a_Key + ".");
                return false;
            }
            // The caller must allocate at least the expected number of elements before the call.
            if (a_Array.Length < l_NumExpectedPoints )
            {
                Log.Error("Program Error: Array " + a_Key + " not properly allocated.");
                return false;
            }

			int l_ParsedIndex = 0;
			bool l_DataStarted = false;
			foreach (string l_Item in l_StringArray)
			{
				string l_Line = l_Item;
				// A '#' cuts off the rest of that token as a comment; a token that becomes empty
				// after trimming is skipped.
				int l_CommentIndex = l_Line.IndexOf('#');
				if (l_CommentIndex >= 0)
					l_Line = l_Line.Substring(0, l_CommentIndex);
				l_Line = l_Line.Trim();

                if (String.IsNullOrEmpty(l_Line)) 
                    continue;

				// Everything before BEGIN, including the key token itself, is ignored; BEGIN is
				// matched ignoring case.
				if (!l_DataStarted)
				{
					if (String.Compare(l_Line, "BEGIN", true) == 0)
						l_DataStarted = true;
				}
				else
				{
					a_Array[l_ParsedIndex] = (float)Convert.ToDouble
						(l_Line, CultureInfo.CreateSpecificCulture("En-Us"));

					l_ParsedIndex++;
				}
			}

            // The count must match exactly; for example NumX = 5 with only four values in the
            // block returns false.
            if( l_ParsedIndex != l_NumExpectedPoints )
            {
                Log.Error("Discrepance between the expected number of data points and the number of points read.");
                return false;
            }
 
	
            return true;
        }


        /// <summary>
        /// Locates the block the same way as Parse1DArray but splits only on CRLF; each line after
        /// BEGIN that contains a comma becomes one row, and its comma-separated fields fill
        /// a_Array[row, column] from column 0 up.
        /// </summary>
        private bool Parse2DArray(ref string a_TextBlock, string a_Key, ref float[,] a_Array, int l_NumYExpectedPoints, int l_NumXExpectedPoints)
        {
            int l_BeginIndex = a_TextBlock.IndexOf(a_Key);
            if (l_BeginIndex < 0)
            {
                Log.Error("Cannot locate " + a_Key + " Data block.");
                return false;
            }

            int l_EndIndex = a_TextBlock.IndexOf("END", l_BeginIndex, StringComparison.CurrentCultureIgnoreCase);
            if (l_EndIndex < 0)
            {
                Log.Error("Cannot locate the end of the Data block " + a_Key + ".");
                return false;
            }

            string l_DataBlock = a_TextBlock.Substring(l_BeginIndex, l_EndIndex - l_BeginIndex);

            string[] l_StringArray = l_DataBlock.Split(new String[] {"\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (l_StringArray == null || l_StringArray.Length == 0)
            {
                Log.Error("Missing Data in " + a_Key + ".");
                return false;
            }
			if( a_Array.GetLength(0) < l_NumYExpectedPoints || a_Array.GetLength(1) < l_NumXExpectedPoints)
			{
                Log.Error("Program Error: " + a_Key + "array not properly allocated.");
                return false;
			}

			int l_LineIndex = 0;
			int l_ColumnIndex = 0;
			bool l_DataStarted = false;
			foreach (string l_Item in l_StringArray)
			{
                // Lines shorter than three characters and lines starting with '#' are dropped
                // before any other processing.
                if (l_Item.Length < 3) 
                    continue;
				if (l_Item.StartsWith("#")) 
                    continue;

				string l_Line = l_Item;
				int l_CommentIndex = l_Line.IndexOf('#');
				if (l_CommentIndex >= 0)
					l_Line = l_Line.Substring(0, l_CommentIndex);

				// A leading quoted label is removed. For example, "'r1' 1,2,3,4" has its closing
				// quote at index 3, leaving " 1,2,3,4". A line with no closing quote (-1) or an
				// empty label '' (1) is skipped.
				if (l_Line.StartsWith("'")) 
                {
					int l_LastCharInd = l_Line.IndexOf('\'',1);
					if (l_LastCharInd < 2) 
                        continue;
					l_Line = l_Line.Substring(l_LastCharInd+1);
				}

				l_Line = StringHelper.TrimOutside(l_Line, StringHelper.TrimOutsideTypeEnum.FrontBack);

				if (!l_DataStarted)
				{
					if (String.Compare(l_Line, "BEGIN", true) == 0)
						l_DataStarted = true;
				}
				//scan the data block line by line
				else if (l_Line.IndexOf(',') >= 0)
				{
					// Lines after BEGIN that contain no comma are passed over, so a row with a
					// single column is never stored.
					string[] l_SubString = l_Line.Split(new char[] { ',' });

					// Every row must have exactly NumX fields; the row number in the message
					// counts from 0.
					if (l_SubString == null || l_SubString.Length != l_NumXExpectedPoints)
					{
						Log.Error("Error in row " + l_LineIndex + " while parsing the "+a_Key+" block of Data.");
						return false;
					}

					l_ColumnIndex = 0;
					foreach (string l_UnitValue in l_SubString)
					{
                        a_Array[l_LineIndex, l_ColumnIndex] = (float)Convert.ToDouble
                            (l_UnitValue, CultureInfo.CreateSpecificCulture("En-Us"));
						
                        l_ColumnIndex++;
					}

					l_LineIndex++;

				}
			}
			
			return true;
        }

        /// <summary>
        /// Each count comes from a "key = value" or "key: value" entry, and a missing key leaves
        /// -1, which fails the checks below. Each axis needs at least four points, and NumZ must
        /// equal their product: NumX = 5 with NumY = 4 requires NumZ = 20. Convert.ToInt32 throws
        /// on text that is not an integer.
        /// </summary>
        bool Parse_DAT_XYGrid(string l_TextBuffer)
        {
            //number of points
            int l_NumXPoints = -1;
            string l_Key = StringHelper.GetKeyValue(l_TextBuffer, "NumX", "=:", "#\r\n");
            if (!String.IsNullOrEmpty(l_Key))
            {
                l_NumXPoints = Convert.ToInt32(l_Key);
            }
            if (l_NumXPoints < 4)
            {
                Log.Error("Incorrect Number of X points");
                return false;
            }
            int l_NumYPoints = -1;
            l_Key = StringHelper.GetKeyValue(l_TextBuffer, "NumY", "=:", "#\r\n");
            if (!String.IsNullOrEmpty(l_Key))
            {
                l_NumYPoints = Convert.ToInt32(l_Key);
            }
            if (l_NumYPoints < 4)
            {
                Log.Error("Incorrect Number of Y points");
                return false;
            }
            int l_NumZPoints = -1;
            l_Key = StringHelper.GetKeyValue(l_TextBuffer, "NumZ", "=:", "#\r\n");
            if (!String.IsNullOrEmpty(l_Key))
            {
                l_NumZPoints = Convert.ToInt32(l_Key);
            }
            if (l_NumXPoints * l_NumYPoints != l_NumZPoints)
            {
                Log.Error("Incorrect Number of Z points. #Z = #X * #Y.");
                return false;
            }

            //read name
            String l_Name = StringHelper.GetKeyValue(l_TextBuffer, "Name", "=:", "\r\n");
            // Name is replaced only when the file supplies one; Description and Tag take whatever
            // GetKeyValue returns, even when the key is absent.
            if (!String.IsNullOrEmpty(l_Name))
            {
                m_Name = l_Name;
            }
            m_Description = StringHelper.GetKeyValue(l_TextBuffer, "Description", "=:", "\r\n");
            m_Tag = StringHelper.GetKeyValue(l_TextBuffer, "Tag", "=:", "\r\n");


            bool l_Ret = false;
            // An existing buffer is reused when it is long enough, so it may hold more elements
            // than the count being loaded.
            if( m_xArray == null || m_xArray.Length < l_NumXPoints )
            {
                m_xArray = new float[l_NumXPoints];
            }
            l_Ret = Parse1DArray(ref l_TextBuffer, "[X]", ref m_xArray, l_NumXPoints);
            if (!l_Ret)
                return false;

            if (m_yArray == null || m_yArray.Length < l_NumYPoints)
            {
                m_yArray = new float[l_NumYPoints];
            }
            l_Ret = Parse1DArray(ref l_TextBuffer, "[Y]", ref m_yArray, l_NumYPoints);
            if (!l_Ret)
                return false;


            // Reuse is checked per dimension, so an existing grid is kept only when each
            // dimension is large enough.
            if (m_zArray2D == null || m_zArray2D.GetLength(0) < l_NumYPoints || m_zArray2D.GetLength(1) < l_NumXPoints)
            {
                m_zArray2D = new float[l_NumYPoints, l_NumXPoints];
            }
            l_Ret = Parse2DArray(ref l_TextBuffer, "[Z]", 
                ref m_zArray2D, l_NumYPoints, l_NumXPoints);
            if (!l_Ret)
                return false;

            // The counts are set only after all three blocks have parsed successfully.
            m_NumXPoints = l_NumXPoints;
            m_NumYPoints = l_NumYPoints;
            
            return true;
        }

        bool Parse_DAT_XYZArrays(string l_TextBuffer)
        {
            Log.Error("XYZ Data format is not implemented yet. Use XYGrid data format instead");
            return false;
        }

        #endregion
        #region Public Methods
        /// <summary>
        /// Only a .dat extension (any case) is handled. A null read result, another extension or a
        /// missing SurfaceFormat key leaves l_Ret false, and the error is logged below.
        /// </summary>
        public override bool LoadFromFile(String a_FullFileName)
        {
            bool l_Ret = false;

            string l_TextBuffer = StringHelper.ReadFromFile(a_FullFileName);
            if (l_TextBuffer != null)
            {
                string l_Ext = System.IO.Path.GetExtension(a_FullFileName);
                if (String.Compare(l_Ext, ".dat", true) == 0)
                {
                    //it's a text-based file
                    //extract format type
                    //read key value until comment introducture
                    String l_TypeName = StringHelper.GetKeyValue(l_TextBuffer, "SurfaceFormat", "=:", "#\t\r\n");
                    if (!String.IsNullOrEmpty(l_TypeName))
                    {
                        l_TypeName = l_TypeName.Trim();
                        // The comparison ignores case, so "xygrid" selects the grid parser.
                        if (String.Compare(
                            l_TypeName,
                            ChartFormatTypeEnum.XYGrid.ToString(),
                            true) == 0)
                        {
                            l_Ret = Parse_DAT_XYGrid(l_TextBuffer);
                        }
                        else if (String.Compare(
                            l_TypeName,
                            ChartFormatTypeEnum.XYZArrays.ToString(),
                            true) == 0)
                        {
                            l_Ret = Parse_DAT_XYZArrays(l_TextBuffer);
                        }
                        else
                        {
                            Log.Error("Cannot recognize the Chart 3D data format");
                            l_Ret = false;
                        }
                    }
                }

            }

            if (!l_Ret)
            {
                Log.Error("Cannot Load Chart file: " + a_FullFileName);
                return false;
            }

            return l_Ret;
        }
        #endregion

        #region Serialization Constructor, Serialization And Duplicate Methods
        // The special constructor is used to deserialize values.
        protected CalculationalChart3D(SerializationInfo info, StreamingContext context)
        {
            // Reset the property value using the GetValue method.
            int l_Version = (int)info.GetInt32("Version");
            // These keys mirror the ones written in GetObjectData; renaming a key on one side
            // stops previously serialized data from loading.
            m_Name = (string)info.GetString("m_Name");
            m_Description = (string)info.GetString("m_Description");
            m_Tag = (string)info.GetString("m_Tag");
            m_NumXPoints = (int)info.GetInt32("m_NumXPoints");
            m_NumYPoints = (int)info.GetInt32("m_NumYPoints");
            m_xArray = info.GetValue("m_xArray", typeof(float[])) as float[];
            m_yArray = info.GetValue("m_yArray", typeof(float[])) as float[];
            m_zArray = info.GetValue("m_zArray", typeof(float[])) as float[];
            m_zArray2D = info.GetValue("m_zArray2D", typeof(float[,])) as float[,];

        }
        // Implement this method to serialize data. The method is called 
        // on serialization.
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Every field is stored under its own name, in the same set that the deserialization
            // constructor reads back.
            info.AddValue("Version", CalculationalChart3D.ClassVersion);
            info.AddValue("m_Name", m_Name);
            info.AddValue("m_Description", m_Description);
            info.AddValue("m_Tag", m_Tag);
            info.AddValue("m_NumXPoints", m_NumXPoints);
            info.AddValue("m_NumYPoints", m_NumYPoints);
            info.AddValue("m_xArray", m_xArray);
            info.AddValue("m_yArray", m_yArray);
            info.AddValue("m_zArray", m_zArray);
            info.AddValue("m_zArray2D", m_zArray2D);
        }

        /// <summary>
        /// Equivalent to Clone; it returns an independent copy built by the copy constructor.
        /// </summary>
        public override object Duplicate()
        {
            return new CalculationalChart3D(this);
        }

        #endregion

        #region Calculation
        public virtual double GetData(double l_x, double l_y,
            ref RangeContainsValueEnum a_RangeContainsXEnum,
            ref RangeContainsValueEnum a_RangeContainsYEnum)
        {
			// With no axis or fewer than two points per axis, both flags are set to BeforeStart
			// and NaN is returned.
			if (m_xArray == null || m_yArray == null || 
                m_NumXPoints < 2 || m_NumYPoints < 2)
            {
                a_RangeContainsXEnum = RangeContainsValueEnum.BeforeStart;
                a_RangeContainsYEnum = RangeContainsValueEnum.BeforeStart;
                return double.NaN;
            }

			// Out-of-range values are clamped to the nearest edge and flagged, so the result is
			// the edge value. Example: with an X axis from 0 to 10, x = 12 gives AfterEnd and is
			// evaluated at 10.
			if (l_x < m_xArray[0]) 
            {
                a_RangeContainsXEnum = RangeContainsValueEnum.BeforeStart;
                l_x = m_xArray[0];
            }
			else if (l_x > m_xArray[m_NumXPoints - 1]) 
            {
                a_RangeContainsXEnum = RangeContainsValueEnum.AfterEnd;
                l_x = m_xArray[m_NumXPoints - 1];
            }
            else
            {
                a_RangeContainsXEnum = RangeContainsValueEnum.Inside;
            }

			if (l_y < m_yArray[0]) 
            {
                a_RangeContainsYEnum = RangeContainsValueEnum.BeforeStart;
                l_y = m_yArray[0];
            }
			else if (l_y > m_yArray[m_NumYPoints - 1]) 
            {
                a_RangeContainsYEnum = RangeContainsValueEnum.AfterEnd;
                l_y = m_yArray[m_NumYPoints - 1];
            }
            else
            {
                a_RangeContainsYEnum = RangeContainsValueEnum.Inside;

            }



            int l_IndLo_x = -1, l_IndLo_y = -1, l_IndHi_x = -1, l_IndHi_y = -1;
            int l_Ind_x, l_Ind_y;
            // Binary search needs the first m_NumXPoints and m_NumYPoints entries in ascending
            // order; the query is cast to float to match the array type.
            l_Ind_x = Array.BinarySearch(m_xArray, 0, m_NumXPoints, (float)l_x);
            l_Ind_y = Array.BinarySearch(m_yArray, 0, m_NumYPoints, (float)l_y);
            // A miss returns the complement of the first larger index. For X = {0, 2, 4, 6} and x
            // = 3 the result is ~2, so Hi = 2 and Lo = 1, which brackets 2..4. An exact hit such
            // as x = 4 sets Lo = Hi = 2.
            if (l_Ind_x < 0)
            {
                l_IndHi_x = ~l_Ind_x;
                l_IndLo_x = l_IndHi_x - 1;
            }
            else
            {
                l_IndHi_x = l_Ind_x;
                l_IndLo_x = l_Ind_x;
            }
            if (l_Ind_y < 0)
            {
                l_IndHi_y = ~l_Ind_y;
                l_IndLo_y = l_IndHi_y - 1;
            }
            else
            {
                l_IndHi_y = l_Ind_y;
                l_IndLo_y = l_Ind_y;
            }

            // These guards keep every index within 0..NumPoints-1 whatever the search returned.
            if( l_IndLo_x < 0 )
                l_IndLo_x = 0;
            if( l_IndLo_y < 0 )
                l_IndLo_y = 0;
            if( l_IndHi_x < 0 )
                l_IndHi_x = 0;
            if( l_IndHi_y < 0 )
                l_IndHi_y = 0;


            if (l_IndHi_x >= m_NumXPoints)
                l_IndHi_x = m_NumXPoints - 1;
            if (l_IndHi_y >= m_NumYPoints)
                l_IndHi_y = m_NumYPoints - 1;

            // The arguments are the lower and upper x and y corner coordinates, then z at (xLo,
            // yLo), (xLo, yHi), (xHi, yLo) and (xHi, yHi), read from the grid as [y, x], then the
            // clamped query point.
            double l_Ret = MathCYRETIX.LinearInterpolation3D
                (m_xArray[l_IndLo_x], m_yArray[l_IndLo_y], m_xArray[l_IndHi_x], m_yArray[l_IndHi_y],
                m_zArray2D[l_IndLo_y, l_IndLo_x], m_zArray2D[l_IndHi_y, l_IndLo_x], 
                m_zArray2D[l_IndLo_y, l_IndHi_x], m_zArray2D[l_IndHi_y, l_IndHi_x], 
                l_x, l_y);

            return l_Ret;
        }
        #endregion
    }
}
