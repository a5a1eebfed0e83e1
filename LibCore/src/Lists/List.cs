/*
 * Integer list types that add nothing to List of the element type.
 */
using System;

using System.Collections.Generic; 

namespace LibCore.Lists
{
    public class Int32List : List<Int32>
    {
    }

    public class Int64List : List<Int64>
    {
    }
}
