using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ChimPackPro
{
    public class WikiLigne
    {
        public String Info { get; set; }
        public String Comment { get; set; }
        public WikiLigne()
        {
            Info = "";
            Comment = "";
        }
        public WikiLigne(String info = "", String comment = "")
        {
            Info = info;
            Comment = comment;
        }
        public WikiLigne(double valeur, String comment = "")
        {
            // ToString uses the current culture, and so does the parse in Valeur.
            Info = valeur.ToString();
            Comment = comment;
        }
        public WikiLigne(WikiLigne other)
        {
            Info = other.Info;
            Comment = other.Comment;
        }
        public double Valeur
        {
            get
            {
                double result = 0;
                // Turns '.' into ',' before parsing with the current culture, and text that does
                // not parse gives 0.
                double.TryParse(Info.Replace(".", ","), out result);
                return result;
            }
        }
        /// <summary>
        /// Yields "info$comment", or only the info when the comment is empty, e.g. ("12", "g")
        /// gives "12$g".
        /// </summary>
        public string Compile()
        {
            string res = Info;
            if (!String.IsNullOrEmpty(Comment))
            {
                res += "$" + Comment;
            }
            return res;
        }
        public void DeCompile(string s)
        {
          
            // Text after a second '$' is dropped, and an empty string gives an empty info and an
            // empty comment.
            string[] split = s.Split(new char[] { '$' });
            Info = split.Count() > 0 ? split[0] : "";
            Comment = split.Count() > 1 ? split[1] : "";
        }
    }

    public class WikiDico: Dictionary<String, WikiLigne>
    {
        public WikiDico()
        {

        }
        public void Add(String key, String info, String comment = "")
        {
            base.Add(key, new WikiLigne(info, comment));
        }
        public void Add(String key, double valeur, String comment = "")
        {
            base.Add(key, new WikiLigne(valeur, comment));
        }
        /// <summary>
        /// Writes key$info or key$info$comment for each entry, joined by '#': entries a→("1","")
        /// and b→("2","x") give "a$1#b$2$x".
        /// </summary>
        public string Compile()
        {
            StringBuilder sbu = new StringBuilder();
            bool first = true;
            foreach (KeyValuePair<string, WikiLigne> kv in this)
            {
                string s = "";
                if (first)
                {
                    first = false;
                }
                else
                {
                    s += "#";
                }
                s += kv.Key + "$" + kv.Value.Compile();
                sbu.Append(s);
            }
            return sbu.ToString();
        }
        /// <summary>
        /// Empty segments are skipped. Add throws on a key already present, and the count returned
        /// includes entries that were there before the call.
        /// </summary>
        public int DeCompile(string s)
        {
            
            string[] split = s.Split(new char[] { '#' });
            foreach (String ss in split)
            {
                if (!String.IsNullOrEmpty(ss))
                {
                    string[] splitinfo = ss.Split(new char[] { '$' });
                    this.Add(splitinfo[0], splitinfo.Count() > 1 ? splitinfo[1] : "", splitinfo.Count() > 2 ? splitinfo[2] : "");
                }
            }
            return this.Count();
        }
    }

    public static class WikipediaParser
    {
        //file , nom du fichier html, good initialisé à faux, recevra vrai si succès
        public static WikiDico ParseInfoBox(String file, out Boolean good)
        {
            good = false;
            WikiDico resu = new WikiDico();




            good = true;
            return resu;
        }
    }
}
