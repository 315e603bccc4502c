/*
 * Renders chemical formulas and simple markup as WPF paragraphs. String2Paragraph first runs
 * pretraite, which inserts <[down]…/> and <[up]…/> tags around subscripts and charges. It then
 * cuts the string into plain text and tagged pieces, turning each tag into a subscript,
 * superscript, bold or Symbol-font span. Grec, Indice and Exposant build the same tags directly,
 * and oldRichText returns the tagged string without building a paragraph.
 */
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace JalteNex
{
    public class RichTextUtil
    {
        /// <summary>
        /// Turns plain formula text into the &lt;[tag]text/&gt; markup that String2Paragraph reads.
        /// Order matters: each Replace also sees the markup added by earlier ones. The H10–H29
        /// rules run before the single-digit H rules, so "H12" becomes "H&lt;[down]12/&gt;".
        /// "H2SO4" has been rewritten by the element rules before its own rule runs.
        /// </summary>
        private static string pretraite(string src)
        {
            // Each carbon digit is tagged separately, so "C12" becomes "C<[down]1/>2" until the
            // regex after the O rules joins it.
            src = src.Replace("C0", "C<[down]0/>");
            src = src.Replace("C1", "C<[down]1/>");
            src = src.Replace("C2", "C<[down]2/>");
            src = src.Replace("C3", "C<[down]3/>");
            src = src.Replace("C4", "C<[down]4/>");
            src = src.Replace("C5", "C<[down]5/>");
            src = src.Replace("C6", "C<[down]6/>");
            src = src.Replace("C7", "C<[down]7/>");
            src = src.Replace("C8", "C<[down]8/>");
            src = src.Replace("C9", "C<[down]9/>");

            src = src.Replace("H10", "H<[down]10/>");
            src = src.Replace("H11", "H<[down]11/>");
            src = src.Replace("H12", "H<[down]12/>");
            src = src.Replace("H13", "H<[down]13/>");
            src = src.Replace("H14", "H<[down]14/>");
            src = src.Replace("H15", "H<[down]15/>");
            src = src.Replace("H16", "H<[down]16/>");
            src = src.Replace("H17", "H<[down]17/>");
            src = src.Replace("H18", "H<[down]18/>");
            src = src.Replace("H19", "H<[down]19/>");
            src = src.Replace("H20", "H<[down]20/>");
            src = src.Replace("H21", "H<[down]21/>");
            src = src.Replace("H22", "H<[down]22/>");
            src = src.Replace("H23", "H<[down]23/>");
            src = src.Replace("H24", "H<[down]24/>");
            src = src.Replace("H25", "H<[down]25/>");
            src = src.Replace("H26", "H<[down]26/>");
            src = src.Replace("H27", "H<[down]27/>");
            src = src.Replace("H28", "H<[down]28/>");
            src = src.Replace("H29", "H<[down]29/>");
            src = src.Replace("H0", "H<[down]0/>");
            src = src.Replace("H1", "H<[down]1/>");
            src = src.Replace("H2", "H<[down]2/>");
            src = src.Replace("H3", "H<[down]3/>");
            src = src.Replace("H4", "H<[down]4/>");
            src = src.Replace("H5", "H<[down]5/>");
            src = src.Replace("H6", "H<[down]6/>");
            src = src.Replace("H7", "H<[down]7/>");
            src = src.Replace("H8", "H<[down]8/>");
            src = src.Replace("H9", "H<[down]9/>");

            src = src.Replace("O0", "O<[down]0/>");
            src = src.Replace("O1", "O<[down]1/>");
            src = src.Replace("O2", "O<[down]2/>");
            src = src.Replace("O3", "O<[down]3/>");
            src = src.Replace("O4", "O<[down]4/>");
            src = src.Replace("O5", "O<[down]5/>");
            src = src.Replace("O6", "O<[down]6/>");
            src = src.Replace("O7", "O<[down]7/>");
            src = src.Replace("O8", "O<[down]8/>");
            src = src.Replace("O9", "O<[down]9/>");
            // Joins a one-digit C or O subscript with the digit that follows, so "O<[down]1/>2"
            // becomes "O<[down]12/>". Only one extra digit is absorbed, and N and V subscripts are
            // tagged after this step, so they are not joined.
            src = Regex.Replace(src, @"([CO])<\[down\](\d)/>(\d)", "$1<[down]$2$3/>");

            src = src.Replace("N0", "N<[down]0/>");
            src = src.Replace("N1", "N<[down]1/>");
            src = src.Replace("N2", "N<[down]2/>");
            src = src.Replace("N3", "N<[down]3/>");
            src = src.Replace("N4", "N<[down]4/>");
            src = src.Replace("N5", "N<[down]5/>");
            src = src.Replace("N6", "N<[down]6/>");
            src = src.Replace("N7", "N<[down]7/>");
            src = src.Replace("N8", "N<[down]8/>");
            src = src.Replace("N9", "N<[down]9/>");

            // Only V0 to V2 are tagged; other digits after V stay plain text.
            src = src.Replace("V0", "V<[down]0/>");
            src = src.Replace("V1", "V<[down]1/>");
            src = src.Replace("V2", "V<[down]2/>");

            src = src.Replace("NH4Cl", "NH<[down]4/>Cl");
            src = src.Replace("NH3", "NH<[down]3/>");
            src = src.Replace("HNO3", "HNO<[down]3/>");
            src = src.Replace("H2SO4", "H<[down]2/>SO<[down]4/>");
            src = src.Replace("H2CO3", "H<[down]2/>CO<[down]3/>");
            src = src.Replace("H3PO4", "H<[down]3/>PO<[down]4/>");

            src = src.Replace("CH3", "CH<[down]3/>");
            src = src.Replace("CH2", "CH<[down]2/>");
            // H+, HO- and OH- get superscript charges; for example, "OH-" becomes "OH<[up]-/>".
            src = src.Replace("H+", "H<[up]+/>");
            src = src.Replace("HO-", "HO<[up]-/>");
            src = src.Replace("OH-", "OH<[up]-/>");
            src = src.Replace("Cl2", "Cl<[down]2/>");

            // Charges after a closing parenthesis are tagged before the plain ")digit" subscripts
            // below. In the other order, ")2+" would become ")<[down]2/>+" instead of
            // ")<[up]2+/>". ")+" cannot match inside ")2+", so the single-sign rules can come
            // first.
            src = src.Replace(")+", ")<[up]+/>");
            src = src.Replace(")2+", ")<[up]2+/>");
            src = src.Replace(")3+", ")<[up]3+/>");
            src = src.Replace(")4+", ")<[up]4+/>");
            src = src.Replace(")5+", ")<[up]5+/>");
            src = src.Replace(")6+", ")<[up]6+/>");
            src = src.Replace(")-", ")<[up]-/>");
            src = src.Replace(")2-", ")<[up]2-/>");
            src = src.Replace(")3-", ")<[up]3-/>");
            src = src.Replace(")4-", ")<[up]4-/>");
            src = src.Replace(")5-", ")<[up]5-/>");
            src = src.Replace(")6-", ")<[up]6-/>");

            // on met tt le reste en indice
            src = src.Replace(")2", ")<[down]2/>");
            src = src.Replace(")3", ")<[down]3/>");
            src = src.Replace(")4", ")<[down]4/>");
            src = src.Replace(")5", ")<[down]5/>");
            src = src.Replace(")6", ")<[down]6/>");

            return src;
        }

        /// <summary>
        /// Wraps txt in a symbol tag so that String2Paragraph draws it in the Symbol font.
        /// </summary>
        public static string Grec(string txt)
        {
            return "<[symbol]" + txt + "/>";
        }
        public static string Indice(string txt)
        {
            return "<[down]" + txt + "/>";
        }
        public static string Exposant(string txt)
        {
            return "<[up]" + txt + "/>";
        }
        /// <summary>
        /// Combines the three tag builders: a Symbol-font "D", subscript "f", txt, then superscript
        /// "0".
        /// </summary>
        public static string GrandeurFormation(string txt)
        {
            return Grec("D")+Indice("f")+txt+Exposant("0");
        }

        /// <summary>
        /// Returns markup, not plain text: the exponent is a tag that String2Paragraph turns into a
        /// superscript.
        /// </summary>
        public static string KJouleParMole
        {
            get { return "kJ.mol" + Exposant("-1"); }
        }

        /// <summary>
        /// Parses left to right with indice as the cursor; each pass emits either the rest of the
        /// string, the text before the next "&lt;[", or one tag. Tags do not nest: a tag's content
        /// runs from "]" to the first "/&gt;". For example, "H2O" becomes "H&lt;[down]2/&gt;O" and
        /// yields a Run "H", a subscript span "2" and the text "O".
        /// </summary>
        public static Paragraph String2Paragraph(string src, TextAlignment alignment = TextAlignment.Center)
        {
            // pretraite runs on every input, so raw formulas need no markup. Tag names are
            // lowercase and are not touched by its uppercase-letter rules.
            src = pretraite(src);
            Paragraph p = new Paragraph();
            p.FontFamily = new FontFamily("Verdana");
            p.TextAlignment = alignment;

            int indice = 0;

            // premier only changes how the first plain piece is added; later pieces use the string
            // overload of Inlines.Add.
            bool premier = true;
            while (indice < src.Length)
            {
                int indiceSuivant = src.IndexOf("<[", indice);
                if (indiceSuivant == -1)
                {
                    string valPrec = src.Substring(indice,
                        src.Length - indice);
                    if (!string.IsNullOrEmpty(valPrec))
                    {
                        if (premier)
                        { p.Inlines.Add(new Run(valPrec)); premier = false; }
                        else
                            p.Inlines.Add(valPrec);
                    }
                    indice = src.Length;
                }
                else
                    if (indiceSuivant > indice)
                    {
                        string valPrec = src.Substring(indice, indiceSuivant - indice);
                        if (premier)
                        {
                            p.Inlines.Add(new Run(valPrec));
                            premier = false;
                        }

                        else
                            p.Inlines.Add(valPrec);
                        indice = indiceSuivant;
                    }
                    else
                    {
                        // indiceFin ends the tag name and indiceFermeBalise ends its content; the
                        // name is the text between "<[" and "]", for example "down".
                        int indiceFin = src.IndexOf("]", indiceSuivant);
                        int indiceFermeBalise = src.IndexOf("/>", indiceSuivant);
                        if(indiceFermeBalise<0)
                            indiceFermeBalise = src.IndexOf(">", indiceSuivant);


                        string valOk = src.Substring(indiceFin + 1,
                              indiceFermeBalise - indiceFin - 1);
                        string balise = src.Substring(indice+2, indiceFin - indice - 2);
                        // Unknown tag names fall to the default case and keep only their content,
                        // as plain text.
                        switch (balise)
                        {
                            case "symbol":
                                Span s = new Span();
                                s.FontFamily = new FontFamily("Symbol");
                                s.Inlines.Add(valOk);
                                p.Inlines.Add(s);
                                break;
                            case "bold":
                                Bold b = new Bold();
                                b.Inlines.Add(valOk);
                                p.Inlines.Add(b);
                                break;
                            case "up":
                                Span u = new Span();
                                u.Inlines.Add(valOk);
                                u.BaselineAlignment = BaselineAlignment.Superscript;
                                // Subscripts and superscripts are drawn 2 units smaller than the
                                // paragraph font.
                                u.FontSize = p.FontSize - 2;
                                p.Inlines.Add(u);
                                break;
                            case "down":
                                Span d = new Span();
                                d.Inlines.Add(valOk);
                                d.BaselineAlignment = BaselineAlignment.Subscript;
                                d.FontSize = p.FontSize - 2;
                                p.Inlines.Add(d);
                                break;
                            default:
                                p.Inlines.Add(valOk);
                                break;
                        }

                        // Skips the two characters of "/>" so that scanning resumes right after
                        // the tag.
                        indice = indiceFermeBalise + 2;
                    }
            }

            return p;
        }
        /// <summary>
        /// Returns the tagged string from pretraite, not a paragraph.
        /// </summary>
        public static string oldRichText(string formule)
        {
            return pretraite(formule);
        }
    }
}
