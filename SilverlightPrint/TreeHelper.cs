/*
 * Finds the depth of a nested column tree by recursing into each column's child list, carrying the
 * current level down and recording the deepest level reached in a shared by-ref maximum.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace SilverlightPrint
{
    public class TreeHelper
    {

        public static void LayerCount(List<Column> cols,int curCount,ref int maxCount)
        {
            // maxCount only grows; for example, starting at curCount 1 and maxCount 0, a top
            // column with child columns ends with maxCount 2.
            if (maxCount < curCount) maxCount = curCount;
            foreach (var col in cols)
            {
                if (col.Columns.Count > 0)
                {
                    LayerCount(col.Columns, curCount + 1, ref maxCount);
                }
            }
            
        }
    }
}
