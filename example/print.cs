#:project ../src
// Prints a label: print.cs <printerPath> <quantity> <barcodeValue> [stringValue]
if (args.Length > 3)
{
    new ZebraPrint.ZebraPrint().Print2P25X7P5(args[2], args[3], int.Parse(args[1]), args[0]);
}
else
{
    new ZebraPrint.ZebraPrint().Print2P25X7P5(args[2], int.Parse(args[1]), args[0]);
}
