using System.IO;
using System.IO.Compression;
using System.Text;

/// <summary>
/// Service replies are UTF-8 text packed with GZip (RFC 1952); these turn text into that form and back.
/// </summary>
public static class StringCompressExt
{
    public static byte[] CompressString(this string text)
    {
        byte[] raw = Encoding.UTF8.GetBytes(text);
        using (var output = new MemoryStream())
        {
            using (var gzip = new GZipStream(output, CompressionMode.Compress))
            {
                gzip.Write(raw, 0, raw.Length);
            }
            return output.ToArray();
        }
    }

    public static string DecompressString(this byte[] data)
    {
        using (var gzip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
        using (var reader = new StreamReader(gzip, Encoding.UTF8))
        {
            return reader.ReadToEnd();
        }
    }
}
