/*
 * Encodes the clipboard's current image as PNG and returns the bytes, or null when the clipboard
 * holds no image.
 */
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;

namespace ChimPackPro.Utility
{
    public static class ClipboardUtil
    {
        /// <summary>L'image du presse-papier en octets PNG, null s'il n'en contient pas</summary>
        public static byte[] ByteFromClipboard()
        {
            if (!Clipboard.ContainsImage())
                return null;
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(Clipboard.GetImage()));
            using (MemoryStream stream = new MemoryStream())
            {
                // ToArray is called inside the using block, before the stream is disposed.
                encoder.Save(stream);
                return stream.ToArray();
            }
        }
    }
}
