using System;
using System.IO;
using System.Windows.Media.Imaging;

namespace JalteNex
{
    /// <summary>
    /// Conversions des images en octets et en texte (base 64, pour le XML)
    /// </summary>
    public static class BitmapUtil
    {
        public static byte[] ByteFromFile(string fileName)
        {
            return File.ReadAllBytes(fileName);
        }

        /// <summary>
        /// Image encodée en PNG puis en base 64, "" si elle ne peut l'être
        /// </summary>
        public static string BitmapToString(BitmapSource bitmap)
        {
            try
            {
                PngBitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bitmap));
                using (MemoryStream ms = new MemoryStream())
                {
                    encoder.Save(ms);
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Image relue depuis le texte de BitmapToString
        /// </summary>
        public static BitmapImage StringToBitmap(string str)
        {
            BitmapImage bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.StreamSource = new MemoryStream(Convert.FromBase64String(str));
            bitmap.EndInit();
            return bitmap;
        }
    }
}
