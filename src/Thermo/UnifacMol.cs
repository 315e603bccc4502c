/*
 * Extends CorpsPur with parallel lists of group names and their multiplicities, filled by parsing
 * the UnifacGroups string. The copy constructor from another UnifacMol copies both lists, while
 * the one from a plain CorpsPur starts them empty.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Thermo {
    public class UnifacMol: CorpsPur {

        public StringCollection Groups { get; set; }
        public List<int> Multiplicite { get; set; }

        public UnifacMol(): base() {
            Groups = new StringCollection();
            Multiplicite = new List<int>();
        }
        public UnifacMol(CorpsPur other): base(other) {
            Groups = new StringCollection();
            Multiplicite = new List<int>();
        }
        public UnifacMol(UnifacMol other): base(other) {
            Groups = new StringCollection();
            foreach (string s in other.Groups) Groups.Add(s);
            Multiplicite = new List<int>(other.Multiplicite);
        }

        /// <summary>
        /// Splits on '+' and each term on '*', count first: "2*CH3+CH2" adds CH3 with 2 and CH2
        /// with 1. A second call appends to the existing lists; it returns false only for a null or
        /// empty string.
        /// </summary>
        public bool ParseGroups() {
            if (String.IsNullOrEmpty(UnifacGroups)) return false;
            string[] tmp = UnifacGroups.Split('+');
            foreach (string str in tmp) {         
                if (str.Contains("*")) {
                    string[] a_b = str.Split('*');
                    Groups.Add(a_b[1]);
                    Multiplicite.Add(int.Parse(a_b[0]));
                } else {
                    Groups.Add(str);
                    Multiplicite.Add(1);
                }
            }
            return true;
        }

    }
}
