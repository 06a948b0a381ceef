// Stand-in for the PDF417 barcode library that HtmlBuilder calls (setText, Options, paintCode,
// BitColumns, CodeRows, OutBits). The symbol is encoded by ZXing.Net's PDF417 encoder.
using ZXing;
using ZXing.Common;
using ZXing.PDF417;

public class Pdf417lib
{
    /// <summary>
    /// Option flag: a set bit of OutBits is a light module instead of a dark one
    /// </summary>
    private const int InvertBitmap = 128;

    private string text = string.Empty;

    public int Options { get; set; }

    /// <summary>
    /// Modules in one bit row, quiet zone included
    /// </summary>
    public int BitColumns { get; private set; }

    /// <summary>
    /// Bit rows of the symbol, quiet zone included
    /// </summary>
    public int CodeRows { get; private set; }

    /// <summary>
    /// The bit rows, each packed into whole bytes, most significant bit first
    /// </summary>
    public sbyte[] OutBits { get; private set; }

    public void setText(string s)
    {
        text = s;
    }

    public void paintCode()
    {
        // One point a module, rows four points high, a light border; 1x1 asks for no enlarging
        BitMatrix matrix = new PDF417Writer().encode(text, BarcodeFormat.PDF_417, 1, 1, null);
        BitColumns = matrix.Width;
        CodeRows = matrix.Height;
        int bytesInRow = (BitColumns - 1) / 8 + 1;
        bool setIsLight = (Options & InvertBitmap) != 0;
        byte[] bits = new byte[bytesInRow * CodeRows];
        for (int r = 0; r < CodeRows; r++)
        {
            for (int c = 0; c < BitColumns; c++)
            {
                if (matrix[c, r] != setIsLight)
                {
                    bits[r * bytesInRow + c / 8] |= (byte)(0x80 >> (c % 8));
                }
            }
        }
        OutBits = (sbyte[])(System.Array)bits;
    }
}
