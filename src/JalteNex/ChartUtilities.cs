using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace JalteNex
{
    /// <summary>
    /// Outils des graphes : pas de graduation « ronds », rectangle occupé par les courbes et copie du
    /// graphe en image (presse-papier, bitmap, fichier png, gif, jpeg ou tiff).
    /// </summary>
    public static class ChartUtilities
    {
        /// <summary>La valeur m·base^n (m dans liste, n entier) la plus proche de value</summary>
        public static double ClosestValueInListTimesBaseToInteger(double value, double[] liste, double baseValue = 10)
        {
            double puissance = Math.Pow(baseValue, Math.Floor(Math.Log(value, baseValue)));
            double meilleur = liste[0] * puissance;
            foreach (double p in new double[] { puissance, puissance * baseValue })
                foreach (double m in liste)
                    if (Math.Abs(m * p - value) < Math.Abs(meilleur - value))
                        meilleur = m * p;
            return meilleur;
        }

        /// <summary>La valeur 1, 2 ou 5 fois une puissance de 10 la plus proche de value</summary>
        public static double Closest_1_2_5_Pow10(double value)
        {
            return ClosestValueInListTimesBaseToInteger(value, new double[] { 1, 2, 5 }, 10);
        }

        /// <summary>
        /// Rectangle (en valeurs) qui contient les points des courbes, leurs marges OffsetBas/OffsetHaut,
        /// agrandi de marge fois sa taille de chaque côté. Sans point : le rectangle (0, 0, 1, 1).
        /// </summary>
        public static Rect GetPlotRectangle(List<EvroZa.CourbeParam> courbes, float marge)
        {
            double xMin = double.MaxValue, xMax = double.MinValue, yMin = double.MaxValue, yMax = double.MinValue;
            foreach (EvroZa.CourbeParam courbe in courbes)
                foreach (Point p in courbe.Points)
                {
                    xMin = Math.Min(xMin, p.X);
                    xMax = Math.Max(xMax, p.X);
                    yMin = Math.Min(yMin, p.Y - courbe.OffsetBas);
                    yMax = Math.Max(yMax, p.Y + courbe.OffsetHaut);
                }
            if (xMin > xMax)
                return new Rect(0, 0, 1, 1);
            double dx = (xMax - xMin) * marge;
            double dy = (yMax - yMin) * marge;
            return new Rect(new Point(xMin - dx, yMin - dy), new Point(xMax + dx, yMax + dy));
        }

        /// <summary>Image de l'élément (width x height), suivie à droite de l'image other si elle est donnée</summary>
        public static RenderTargetBitmap CopyFrameworkElementToRenderTargetBitmap(FrameworkElement element, double width, double height, BitmapSource other)
        {
            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext dc = visual.RenderOpen())
            {
                dc.DrawRectangle(new VisualBrush(element), null, new Rect(0, 0, width, height));
                if (other != null)
                    dc.DrawImage(other, new Rect(width, 0, other.Width, other.Height));
            }
            double totalWidth = width + (other == null ? 0 : other.Width);
            double totalHeight = Math.Max(height, other == null ? 0 : other.Height);
            RenderTargetBitmap bitmap = new RenderTargetBitmap((int)Math.Ceiling(totalWidth), (int)Math.Ceiling(totalHeight), 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(visual);
            return bitmap;
        }

        public static void CopyChartToClipboard(FrameworkElement element, FrameworkElement owner, double width, double height, BitmapSource other)
        {
            Clipboard.SetImage(CopyFrameworkElementToRenderTargetBitmap(element, width, height, other));
        }

        /// <summary>Enregistre l'image de l'élément au format que dit l'extension du fichier</summary>
        public static void CopyFramewordElementToFile(FrameworkElement element, double width, double height, string fileName, BitmapSource other)
        {
            BitmapEncoder encoder = encodeur(fileName);
            encoder.Frames.Add(BitmapFrame.Create(CopyFrameworkElementToRenderTargetBitmap(element, width, height, other)));
            using (FileStream stream = new FileStream(fileName, FileMode.Create))
                encoder.Save(stream);
        }

        /// <summary>Les formats que proposent les dialogues d'enregistrement : gif, jpeg, tiff, png sinon</summary>
        static BitmapEncoder encodeur(string fileName)
        {
            switch (Path.GetExtension(fileName).ToLowerInvariant())
            {
                case ".gif": return new GifBitmapEncoder();
                case ".jpg": case ".jpeg": return new JpegBitmapEncoder();
                case ".tif": case ".tiff": return new TiffBitmapEncoder();
                default: return new PngBitmapEncoder();
            }
        }
    }
}
