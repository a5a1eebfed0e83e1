// Stands in for LibGraphs, the maker's fork of ZedGraph: ZedGraph 5.2.1 draws the graphs; the fork's
// Line.StackWithNextLine, which ZedGraph lacks, is held here per line. ZedGraph stacks only whole panes,
// so the value is kept but not drawn.
using System.Runtime.CompilerServices;
using ZedGraph;

namespace LibGraphs
{
    public static class LineExtensions
    {
        private static readonly ConditionalWeakTable<Line, object> s_StackedLines = new ConditionalWeakTable<Line, object>();

        extension(Line a_Line)
        {
            public bool StackWithNextLine
            {
                get { object l_Value; return s_StackedLines.TryGetValue(a_Line, out l_Value); }
                set { s_StackedLines.Remove(a_Line); if (value) s_StackedLines.Add(a_Line, true); }
            }
        }
    }
}
