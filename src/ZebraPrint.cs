/*
 * Sends one label job to a printer device named by path, which is opened as a file through the
 * Win32 CreateFileA call. Both overloads end in the four-argument one: it opens the handle, wraps
 * it in a stream that does not own it, writes fixed text command lines holding the caller's values
 * and quantity, and flushes. It then closes the writer, the stream and lastly the handle in nested
 * finally blocks.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;

namespace ZebraPrint
{
    public class ZebraPrint
    {
        /// <summary>
        /// Win32 flags passed to CreateFile: write access, write sharing, and opening only a path
        /// that already exists.
        /// </summary>
        public const int GENERIC_WRITE = 1073741824;
        public const int OPEN_EXISTING = 3;
        public const int FILE_SHARE_WRITE = 2;


        [DllImport("kernel32", EntryPoint="CloseHandle", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
        public static extern int CloseHandle(int hObject);
        [DllImport("kernel32", EntryPoint="CreateFileA", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
        public static extern int CreateFile(
            string lpFileName, 
            int dwDesiredAccess,int dwShareMode, [MarshalAs(UnmanagedType.Struct)] ref SECURITY_ATTRIBUTES lpSecurityAttributes,
            int dwCreationDisposition, int dwFlagsAndAttributes,
            int hTemplateFile);


        /// <summary>
        /// Passed by ref to CreateFile, with every field left at its default zero.
        /// </summary>
        public struct SECURITY_ATTRIBUTES
        {
            private int nLength;  //doesn't need initialization
            private int lpSecurityDescriptor;  //doesn't need initialization
            private int bInheritHandle;  //doesn't need initialization
        }

        /// <summary>
        /// Uses one string both as the barcode data and as the printed text.
        /// </summary>
        public void Print2P25X7P5(string value, int quantity, string printerPath)
        {
            Print2P25X7P5(value, value, quantity, printerPath);
        }
        public void Print2P25X7P5(string barcodeValue, string stringValue, int quantity, string printerPath)
        {
            int lHandle;
            FileStream fs;
            StreamWriter srPrinter;
            int ReturnCode;
            SECURITY_ATTRIBUTES lsaAttributes = new SECURITY_ATTRIBUTES();

            lHandle = CreateFile(printerPath, GENERIC_WRITE, FILE_SHARE_WRITE, ref lsaAttributes, OPEN_EXISTING, 0, 0);

            // The stream does not own the handle: CloseHandle closes it, once.
            fs = new FileStream(new IntPtr(lHandle), System.IO.FileAccess.Write, false);
            srPrinter = new StreamWriter(fs);

            try
            {
                srPrinter.WriteLine();
                srPrinter.WriteLine("N");
                // Each value goes between double quotes as is; for example, quantity 3 becomes the
                // line P3.
                srPrinter.WriteLine("A20,90,0,4,1,1,N,\"" + stringValue + "\"");
                srPrinter.WriteLine("B20,20,0,1,2,5,50,N,\"" + barcodeValue + "\"");
                srPrinter.WriteLine("P" + quantity.ToString());

                // Pushes the buffered lines through to the handle before any close runs.
                srPrinter.Flush();
            }
            finally
            {
                try
                {
                    srPrinter.Close();
                    fs.Close();
                }
                finally
                {
                    // Sits in its own finally, so the handle is released even if closing the
                    // writer or stream throws.
                    ReturnCode = CloseHandle(lHandle);
                }
            }
        }


    }
}
