/*
 * Builds, on first use, one shared list of three paper entries: A3, A4 and B5, in that order. The
 * list is then returned as the same instance every time. The A3, A4 and B5 properties read fixed
 * positions 0, 1 and 2, so the order of the Add calls must not change. Because the same
 * PrintPageSize objects are handed out, a caller that edits an entry changes it for all users.
 * ToPaperSize maps an entry back to a PaperSize value by its exact Name text.
 */
using System.Collections.Generic;
using System.Windows;

namespace SilverlightPrint
{
    public class PageSizes
    {
        public static Size A3
        {
            get
            {
                return GetPageSizes()[0].Size;
            }
        }

        public static Size A4
        {
            get
            {
                return GetPageSizes()[1].Size;
            }
        }

        public static Size B5
        {
            get
            {
                return GetPageSizes()[2].Size;
            }
        }

        /// <summary>
        /// Swaps B5's sides, so 665x952 becomes 952x665.
        /// </summary>
        public static Size B5_Landscape
        {
            get
            {
                var size = GetPageSizes()[2].Size;
                return new Size() { Width = size.Height, Height = size.Width };
            }
        }

        public static PrintPageSize Page_A3
        {
            get
            {
                return GetPageSizes()[0];
            }
        }
        public static PrintPageSize Page_A4
        {
            get
            {
                return GetPageSizes()[1];
            }
        }
        public static PrintPageSize Page_B5
        {
            get
            {
                return GetPageSizes()[2];
            }
        }

        /// <summary>
        /// Null until the first GetPageSizes call, then kept for the life of the app domain.
        /// </summary>
        private static List<PrintPageSize> list;
        internal static List<PrintPageSize> GetPageSizes()
        {
            if (list == null)
            {
                list = new List<PrintPageSize>();
                // Position in this list is the index the static properties rely on.
                list.Add(new PrintPageSize()
                {
                    Name = "A3 (420 * 287 mm)",
                    Size = new Size(1095, 1566),
                });

                list.Add(new PrintPageSize()
                {
                    Name = "A4 (297 * 210 mm)",
                    Size = new Size(768, 1095),
                });

                list.Add(new PrintPageSize()
                {
                    Name = "B5 (182 * 257 mm)",
                    Size = new Size(665, 952),
                });
            }
            return list;
        }

        public static PaperSize ToPaperSize(PrintPageSize pageSize)
        {
            // Names must match the strings in GetPageSizes exactly; a renamed entry would fall
            // through to the default.
            switch (pageSize.Name)
            {
                case "A3 (420 * 287 mm)":
                    return PaperSize.DMPAPER_A3;

                case "A4 (297 * 210 mm)":
                    return PaperSize.DMPAPER_A4;

                case "B5 (182 * 257 mm)":
                    return PaperSize.DMPAPER_B5;

                // Unknown names, including entries built by callers, map to A4.
                default:
                    return PaperSize.DMPAPER_A4;
            }
        }
    }
}
