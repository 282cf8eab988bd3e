/*
 * Pairs a display name with a page size.
 */
using System.Windows;

namespace SilverlightPrint
{
    public class PrintPageSize
    {
        public Size Size { get; set; }

        public string Name { get; set; }
    }
}
