/*
 * Reads an infrared spectrum from the text of a JCAMP-DX file into points. Header lines set the x
 * step and the x and y scale factors. A PEAK TABLE block or an XYDATA block, each ended by a line
 * containing END, supplies the values, and both kinds of block add to the same collection.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;


namespace Spectrosopie
{
    public static class SpectreUtil
    {
        /// <summary>
        /// Returns (false, message, empty points) on an empty or non-infrared file; otherwise Item1
        /// tells whether points were read and Item2 is empty.
        /// </summary>
        public static Tuple<bool, string, PointCollection> ParseJDX_IR(string fileStr)
        {
            bool simule = false;
            string msg = "";
            PointCollection valeurs = new PointCollection();
            if (fileStr.Length == 0)
            {
                return new Tuple<bool, string, PointCollection>(false, "Fichier vide", valeurs);
            }
            // Dots become commas so parsing works in a comma-decimal culture. Windows line ends
            // are normalised so the split on the newline character works for both formats, and
            // blank lines are dropped.
            fileStr = fileStr.Replace(".", ",");
            fileStr = fileStr.Replace("\r\n", "\n");  // fichier Linux
            const char EOL = '\n';
            string[] lines = fileStr.Split(new char[] { EOL }, StringSplitOptions.RemoveEmptyEntries);
            double deltaX = 0;
            double xfactor = 1;
            double yfactor = 1;
            for (int i = 0; i < lines.Count(); i++)
            {
                string line = lines[i];

                // controle que c'est le bon format
                if (line.Contains("DATATYPE") && !line.Contains("INFRARED") && !line.Contains("IR"))
                {
                    return new Tuple<bool, string, PointCollection>(false, "Le fichier ne contient pas de données infra-rouge", valeurs);
                }
                else
                {
                    double valeur;
                    if (line.Contains("DELTAX"))
                    {
                        // The value is the text after the first '='; if it does not parse, the
                        // previous value stays. Factors are applied as data lines are read, so
                        // they only affect blocks that come after them.
                        if (double.TryParse(line.Split(new char[] { '=' })[1], out valeur))
                        {
                            deltaX = valeur;
                        }
                    }
                    if (line.Contains("XFACTOR"))
                    {
                        if (double.TryParse(line.Split(new char[] { '=' })[1], out valeur))
                        {
                            xfactor = valeur;
                        }
                    }
                    if (line.Contains("YFACTOR"))
                    {
                        if (double.TryParse(line.Split(new char[] { '=' })[1], out valeur))
                        {
                            yfactor = valeur;
                        }
                    }

                    if (line.Contains("PEAK TABLE"))
                    {
                        // Each line up to one containing END holds an x and a y, and both are
                        // scaled. A line where either value fails to parse is skipped.
                        i++;
                        line = lines[i];
                        while (!line.Contains("END"))
                        {
                            string[] vals = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            double x, y;
                            if (double.TryParse(vals[0], out x) && double.TryParse(vals[1], out y))
                            {
                                valeurs.Add(new Point(x * xfactor, y * yfactor));
                            }
                            i++;
                            line = lines[i];
                        }
                    }

                    if (line.Contains("XYDATA"))
                    {
                        i++;
                        line = lines[i];
                        while (!line.Contains("END"))
                        {
                            string[] vals = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            double x;
                            double.TryParse(vals[0], out x);
                            x *= xfactor;
                            // The remaining tokens are consecutive y values at x, x + deltaX and
                            // so on; deltaX is added as read and is not multiplied by xfactor.
                            // Example: deltaX −4, xfactor 1 and the line "4000 10 12" give (4000,
                            // 10·yfactor) and (3996, 12·yfactor). A token that fails TryParse
                            // counts as 0.
                            for (int j = 1; j < vals.Count(); j++)
                            {
                                double y;
                                double.TryParse(vals[j], out y);
                                valeurs.Add(new Point(x, y* yfactor));
                                x += deltaX;
                            }

                            i++;
                            line = lines[i];
                        }
                    }
                }
            }
            simule = valeurs.Count > 0;
            return new Tuple<bool, string, PointCollection>(simule, msg, valeurs);
        }
    }
}
