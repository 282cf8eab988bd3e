using System;
using System.Runtime.InteropServices;
using System.Text;

namespace SilverlightPrint
{
    /// <summary>
    /// Writes paper size and orientation into the current user's settings of the default
    /// printer (winspool.drv), which PrintDocument then prints with. P/Invoke needs elevated
    /// trust; a printer that cannot be read or opened is left as it is.
    /// </summary>
    public class PrinterApi
    {
        private const int DM_OUT_BUFFER = 2;
        private const int DM_IN_BUFFER = 8;
        private const int DM_ORIENTATION = 0x1;
        private const int DM_PAPERSIZE = 0x2;

        // Byte offsets of dmFields, dmOrientation and dmPaperSize in DEVMODEW (after the
        // 32-character device name and four 16-bit fields).
        private const int OFFSET_FIELDS = 72;
        private const int OFFSET_ORIENTATION = 76;
        private const int OFFSET_PAPERSIZE = 78;

        [DllImport("winspool.drv", CharSet = CharSet.Unicode)]
        private static extern bool GetDefaultPrinter(StringBuilder pszBuffer, ref int pcchBuffer);

        [DllImport("winspool.drv", CharSet = CharSet.Unicode)]
        private static extern bool OpenPrinter(string pPrinterName, out IntPtr phPrinter, IntPtr pDefault);

        [DllImport("winspool.drv", CharSet = CharSet.Unicode)]
        private static extern int DocumentProperties(IntPtr hWnd, IntPtr hPrinter, string pDeviceName, IntPtr pDevModeOutput, IntPtr pDevModeInput, int fMode);

        [DllImport("winspool.drv", CharSet = CharSet.Unicode)]
        private static extern bool SetPrinter(IntPtr hPrinter, int level, IntPtr pPrinter, int command);

        [DllImport("winspool.drv")]
        private static extern bool ClosePrinter(IntPtr hPrinter);

        public void SetDefaultPrinterSettings(PrinterSettings settings)
        {
            int length = 0;
            GetDefaultPrinter(null, ref length);
            StringBuilder name = new StringBuilder(length);
            IntPtr printer;
            if (length == 0 || !GetDefaultPrinter(name, ref length) || !OpenPrinter(name.ToString(), out printer, IntPtr.Zero))
            {
                return;
            }

            IntPtr devMode = IntPtr.Zero;
            IntPtr info = IntPtr.Zero;
            try
            {
                int size = DocumentProperties(IntPtr.Zero, printer, name.ToString(), IntPtr.Zero, IntPtr.Zero, 0);
                if (size <= 0)
                {
                    return;
                }
                devMode = Marshal.AllocHGlobal(size);
                if (DocumentProperties(IntPtr.Zero, printer, name.ToString(), devMode, IntPtr.Zero, DM_OUT_BUFFER) < 0)
                {
                    return;
                }

                Marshal.WriteInt32(devMode, OFFSET_FIELDS, Marshal.ReadInt32(devMode, OFFSET_FIELDS) | DM_ORIENTATION | DM_PAPERSIZE);
                Marshal.WriteInt16(devMode, OFFSET_ORIENTATION, (short)settings.Orientation);
                Marshal.WriteInt16(devMode, OFFSET_PAPERSIZE, (short)settings.PaperSize);
                // The driver merges the two fields into a valid DEVMODE.
                if (DocumentProperties(IntPtr.Zero, printer, name.ToString(), devMode, devMode, DM_IN_BUFFER | DM_OUT_BUFFER) < 0)
                {
                    return;
                }

                // Level 9 (PRINTER_INFO_9, a pointer to the DEVMODE) is the per-user default, which
                // needs no administrator rights on the printer.
                info = Marshal.AllocHGlobal(IntPtr.Size);
                Marshal.WriteIntPtr(info, devMode);
                SetPrinter(printer, 9, info, 0);
            }
            finally
            {
                if (info != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(info);
                }
                if (devMode != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(devMode);
                }
                ClosePrinter(printer);
            }
        }
    }
}
