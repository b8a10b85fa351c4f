/*
 * Tests that ZebraPrint writes label commands to a given file path, with the text line, the
 * barcode line and a final quantity line, and that a path that does not exist throws.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

public class ZebraPrintTests
{
    [Fact]
    public void PrintsBarcodeAndTextLabelQuantityTimes()
    {
        string path = Path.GetTempFileName();
        new ZebraPrint.ZebraPrint().Print2P25X7P5("12345", "Part 12345", 3, path);
        // The handle is closed once: a second close would fail on the closed descriptor.
        Assert.Equal(0, Marshal.GetLastPInvokeError());
        // The written lines are an empty line, then N, the text field, the barcode field, and P
        // followed by the quantity 3.
        Assert.Equal(new[] { "", "N", "A20,90,0,4,1,1,N,\"Part 12345\"", "B20,20,0,1,2,5,50,N,\"12345\"", "P3" }, File.ReadAllLines(path));
    }

    [Fact]
    public void PrintsValueAsBarcodeAndText()
    {
        string path = Path.GetTempFileName();
        // This overload has no separate label text, so "987" appears in both the text and barcode
        // lines.
        new ZebraPrint.ZebraPrint().Print2P25X7P5("987", 1, path);
        Assert.Equal(new[] { "", "N", "A20,90,0,4,1,1,N,\"987\"", "B20,20,0,1,2,5,50,N,\"987\"", "P1" }, File.ReadAllLines(path));
    }

    [Fact]
    public void MissingPrinterPathThrows()
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Assert.Throws<ArgumentException>(() => new ZebraPrint.ZebraPrint().Print2P25X7P5("1", 1, path));
        // The failed call must not create the file as a side effect.
        Assert.False(File.Exists(path));
    }
}
