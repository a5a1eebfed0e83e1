/*
 * Wraps the kernel32 global atom table: SetAtomValue stores a string and returns its 16-bit atom
 * ID, GetAtomValue reads the string back from that ID, and DeleteAtom releases it.
 */
using System;

using System.Runtime.InteropServices;

namespace LibCore
{
    public static class WinAPIAtom
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern UInt32 GlobalGetAtomName(UInt16 nAtom,
           [Out] char[] lpBuffer, int nSize);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern UInt16 GlobalAddAtom(string lpString);

        [DllImport("kernel32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern UInt16 GlobalDeleteAtom(UInt16 nAtom);

        static public string GetAtomValue(UInt16 a_AtomID)
        {
            Int32 bufferSize = 1024; // 1K, AtomNames limited to 255 chars
            char[] buffer = new char[bufferSize + 1];

            // The call returns the number of characters copied, or zero on failure, so an unknown
            // atom ID yields null.
            UInt32 result = GlobalGetAtomName(a_AtomID, buffer, bufferSize);
            if (result > 0)
                return new string(buffer, 0, (Int32)result);
            return null;
        }

        static public UInt16 SetAtomValue(string a_Value)
        {
            // A zero return means the add failed and is not a usable atom ID.
            return GlobalAddAtom(a_Value);
        }

        static public void DeleteAtom(UInt16 a_AtomID)
        {
            GlobalDeleteAtom(a_AtomID);
        }
    }
}
