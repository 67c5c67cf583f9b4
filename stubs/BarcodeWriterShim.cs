// Shim for ZXing.Net: Unity's build has a non-generic BarcodeWriter; the .NET package names its
// writer BarcodeWriterGeneric.
namespace ZXing
{
    public class BarcodeWriter : BarcodeWriterGeneric { }
}
