// Stand-in for Microsoft.VisualBasic.Compatibility.VB6.Support (outside code Mono lacks): only the twip and
// pixel conversions the layout DTOs (040) call, at the 96 dots per inch of a screen at normal size
// (1440 twips an inch, so 15 twips a pixel on either axis).
namespace Microsoft.VisualBasic.Compatibility.VB6
{
    public sealed class Support
    {
        private const double TWIPS_PER_PIXEL = 1440.0 / 96.0;

        private Support() { }

        public static double TwipsToPixelsX(double X)
        {
            return X / TWIPS_PER_PIXEL;
        }

        public static double TwipsToPixelsY(double Y)
        {
            return Y / TWIPS_PER_PIXEL;
        }

        public static double PixelsToTwipsX(double X)
        {
            return X * TWIPS_PER_PIXEL;
        }

        public static double PixelsToTwipsY(double Y)
        {
            return Y * TWIPS_PER_PIXEL;
        }
    }
}
