namespace SilverlightPrint
{
    /// <summary>
    /// Orientation values of the Windows DEVMODE (DMORIENT_*).
    /// </summary>
    public enum PrintOrientation
    {
        Portrait = 1,
        Landscape = 2
    }

    /// <summary>
    /// Paper values of the Windows DEVMODE (DMPAPER_*), for the sizes PageSizes offers.
    /// </summary>
    public enum PaperSize
    {
        DMPAPER_A3 = 8,
        DMPAPER_A4 = 9,
        DMPAPER_B5 = 13
    }

    /// <summary>
    /// What PrinterApi writes to the default printer.
    /// </summary>
    public class PrinterSettings
    {
        public PrintOrientation Orientation { get; set; }

        public PaperSize PaperSize { get; set; }
    }
}
