using System;
using System.IO;

namespace LibCore
{
	/// <summary>
	/// Container class to hold file last chnaged and file size
	///		info to allow file comparisons and this info 
	///		does not get cleared when a folder monitor is
	///		restarted
	/// </summary>
	internal class FileLastChangedInfo
	{
		#region Properties
		private	string		m_FullFileName;
		/// <summary>
		///	FileName to be used as Hash key lookup
		/// </summary>
		public string FullFileName
		{
			get{return(m_FullFileName);}
			set{m_FullFileName = value;}
		}

		private	DateTime	m_FileLastWritten;
		/// <summary>
		///	Last time the file was saved
		/// </summary>
		public DateTime FileLastWritten
		{
			get{return(m_FileLastWritten);}
			set{m_FileLastWritten = value;}
		}

		private	long m_FileSize;
		/// <summary>
		///	Save off the file size so we can cheap way
		///		to determine if a file was changed if last
		///		write times are different but file size
		///		the same we know the file was not really
		///		changed
		/// </summary>
		public long 	FileSize
		{
			get{return(m_FileSize);}
			set{m_FileSize = value;}
		}
		#endregion Properties

		#region CTOR
		public FileLastChangedInfo(string a_FullFileName)
		{
			// The name is lower-cased to serve as a case-insensitive hash key.
			m_FullFileName = a_FullFileName.ToLower();
			Setup();
		}
		#endregion
		#region Public Methods
		/// <summary>
		///	Save off the last write time and the file size
		/// </summary>
		public void Setup()
		{
			// Any failure to read the file, such as a missing or locked file, records
			// DateTime.MinValue and a size of 0, so the next comparison reports a change.
			try
			{
				FileInfo FileInfo = new FileInfo(m_FullFileName);
				m_FileLastWritten	= FileInfo.LastWriteTime;
				m_FileSize			= FileInfo.Length;
			}
			catch
			{
				m_FileLastWritten	= DateTime.MinValue;
				m_FileSize			= 0;
			}
		}

		/// <summary>
		///	Return TRUE if this file is different than
		///	the last time it was accessed.
		///	Note:
		///		The hwole reason for this version is that
		///		we have seen winzip fire file change events
		///		twice for a file creation.  When the code
		///		went to load the file an exception was thrown
		///		because anti-viru sis accessing the file.
		///		
		/// </summary>
		/// <returns></returns>
		public bool IsChanged()
		{
			// Unlike Setup, this does not catch errors. A file that was deleted or is locked
			// raises an exception to the caller.
			FileInfo FileInfo = new FileInfo(m_FullFileName);

			// The file counts as unchanged only when both the write time and the size match. The
			// stored values are not updated here.
			if( (FileInfo.LastWriteTime == m_FileLastWritten)&&
				(FileInfo.Length == m_FileSize) )
			{
				return(false);
			}

			return(true);
		}

		/// <summary>
		///Compares the size and the last write time to determine which is the newer file.
		///Both are equal only if the size and the last write time match; otherwise
		///the file with the later last write time is the greater one.
		///</summary>
		/// <returns>-1 if this file is less than the other, 0 if ==, 1 if greater than</returns>
		public int CompareTo(object a_RHS)
		{
			// The argument must be a FileLastChangedInfo, or the cast throws.
			FileLastChangedInfo FileLastChangedInfoRHS = (FileLastChangedInfo)a_RHS;

			if( (m_FileSize == FileLastChangedInfoRHS.FileSize) &&
				(m_FileLastWritten == FileLastChangedInfoRHS.FileLastWritten))
			{
				return 0;
			}

			// When the write times are equal but the sizes differ, this one is reported as
			// greater.
			if(m_FileLastWritten >= FileLastChangedInfoRHS.FileLastWritten)
			{
				return(1);
			}
			else
			{
				return(-1);
			}
		}

        #region operator ==
        public static bool operator==(FileLastChangedInfo a_LHS, FileLastChangedInfo a_RHS)
        {
            // Two nulls are equal. Exactly one null is not equal.
            if(System.Object.ReferenceEquals(a_RHS, null)) 
            {
                if(System.Object.ReferenceEquals(a_LHS, null)) 
                {
                    return true;
                }
                return false;
            }
            else if(System.Object.ReferenceEquals(a_LHS, null)) 
            {
                return false;
            }

            // The file name is not compared. Two different files with the same size and write time
            // are equal.
            return(    (a_LHS.FileSize == a_RHS.FileSize)
                    && (a_LHS.FileLastWritten == a_RHS.FileLastWritten));
        }
        #endregion

        #region operator !=
        public static bool operator!=(FileLastChangedInfo a_LHS, FileLastChangedInfo a_RHS)
        {
            if(System.Object.ReferenceEquals(a_RHS, null)) 
            {
                if(System.Object.ReferenceEquals(a_LHS, null)) 
                {
                    return false;
                }
                return true;
            }
            else if(System.Object.ReferenceEquals(a_LHS, null)) 
            {
                return true;
            }

            // Always the exact opposite of the == operator.
            return(   (a_LHS.FileSize != a_RHS.FileSize)
                    ||(a_LHS.FileLastWritten != a_RHS.FileLastWritten));
        }
        #endregion

        /// <summary>
        /// Override Equals to implement the actual Equals opertor rather than just ReferenceEqual
        /// (which is actually what Equals does because == opertor is overloaded)
        /// </summary>
        /// <param name="a_RHS"></param>
        /// <returns></returns>
        public override bool Equals(object a_RHS)
        {
            if(System.Object.ReferenceEquals(this, a_RHS)) 
            {
                return true;
            }
            else if(a_RHS == null)
            {
                return false;
            }

            // A non-null argument of another type makes this cast throw. GetHashCode is not
            // overridden to match.
            FileLastChangedInfo FileLastChangedInfoRHS = ((FileLastChangedInfo)a_RHS);

            return (    (this.FileSize == FileLastChangedInfoRHS.FileSize)
                     && (this.FileLastWritten == FileLastChangedInfoRHS.FileLastWritten));
        }
        #endregion Public Methods
    }
}
