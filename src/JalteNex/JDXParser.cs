using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;

namespace JalteNex
{
    /// <summary>
    /// Lecteur de fichiers JCAMP-DX (IR, RMN, UV-visible). Formes lues : ##XYDATA=(X++(Y..Y)) en
    /// AFFN ou compressé (SQZ, DIF, DUP), ##XYPOINTS= et ##PEAK TABLE=(XY..XY), et la première
    /// ##DATA TABLE= d'un ##NTUPLES. Chaque bloc de données est rendu sous une forme normalisée
    /// (en-têtes et ##XYPOINTS=(XY..XY), un point par ligne) que Decompile relit, y compris après
    /// le remplacement des points décimaux par des virgules que font les appelants.
    /// </summary>
    public class JDXParser
    {
        /// <summary>
        /// Lit and LitFichier overwrite these two fields, so each read discards what the previous
        /// read left for Tronque, Rec and Points.
        /// </summary>
        private JdxRec rec = new JdxRec();
        private List<Point> pts = new List<Point>();

        #region interface
        public Tuple<bool, StringCollection, PointCollection, JdxRec> ParseJDX_IR(string fileStr)
        {
            // A block is accepted when its DATA TYPE contains any of these strings. "INFRARED" in
            // this list is also what makes LitFichier convert ordinates to %T, so IR is the only
            // path with that conversion.
            return parse(fileStr, new string[] { "INFRARED", "IR" }, false);
        }

        public Tuple<bool, StringCollection, PointCollection, JdxRec> ParseJDX_IRFile(string fileName)
        {
            // A missing file reads as "", which LitFichier reports as "Fichier vide".
            return ParseJDX_IR(lire(fileName));
        }

        /// <summary>
        /// filtre : les spectres de plus de MaxPoints points sont réduits en gardant le maximum de
        /// chaque intervalle, ce qui conserve les pics.
        /// </summary>
        public Tuple<bool, StringCollection, PointCollection, JdxRec> ParseJDX_RMN(string fileStr, bool filtre)
        {
            return parse(fileStr, new string[] { "NMR", "RMN" }, filtre);
        }

        public Tuple<bool, StringCollection, PointCollection, JdxRec> ParseJDX_RMNFile(string fileName, bool filtre)
        {
            return ParseJDX_RMN(lire(fileName), filtre);
        }

        public Tuple<bool, StringCollection, PointCollection, JdxRec> ParseJDX_UV(string fileStr)
        {
            // UV blocks are neither thinned nor converted.
            return parse(fileStr, new string[] { "UV", "VIS" }, false);
        }

        /// <summary>
        /// Relit un bloc (normalisé ou brut) ; le bloc lu est gardé pour Tronque.
        /// </summary>
        public Tuple<bool, string, JdxRec, PointCollection> Decompile(string s)
        {
            string msg = Lit(s);
            // Success is an empty message. A failed read still returns the reset, empty rec and
            // pts.
            return new Tuple<bool, string, JdxRec, PointCollection>(msg == "", msg, rec, new PointCollection(pts));
        }

        /// <summary>
        /// Lecture d'un bloc par Decompile : rend "" si des points ont été lus, sinon le message.
        /// </summary>
        public string Lit(string s)
        {
            // These are reset before the empty check, so a failed read never leaves an earlier
            // block behind.
            rec = new JdxRec();
            pts = new List<Point>();
            if (string.IsNullOrEmpty(s))
                return "Données vides";
            // Sans aucun point dans le texte, les virgules sont des séparateurs décimaux.
            bool virgule = s.IndexOf('.') < 0;
            return lireBloc(s, virgule, ref rec, ref pts);
        }

        /// <summary>
        /// Le bloc lu en dernier (en-têtes, points), sans passer par PointCollection.
        /// </summary>
        public JdxRec Rec { get { return rec; } }
        public List<Point> Points { get { return pts; } }

        /// <summary>
        /// Garde les points du bloc décompilé entre min et max : rend (Info, Data).
        /// </summary>
        public Tuple<string, string> Tronque(double min, double max)
        {
            // The order of the bounds does not matter: Tronque(4000, 400) keeps x from 400 to 4000
            // inclusive.
            double a = Math.Min(min, max), b = Math.Max(min, max);
            List<Point> garde = pts.Where(p => p.X >= a && p.X <= b).ToList();
            // pts is replaced, so a second Tronque can only narrow the range further.
            pts = garde;
            majLimites(rec, pts);
            // The header text is compiled after majLimites, so it carries the new first and last x
            // and the new point count.
            return new Tuple<string, string>(rec.Compile(), normalise(rec, pts));
        }
        #endregion

        /// <summary>
        /// This limit is applied only when filtre is true, which only ParseJDX_RMN can pass.
        /// </summary>
        public const int MaxPoints = 8192;

        private static string lire(string fileName)
        {
            return File.Exists(fileName) ? File.ReadAllText(fileName) : "";
        }

        private Tuple<bool, StringCollection, PointCollection, JdxRec> parse(string fileStr, string[] types, bool filtre)
        {
            StringCollection textes = new StringCollection();
            // The points and record returned here are those of the first accepted block only;
            // textes holds all accepted blocks.
            string msg = LitFichier(fileStr, types, filtre, textes);
            return new Tuple<bool, StringCollection, PointCollection, JdxRec>(msg == "", textes, new PointCollection(pts), rec);
        }

        /// <summary>
        /// Lecture d'un fichier : chaque bloc du bon type va, normalisé, dans textes ; le premier
        /// est gardé (rec, pts), ordonnées IR en transmittance %. Rend "" si au moins un bloc a
        /// été lu, sinon le message, qui est aussi mis dans textes.
        /// </summary>
        public string LitFichier(string fileStr, string[] types, bool filtre, StringCollection textes)
        {
            rec = new JdxRec();
            pts = new List<Point>();
            if (string.IsNullOrEmpty(fileStr))
            {
                textes.Add("Fichier vide");
                return "Fichier vide";
            }
            // This default is replaced by the "wrong type" message once a readable block of
            // another type is met. Either message is returned only if no block at all is accepted.
            string erreur = "Le fichier ne contient pas de données lisibles";
            foreach (string bloc in blocs(fileStr))
            {
                JdxRec r = new JdxRec();
                List<Point> p = new List<Point>();
                // Blocks from a file are always read with '.' as the decimal point.
                string msg = lireBloc(bloc, false, ref r, ref p);
                if (msg != "")
                    continue;
                string type = r.spectype.ToUpperInvariant();
                // A block with no DATA TYPE is accepted whatever types is.
                if (type != "" && !types.Any(t => type.Contains(t)))
                {
                    erreur = "Le fichier ne contient pas de données " + types[0];
                    continue;
                }
                if (filtre && p.Count > MaxPoints)
                {
                    p = reduit(p, MaxPoints);
                    // Limits are recomputed because reduit changes the count and can drop the
                    // first and last points.
                    majLimites(r, p);
                }
                // IR : la page IR et les spectres de sa bibliothèque sont en transmittance %.
                if (types.Contains("INFRARED"))
                    p = pourcentT(r, p);
                // Only the first accepted block goes into rec and pts; later ones exist only as
                // text.
                if (textes.Count == 0)
                {
                    rec = r;
                    pts = p;
                }
                textes.Add(normalise(r, p));
            }
            if (textes.Count == 0)
            {
                // On failure the message becomes the single entry of textes.
                textes.Add(erreur);
                return erreur;
            }
            return "";
        }

        /// <summary>
        /// Découpe le fichier en blocs ##TITLE= ... ##END= (les blocs LINK imbriqués sont rendus
        /// séparément ; un bloc sans données est ignoré à la lecture).
        /// </summary>
        private static List<string> blocs(string texte)
        {
            List<string> liste = new List<string>();
            StringBuilder courant = null;
            // Line endings are unified so that CRLF, CR and LF files all split the same way.
            foreach (string ligne in texte.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n'))
            {
                string l = ligne.TrimStart();
                // A TITLE line restarts the buffer. Lines gathered since an earlier TITLE without
                // an END are therefore dropped, and outer lines after an inner END are skipped
                // until the next TITLE.
                if (l.StartsWith("##") && label(l) == "TITLE")
                    courant = new StringBuilder();
                if (courant == null)
                    continue;
                // The untrimmed line is kept; lireBloc trims it later.
                courant.Append(ligne).Append('\n');
                if (l.StartsWith("##") && label(l) == "END")
                {
                    liste.Add(courant.ToString());
                    courant = null;
                }
            }
            // A last block with no ##END= is still returned.
            if (courant != null)
                liste.Add(courant.ToString());
            return liste;
        }

        /// <summary>
        /// Nom d'un label JCAMP-DX sans espaces, tirets, barres ni soulignés, en majuscules.
        /// </summary>
        private static string label(string ligne)
        {
            int i = ligne.IndexOf('=');
            string l = (i < 0 ? ligne : ligne.Substring(0, i)).Trim().TrimStart('#');
            // "##DATA TYPE=" gives "DATATYPE" and "##X_UNITS=" gives "XUNITS". The '.' of
            // "##.OBSERVE FREQUENCY" is kept, and a ',' is turned back into '.', so ",OBSERVE
            // FREQUENCY" from a text whose points became commas still gives ".OBSERVEFREQUENCY".
            return new string(l.Where(c => c != ' ' && c != '-' && c != '/' && c != '_').ToArray()).Replace(',', '.').ToUpperInvariant();
        }

        /// <summary>
        /// Takes the text after the first '=', cuts it at a "$$" comment and trims it; a line
        /// without '=' gives "".
        /// </summary>
        private static string valeur(string ligne)
        {
            int i = ligne.IndexOf('=');
            string v = i < 0 ? "" : ligne.Substring(i + 1);
            int c = v.IndexOf("$$");
            if (c >= 0) v = v.Substring(0, c);
            return v.Trim();
        }

        /// <summary>
        /// Returns NaN instead of throwing, so callers test with IsNaN. In comma mode "1,5" gives
        /// 1.5; otherwise it gives NaN.
        /// </summary>
        private static double nombre(string s, bool virgule)
        {
            s = s.Trim();
            if (virgule) s = s.Replace(',', '.');
            double d;
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : double.NaN;
        }

        /// <summary>
        /// Lit un bloc : en-têtes dans r, points dans p. Rend "" si des points ont été lus.
        /// </summary>
        private static string lireBloc(string bloc, bool virgule, ref JdxRec r, ref List<Point> p)
        {
            string[] lignes = bloc.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            // NaN means the header was absent; the defaults are chosen after the loop.
            double firstx = double.NaN, lastx = double.NaN, deltax = double.NaN;
            double xfactor = 1, yfactor = 1;
            int npoints = 0;
            double[] ntFirst = null, ntLast = null, ntFactor = null;
            int[] ntDim = null;
            bool ntuples = false;
            List<double> ys = null;
            List<Point> paires = null;
            string forme = "";
            // i goes by ref into the data readers, which move it to the last data line, so the
            // loop resumes at the next label.
            for (int i = 0; i < lignes.Length; i++)
            {
                string ligne = lignes[i].Trim();
                // Data lines that were not consumed and lines of free text are skipped.
                if (!ligne.StartsWith("##"))
                    continue;
                string lab = label(ligne);
                string val = valeur(ligne);
                switch (lab)
                {
                    case "TITLE": r.title = sansDiese(val); break;
                    case "DATATYPE": r.spectype = sansDiese(val); break;
                    case "ORIGIN": r.origin = sansDiese(val); break;
                    case "OWNER": r.owner = sansDiese(val); break;
                    case "DATE":
                    case "LONGDATE": r.date = sansDiese(val); break;
                    case "TIME": r.time = sansDiese(val); break;
                    case "SPECTROMETERDATASYSTEM":
                    case "SPECTROMETER": r.spectrometer = sansDiese(val); break;
                    case "XUNITS": r.xunits = sansDiese(val); break;
                    case "YUNITS": r.yunits = sansDiese(val); break;
                    case "XFACTOR": xfactor = nombre(val, virgule); break;
                    case "YFACTOR": yfactor = nombre(val, virgule); break;
                    case "FIRSTX": firstx = nombre(val, virgule); break;
                    case "LASTX": lastx = nombre(val, virgule); break;
                    case "DELTAX": deltax = nombre(val, virgule); break;
                    case "NPOINTS": npoints = (int)nombre(val, virgule); break;
                    case "FIRSTY": r.firsty = nombre(val, virgule); break;
                    case "MAXY": r.maxy = nombre(val, virgule); break;
                    case "MINY": r.miny = nombre(val, virgule); break;
                    case ".OBSERVEFREQUENCY": r.frequence = nombre(val, virgule); break;
                    case ".SOLVENTNAME": r.solvant = sansDiese(val); break;
                    // UNITS is only used after NTUPLES has been seen, so a UNITS line placed
                    // before it is ignored.
                    case "NTUPLES": ntuples = true; r.ntuples = sansDiese(val); break;
                    // In NTUPLES each list holds one value per variable: index 0 is X and index 1
                    // is Y.
                    case "FIRST": ntFirst = liste(val, virgule); break;
                    case "LAST": ntLast = liste(val, virgule); break;
                    case "FACTOR": ntFactor = liste(val, virgule); break;
                    case "VARDIM": ntDim = liste(val, virgule).Select(d => (int)d).ToArray(); break;
                    case "UNITS":
                        if (ntuples)
                        {
                            // For example, "HZ, ARBITRARY UNITS" gives xunits "HZ" and yunits
                            // "ARBITRARY UNITS".
                            string[] u = val.Split(',');
                            if (u.Length > 1) { r.xunits = u[0].Trim(); r.yunits = u[1].Trim(); }
                        }
                        break;
                    case "XYDATA":
                    case "DATATABLE":
                        // Once a table has been read, even an empty one, later tables of the block
                        // are ignored.
                        if (ys != null || paires != null)
                            break;  // seule la première table (partie réelle) est lue
                        forme = val;
                        // Spaces are removed first, so "(XY..XY)" and "(XY.. XY)" both count as
                        // pairs. Any other form is decoded as (X++(Y..Y)).
                        if (val.Replace(" ", "").Contains("(XY..XY)"))
                            paires = lirePaires(lignes, ref i, virgule);
                        else
                            ys = lireOrdonnees(lignes, ref i, virgule);
                        break;
                    case "XYPOINTS":
                    case "PEAKTABLE":
                        if (ys != null || paires != null)
                            break;
                        forme = val;
                        paires = lirePaires(lignes, ref i, virgule);
                        break;
                }
            }
            if (ntuples)
            {
                // NTUPLES values override XFACTOR, YFACTOR, FIRSTX and LASTX whatever their order
                // in the block.
                if (ntFactor != null && ntFactor.Length > 1) { xfactor = ntFactor[0]; yfactor = ntFactor[1]; }
                if (ntFirst != null && ntFirst.Length > 0) firstx = ntFirst[0];
                if (ntLast != null && ntLast.Length > 0) lastx = ntLast[0];
                if (ntDim != null && ntDim.Length > 0) npoints = ntDim[0];
            }
            r.xyData = sansDiese(forme);
            // Both factors are already applied to the points, so the record keeps 1.
            r.xfactor = 1.0;
            r.yfactor = 1.0;
            p = new List<Point>();
            if (ys != null && ys.Count > 0)
            {
                int n = ys.Count;
                // For equally spaced y, x comes from FIRSTX and LASTX unscaled, and only y is
                // multiplied by yfactor.
                if (double.IsNaN(firstx)) firstx = 0;
                double dx;
                // For example, FIRSTX 4000, LASTX 400 and 3601 values give dx = -3600/3600 = -1.
                // Without LASTX, DELTAX is used, and failing that, a step of 1.
                if (!double.IsNaN(lastx) && n > 1)
                    dx = (lastx - firstx) / (n - 1);
                else if (!double.IsNaN(deltax))
                    dx = deltax;
                else
                    dx = 1;
                for (int k = 0; k < n; k++)
                    p.Add(new Point(firstx + k * dx, ys[k] * yfactor));
            }
            else if (paires != null)
            {
                foreach (Point q in paires)
                    p.Add(new Point(q.X * xfactor, q.Y * yfactor));
            }
            if (p.Count == 0)
                return "Aucune donnée dans le bloc";
            // RMN en Hz : conversion en ppm par la fréquence d'observation (MHz).
            if (r.xunits.ToUpperInvariant().Contains("HZ") && r.frequence > 0)
            {
                List<Point> ppm = new List<Point>();
                foreach (Point q in p)
                    ppm.Add(new Point(q.X / r.frequence, q.Y));
                p = ppm;
                r.xunits = "PPM";
            }
            majLimites(r, p);
            return "";
        }

        private static string sansDiese(string s)
        {
            return s.Replace("#", "");
        }

        /// <summary>
        /// In comma mode commas are decimals, so ';' separates the list. Otherwise "4000,400" gives
        /// [4000, 400].
        /// </summary>
        private static double[] liste(string val, bool virgule)
        {
            // Les listes de NTUPLES sont séparées par des virgules.
            return val.Split(virgule ? new char[] { ';' } : new char[] { ',' })
                .Select(v => nombre(v, virgule)).ToArray();
        }

        /// <summary>
        /// firstx and lastx are the first and last points in list order, not the extremes. With no
        /// points only npoints (0) is updated.
        /// </summary>
        private static void majLimites(JdxRec r, List<Point> p)
        {
            r.npoints = p.Count;
            if (p.Count == 0)
                return;
            r.firstx = p[0].X;
            r.lastx = p[p.Count - 1].X;
            r.firsty = p[0].Y;
            r.maxy = p.Max(q => q.Y);
            r.miny = p.Min(q => q.Y);
        }

        /// <summary>
        /// (XY..XY) : paires x, y jusqu'au prochain label.
        /// </summary>
        private static List<Point> lirePaires(string[] lignes, ref int i, bool virgule)
        {
            List<Point> l = new List<Point>();
            // Reading stops before the next "##" line, which the caller then handles as a label.
            while (i + 1 < lignes.Length && !lignes[i + 1].TrimStart().StartsWith("##"))
            {
                i++;
                string ligne = lignes[i];
                int c = ligne.IndexOf("$$");
                if (c >= 0) ligne = ligne.Substring(0, c);
                // En virgule décimale les paires sont séparées par des blancs ou ';'.
                char[] sep = virgule ? new char[] { ' ', '\t', ';' } : new char[] { ' ', '\t', ',', ';' };
                double[] v = ligne.Split(sep, StringSplitOptions.RemoveEmptyEntries)
                    .Select(t => nombre(t, virgule)).Where(d => !double.IsNaN(d)).ToArray();
                // Tokens that do not parse are removed before pairing, and an odd last value is
                // dropped.
                for (int k = 0; k + 1 < v.Length; k += 2)
                    l.Add(new Point(v[k], v[k + 1]));
            }
            return l;
        }

        private enum JETON { AFFN, SQZ, DIF, DUP }

        /// <summary>
        /// (X++(Y..Y)) : chaque ligne donne une abscisse puis des ordonnées en AFFN ou ASDF. En
        /// forme DIF, la dernière ordonnée d'une ligne est répétée en tête de la suivante (contrôle)
        /// et n'est comptée qu'une fois.
        /// </summary>
        private static List<double> lireOrdonnees(string[] lignes, ref int i, bool virgule)
        {
            List<double> ys = new List<double>();
            bool finEnDif = false;
            while (i + 1 < lignes.Length && !lignes[i + 1].TrimStart().StartsWith("##"))
            {
                i++;
                List<Tuple<JETON, string>> jetons = decoupe(lignes[i], virgule);
                // A line without an X and at least one Y is skipped, and the DIF state of the
                // previous line carries over.
                if (jetons.Count < 2)
                    continue;
                double y = double.NaN;
                double diff = 0;
                bool dernierDif = false;
                // The previous line ended in DIF, so the first value here is the check value: it
                // resets y but is not added again.
                bool controle = finEnDif;
                for (int k = 1; k < jetons.Count; k++)
                {
                    JETON type = jetons[k].Item1;
                    // Token text is already in '.' form, so comma mode is not needed here.
                    double v = nombre(jetons[k].Item2, false);
                    switch (type)
                    {
                        case JETON.AFFN:
                        case JETON.SQZ:
                            y = v;
                            dernierDif = false;
                            if (controle) { controle = false; continue; }
                            ys.Add(y);
                            break;
                        case JETON.DIF:
                            diff = v;
                            // A DIF adds to the last y. For example, "A J" gives 1, then 2.
                            y += diff;
                            dernierDif = true;
                            ys.Add(y);
                            break;
                        case JETON.DUP:
                            // DUP n repeats the previous token n times in all, so it adds n-1
                            // values. After a DIF each repeat adds the difference again: "A J T"
                            // gives 1, 2, 3.
                            for (int n = 1; n < (int)v; n++)
                            {
                                if (dernierDif) y += diff;
                                ys.Add(y);
                            }
                            break;
                    }
                }
                // DUP leaves dernierDif as it was, so a line ending "J T" still counts as ending
                // in DIF.
                finEnDif = dernierDif;
            }
            return ys;
        }

        /// <summary>
        /// Découpe une ligne en valeurs : chiffres AFFN (signe, point, exposant), caractères SQZ
        /// (@A-I a-i), DIF (%J-R j-r) et DUP (S-Z s).
        /// </summary>
        private static List<Tuple<JETON, string>> decoupe(string ligne, bool virgule)
        {
            List<Tuple<JETON, string>> l = new List<Tuple<JETON, string>>();
            int c = ligne.IndexOf("$$");
            if (c >= 0) ligne = ligne.Substring(0, c);
            JETON type = JETON.AFFN;
            StringBuilder sb = new StringBuilder();
            // Closes the current token. A lone "+" or "-" is dropped.
            Action fin = () =>
            {
                if (sb.Length > 0 && sb.ToString() != "+" && sb.ToString() != "-")
                    l.Add(new Tuple<JETON, string>(type, sb.ToString()));
                sb.Clear();
            };
            for (int k = 0; k < ligne.Length; k++)
            {
                char ch = ligne[k];
                int chiffre;
                // In comma mode a comma is a decimal only inside a number; a leading comma
                // separates tokens.
                if (char.IsDigit(ch) || ch == '.' || (virgule && ch == ',' && sb.Length > 0))
                {
                    sb.Append(ch == ',' ? '.' : ch);
                }
                else if ((ch == 'E' || ch == 'e') && type == JETON.AFFN && sb.Length > 0 && k + 1 < ligne.Length
                    && (char.IsDigit(ligne[k + 1]) || ligne[k + 1] == '+' || ligne[k + 1] == '-'))
                {
                    sb.Append('E');
                    k++;
                    sb.Append(ligne[k]);
                }
                else if (ch == '+' || ch == '-')
                {
                    fin();
                    type = JETON.AFFN;
                    sb.Append(ch);
                }
                else if ((chiffre = sqz(ch)) != int.MinValue)
                {
                    fin();
                    type = JETON.SQZ;
                    sb.Append(chiffre);
                }
                else if ((chiffre = dif(ch)) != int.MinValue)
                {
                    fin();
                    type = JETON.DIF;
                    sb.Append(chiffre);
                }
                else if ((chiffre = dup(ch)) != int.MinValue)
                {
                    fin();
                    type = JETON.DUP;
                    sb.Append(chiffre);
                }
                else
                {
                    fin();
                    type = JETON.AFFN;
                }
            }
            fin();
            return l;
        }

        private static int sqz(char c)
        {
            if (c == '@') return 0;
            if (c >= 'A' && c <= 'I') return c - 'A' + 1;
            if (c >= 'a' && c <= 'i') return -(c - 'a' + 1);
            return int.MinValue;
        }

        /// <summary>
        /// '%' is 0, J to R are 1 to 9 and j to r are -1 to -9.
        /// </summary>
        private static int dif(char c)
        {
            if (c == '%') return 0;
            if (c >= 'J' && c <= 'R') return c - 'J' + 1;
            if (c >= 'j' && c <= 'r') return -(c - 'j' + 1);
            return int.MinValue;
        }

        /// <summary>
        /// S to Z are 1 to 8 and 's' is 9.
        /// </summary>
        private static int dup(char c)
        {
            if (c >= 'S' && c <= 'Z') return c - 'S' + 1;
            if (c == 's') return 9;
            return int.MinValue;
        }

        /// <summary>
        /// Ordonnées IR en transmittance % : TRANSMITTANCE (0 à 1) × 100, ABSORBANCE 100·10^-A ;
        /// une autre unité (%T, PERCENT TRANSMITTANCE) est gardée telle quelle.
        /// </summary>
        private static List<Point> pourcentT(JdxRec r, List<Point> p)
        {
            string u = r.yunits.ToUpperInvariant();
            if (u.Contains("ABSORBANCE"))
                p = p.Select(q => new Point(q.X, 100 * Math.Pow(10, -q.Y))).ToList();
            else if (u.Contains("TRANSMITTANCE") && !u.Contains("PERCENT"))
                p = p.Select(q => new Point(q.X, 100 * q.Y)).ToList();
            else
                return p;
            // Units are rewritten and limits recomputed only when y has been converted.
            r.yunits = "%T";
            majLimites(r, p);
            return p;
        }

        /// <summary>
        /// Réduit à n points en gardant, dans chaque intervalle, le point d'ordonnée maximale.
        /// </summary>
        private static List<Point> reduit(List<Point> p, int n)
        {
            List<Point> r = new List<Point>();
            // For example, 10000 points reduced to 8192 give a step of about 1.22. Interval k
            // covers indices from floor(k·step) up to floor((k+1)·step), and since the count
            // exceeds n each interval holds at least one point.
            double pas = (double)p.Count / n;
            for (int k = 0; k < n; k++)
            {
                int a = (int)(k * pas), b = Math.Min(p.Count, (int)((k + 1) * pas));
                Point m = p[a];
                for (int j = a + 1; j < b; j++)
                    if (p[j].Y > m.Y) m = p[j];
                r.Add(m);
            }
            return r;
        }

        private static string normalise(JdxRec r, List<Point> p)
        {
            // Numbers use the invariant culture and "R", so a re-read block gives back the same
            // doubles.
            CultureInfo ci = CultureInfo.InvariantCulture;
            StringBuilder sb = new StringBuilder();
            sb.Append("##TITLE=").Append(r.title).Append('\n');
            sb.Append("##JCAMP-DX=4.24\n");
            sb.Append("##DATA TYPE=").Append(r.spectype).Append('\n');
            if (r.origin != "") sb.Append("##ORIGIN=").Append(r.origin).Append('\n');
            if (r.owner != "") sb.Append("##OWNER=").Append(r.owner).Append('\n');
            sb.Append("##XUNITS=").Append(r.xunits).Append('\n');
            sb.Append("##YUNITS=").Append(r.yunits).Append('\n');
            if (r.frequence > 0) sb.Append("##.OBSERVE FREQUENCY=").Append(r.frequence.ToString("R", ci)).Append('\n');
            // The solvent line is left out when the solvent is "?".
            if (r.solvant != "?") sb.Append("##.SOLVENT NAME=").Append(r.solvant).Append('\n');
            sb.Append("##NPOINTS=").Append(p.Count).Append('\n');
            // Points are always written as space-separated pairs, one per line. lirePaires reads
            // these in both decimal modes because the space is a separator in each.
            sb.Append("##XYPOINTS=(XY..XY)\n");
            foreach (Point q in p)
                sb.Append(q.X.ToString("R", ci)).Append(' ').Append(q.Y.ToString("R", ci)).Append('\n');
            sb.Append("##END=\n");
            return sb.ToString();
        }
    }
}
