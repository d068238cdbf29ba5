using System.Linq;

namespace eCommLib.Classes
{
  /// <summary>
  /// Tells an image's format from the signature at the start of its bytes, named as
  /// clsImagesExport.ImageToByteArr names formats.
  /// </summary>
  public static class PictureHelper
  {
    private static readonly (string ext, byte[] sig)[] Signatures =
    {
      ("jpg", new byte[] { 0xFF, 0xD8, 0xFF }),
      ("png", new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }),
      ("gif", new byte[] { 0x47, 0x49, 0x46, 0x38 }),
      ("bmp", new byte[] { 0x42, 0x4D }),
      ("tiff", new byte[] { 0x49, 0x49, 0x2A, 0x00 }),
      ("tiff", new byte[] { 0x4D, 0x4D, 0x00, 0x2A }),
    };

    /// <summary>
    /// Returns an empty string when no signature matches or there are no bytes.
    /// </summary>
    public static string TryGetExtension(byte[] data)
    {
      if (data == null) return string.Empty;
      foreach (var s in Signatures)
      {
        if (data.Length >= s.sig.Length && data.Take(s.sig.Length).SequenceEqual(s.sig))
        {
          return s.ext;
        }
      }
      return string.Empty;
    }
  }
}
