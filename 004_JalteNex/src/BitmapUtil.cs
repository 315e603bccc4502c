using System;
using System.IO;
using System.Windows.Media.Imaging;

namespace JalteNex
{
    /// <summary>
    /// Images en texte (base 64 d'un PNG) pour la sérialisation XML, et lecture d'un fichier image.
    /// </summary>
    public static class BitmapUtil
    {
        public static string BitmapToString(BitmapSource bitmap)
        {
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            using (MemoryStream ms = new MemoryStream())
            {
                encoder.Save(ms);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public static BitmapImage StringToBitmap(string s)
        {
            BitmapImage image = new BitmapImage();
            image.BeginInit();
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.StreamSource = new MemoryStream(Convert.FromBase64String(s));
            image.EndInit();
            image.Freeze();
            return image;
        }

        public static byte[] ByteFromFile(string fileName)
        {
            return File.ReadAllBytes(fileName);
        }
    }
}
