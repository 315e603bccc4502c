/*
 * Static helpers that keep no shared state, so each call stands alone. They draw text into a
 * DrawingContext, optionally rotated, and measure it with the same font settings. They convert
 * colours to and from an "R#G#B" string and read a file into bytes. Other helpers convert objects,
 * strings and string dictionaries to and from bytes or text, and average point sets with or
 * without clamping. BITMAPINFOHEADER lays out the Windows bitmap header for interop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Markup;
using System.Xml.Serialization;
using System.Windows.Media.Imaging;
using System.Windows.Media;

using System.Windows.Media.Animation;
using System.Globalization;
using System.Data.OleDb;
using System.Data;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices;
using System.Windows.Input;

namespace JalteNex
{
    /// <summary>
    /// Sequential layout keeps fields in declaration order. Nine Int32 fields and two Int16 fields
    /// give 9×4 + 2×2 = 40 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct BITMAPINFOHEADER
    {
        public Int32 biSize;
        public Int32 biWidth;
        public Int32 biHeight;
        public Int16 biPlanes;
        public Int16 biBitCount;
        public Int32 biCompression;
        public Int32 biSizeImage;
        public Int32 biXPelsPerMeter;
        public Int32 biYPelsPerMeter;
        public Int32 biClrUsed;
        public Int32 biClrImportant;
    }

    public static class Util
    {
        /// <summary>
        /// Efface le répertoire s'il existe sinon le crée
        /// </summary>
        /// <param name="path">Path absolu</param>
        public static void PurgeAndCreateDirectory(string path)
        {
            // After this step the directory exists, so enumerating it cannot fail for lack of a
            // folder.
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            // EnumerateFiles without a search option lists only top-level files, so subdirectories
            // and their contents remain.
            foreach (string file in Directory.EnumerateFiles(path))
                File.Delete(file);
        }

        /// <summary>
        /// Ecrire une chaine de carractères dans un contexe graphique
        /// </summary>
        /// <param name="dc">Contexe graphique</param>
        /// <param name="origin">point en haut à gauche de la chaine</param>
        /// <param name="str">chaine de carractères</param>
        /// <param name="fonte">Fonte</param>
        /// <param name="fonteTaille">Taille de la fonte</param>
        /// <param name="couleurFonte">Couleur de la fonte</param>
        /// <param name="align">Alignement</param>
        /// <param name="rotation">Rotation</param>
        public static void PrintString(DrawingContext dc,
            Point origin,
            string str,
            Typeface fonte,
            int fonteTaille,
            Color couleurFonte,
            TextAlignment align = TextAlignment.Left,
            double rotation = 0)
        {
            // The culture is fixed to fr-FR rather than the current one, and SizeOfString uses the
            // same settings, so measured and drawn text agree.
            FormattedText ft = new FormattedText(str,
            CultureInfo.GetCultureInfo("fr-FR"),
            FlowDirection.LeftToRight,
            fonte,
            fonteTaille,
            new SolidColorBrush(couleurFonte));
            ft.TextAlignment = align;
            // DrawText cannot rotate, so a nonzero angle (in degrees, as RotateTransform takes it)
            // switches to drawing the text as a geometry.
            if (rotation == 0)
                dc.DrawText(ft, origin);
            else
            {

                // The outline geometry sits where DrawText would place the text. It is then turned
                // about the same origin point and filled without a pen, so no stroke is drawn.
                Geometry geom = ft.BuildGeometry(origin);
                RotateTransform myTransform = new RotateTransform(rotation, origin.X, origin.Y); // base de la source (mais plus logique)
                geom.Transform = myTransform;
                dc.DrawGeometry(new SolidColorBrush(couleurFonte), null, geom);
            }
        }

        /// <summary>
        /// Taille de la chaine
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static Size SizeOfString(string str, Typeface fonte, int fonteTaille)
        {
            // The brush has no effect on size; only the string, font and size decide the result.
            FormattedText ft = new FormattedText(str,
            CultureInfo.GetCultureInfo("fr-FR"),
            FlowDirection.LeftToRight,
            fonte,
            fonteTaille,
            Brushes.Black);
            // Width and Height come from the formatted text's layout, so an empty string gives a
            // width of 0.
            return new Size(ft.Width, ft.Height);
        }

        public static Color RGB(int r, int g, int b)
        {
            // Casting an int to byte keeps only the low 8 bits in an unchecked context, so 300
            // gives 44 and -1 gives 255.
            return Color.FromRgb((byte)r, (byte)g, (byte)b);
        }

        public static Color gradient(double valeur, double min, double max, Color colorMin, Color colorMax)
        {
            // Only valeur is scaled, so min and max must be given in units 1000 times larger. For
            // example, valeur 0.5 with min 0 and max 1000 gives 500.
            valeur *= 1000;
            // prop is the position of valeur between min and max. Equal bounds give 0.5 to avoid
            // dividing by zero.
            var prop = max == min ? 0.5 : (valeur - min) / (max - min);
            // Each channel is a linear blend truncated to byte. With prop 0.5, black to red gives
            // R = 127 (127.5 truncated).
            var r = (byte)(colorMax.R * prop + colorMin.R * (1 - prop));
            var g = (byte)(colorMax.G * prop + colorMin.G * (1 - prop));
            var b = (byte)(colorMax.B * prop + colorMin.B * (1 - prop));

            return Color.FromRgb(r, g, b);
        }

        // Le format de clr est le suivant : R#G#B
        public static string ColorToString(Color clr)
        {
            // Alpha is not written, so (255,128,0) becomes "255#128#0". ColorFromString restores
            // it as fully opaque.
            return clr.R.ToString() + "#" + clr.G.ToString() + "#" + clr.B.ToString();
        }

        // Le format de clr est le suivant : R#G#B
        public static Color ColorFromString(string str)
        {
            // Fields after the third are ignored. Fewer than three fields throw
            // IndexOutOfRangeException, and non-numeric fields throw FormatException.
            var couleurS = str.Split('#');
            return Util.RGB(int.Parse(couleurS[0]), int.Parse(couleurS[1]), int.Parse(couleurS[2]));
        }


        /// <summary>
        /// Returns the file's bytes with true, or null with false when any exception occurs. The
        /// extension must equal "pdf" exactly, with no dot and in lower case, to take the first
        /// branch; both branches read the whole file.
        /// </summary>
        public static Tuple<bool, byte[]> ByteFromPdfOrImage(string fileName, string ext)
        {
            byte[] fileBytes = null;
            bool ok = true;
            try
            {
                if (ext == "pdf")
                {
                    byte[] buffer;
                    using (Stream stream = new FileStream(fileName, FileMode.Open))
                    {
                        buffer = new byte[stream.Length];
                        stream.Read(buffer, 0, buffer.Length);
                    }
                    fileBytes = buffer;
                }
                else
                {
                    FileInfo fileInfo = new FileInfo(fileName);
                    int numBytes = (int)fileInfo.Length;
                    using (FileStream fs = File.Open(fileName, FileMode.Open))
                    {
                        BinaryReader br = new BinaryReader(fs);
                        fileBytes = br.ReadBytes(numBytes);
                    }
                }
            }
            catch
            {
                // fileBytes is assigned only after a successful read, so a failure leaves it null.
                ok = false;
            }

            return new Tuple<bool, byte[]>(ok, fileBytes);
        }

        /// <summary>
        /// A null object gives null rather than an empty array. Every object in the graph must be
        /// marked serializable, or Serialize throws.
        /// </summary>
        public static byte[] ObjectToByteArray(Object obj)
        {
            if (obj == null)
                return null;
            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms = new MemoryStream();
            bf.Serialize(ms, obj);

            return ms.ToArray();
        }

        public static Object ByteArrayToObject(byte[] arrBytes)
        {
            // ByteArrayToObject reverses ObjectToByteArray.
            MemoryStream memStream = new MemoryStream();
            BinaryFormatter binForm = new BinaryFormatter();
            memStream.Write(arrBytes, 0, arrBytes.Length);
            // Write leaves the position at the end of the stream. Rewinding is needed so that
            // Deserialize reads from the first byte.
            memStream.Seek(0, SeekOrigin.Begin);
            return binForm.Deserialize(memStream);
        }

        public static string ByteToString(byte[] arrBytes)
        {
            // ASCII decodes one byte per character. The "U" variants use UTF-16 little-endian, two
            // bytes per character. Encoding to ASCII replaces characters above 127 with '?'.
            return Encoding.ASCII.GetString(arrBytes);
        }
        public static string ByteToStringU(byte[] arrBytes)
        {
            return Encoding.Unicode.GetString(arrBytes);
        }
        public static byte[] StringToByte(string str)
        {
            return Encoding.ASCII.GetBytes(str);
        }
        public static byte[] StringToByteU(string str)
        {
            return Encoding.Unicode.GetBytes(str);
        }

        /// <summary>
        /// Each pair becomes "[key=value]" in enumeration order, so {a:1, b:2} gives "[a=1][b=2]".
        /// </summary>
        public static string DicoToString(Dictionary<string, string> dico)
        {
            string res = "";
            foreach (var p in dico)
            {
                res += "[";
                res += p.Key;
                res += "=";
                res += p.Value;
                res += "]";
            }
            return res;
        }
        public static Dictionary<string, string> StringToDico(string s)
        {
            Dictionary<string, string> dico = new Dictionary<string, string>();
            // All '[' are removed, even inside keys and values, so a round trip keeps entries only
            // when keys and values hold no brackets.
            s = s.Replace("[", "");
            // Splitting on ']' yields one piece per entry; empty pieces are dropped.
            var l = s.Split(new string[] { "]" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var e in l)
            {
                // Splitting only at the first '=' lets values contain '='. For example, "[b=x=y]"
                // gives key "b" and value "x=y".
                var kv = e.Split(new char[] { '=' }, 2);
                // An entry with no '=' gets an empty value. A repeated key makes Add throw
                // ArgumentException.
                dico.Add(kv[0], kv.Length > 1 ? kv[1] : "");
            }

            return dico;
        }

        /// <summary>
        /// Returns the mean of the points.
        /// </summary>
        public static Point Barycentre(System.Windows.Media.PointCollection pts)
        {
            double x = 0, y = 0;
            foreach (var pt in pts)
            {
                x += pt.X;
                y += pt.Y;
            }
            // An empty collection skips the division and returns (0,0).
            if (pts.Count > 0)
            {
                 x /= pts.Count;
                 y /= pts.Count;
            }

            return new Point(x, y);
        }

        /// <summary>
        /// Like Barycentre, but each point is clamped into the rectangle first.
        /// </summary>
        public static Point BarycentreContraint(System.Windows.Media.PointCollection pts, double minX, double maxX, double minY, double maxY)
        {
            double x = 0, y = 0;
            foreach (var pt in pts)
            {
                double x1 = pt.X;
                double y1 = pt.Y;

                // The max check runs after the min check, so if min exceeds max, the max bound
                // wins. With bounds 0 to 10, a point (15, -3) counts as (10, 0).
                if (x1 < minX) { x1 = minX; }
                if (x1 > maxX) { x1 = maxX; }
                if (y1 < minY) { y1 = minY; }
                if (y1 > maxY) { y1 = maxY; }
                
                x += x1;
                y += y1;
            }
            if (pts.Count > 0)
            {
                x /= pts.Count;
                y /= pts.Count;
            }

            return new Point(x, y);
        }
    }
}
