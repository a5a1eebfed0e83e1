namespace LibCore
{
    // DESCRIPTION:
    // This class is used just as an empty target for Nop instructions
    // inserted into debug builds to help match up source and assembly.

    public class Nop
    {
        public static void Line()
        {
            // These lines are placeholders where a breakpoint can be set; the values are never
            // used.
            int i = 2; // Break Point
            int j = 3; // Break Point
        }
    }
}
