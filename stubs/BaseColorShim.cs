// Shim for the iTextSharp port: iText 5 names the colour BaseColor.BLACK, the port calls it
// BaseColor.Black. The first commit's print classes use the iText 5 name.
namespace iTextSharp.text
{
    public static class BaseColorShim
    {
        extension(BaseColor)
        {
            public static BaseColor BLACK => BaseColor.Black;
        }
    }
}
