/*
 * Splits a path into its directory part and its final name at the last backslash, slash or colon.
 */
using System.Xml.Xsl;



namespace LibControls
{
    class PathTools
    {
        static void SplitPath
        (
            string  l_Path,
            out string l_Dir,
            out string l_Name
        )
        {
            int l_PosSplit = l_Path.Length;

            while (l_PosSplit > 0)
            {
                char l_C = l_Path[l_PosSplit-1];
                if
                (   l_C == '\\'
                    ||
                    l_C == ':'
                    ||
                    l_C == '/'
                )
                {
                    break;
                }

                l_PosSplit--;
            }
            
            // The separator stays with the directory, so "C:\a\b.txt" gives "C:\a\" and "b.txt",
            // and a path with no separator gives an empty directory.
            l_Dir = l_Path.Substring(0, l_PosSplit);
            l_Name = l_Path.Substring(l_PosSplit);
        }
}
}
