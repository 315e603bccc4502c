using System;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using TelbeTra;
using TelbeTra.Geometrie;
using System.Collections.Specialized;
using System.Windows.Media.Media3D;

namespace TelbeTra.Cycle
{
    /// <summary>
    /// One step of a cycle. The first group of fields describes the change, the read-only group
    /// holds the resolved state, and Build produces the 3D complex before and after the step.
    /// </summary>
    public class StepCycle
    {
        #region Attributs de la classe



        /// <summary>
        /// Molécule en début d'étape
        /// </summary>
        public string Entre { get; set; }

        /// <summary>
        /// Molécule en fin d'étape
        /// </summary>
        public string Sort { get; set; }

        /// <summary>
        /// Géométrie du complexe modifiée après l'étape.
        /// La valeur AUCUNE correspond à "pas de changement"
        /// </summary>
        public GEOMETRIE_COMPLEXE ModifGeometrie { get; set; }


        /// <summary>
        ///  Modification du premier substituant du complexe.
        ///  La valeur vide correspond à "pas de changement"
        /// </summary>
        public string Modif1 { get; set; }

        /// <summary>
        ///  Modification du deuxième substituant du complexe.
        ///  La valeur vide correspond à "pas de changement"
        /// </summary>
        public string Modif2 { get; set; }

        /// <summary>
        ///  Modification du troisième substituant du complexe.
        ///  La valeur vide correspond à "pas de changement"
        /// </summary>
        public string Modif3 { get; set; }

        /// <summary>
        ///  Modification du quatrième  substituant du complexe.
        ///  La valeur vide correspond à "pas de changement"
        /// </summary>
        public string Modif4 { get; set; }

        /// <summary>
        ///  Modification du cinquième substituant du complexe.
        ///  La valeur vide correspond à "pas de changement"
        /// </summary>
        public string Modif5 { get; set; }

        /// <summary>
        ///  Modification du sixième substituant du complexe.
        ///  La valeur vide correspond à "pas de changement"
        /// </summary>
        public string Modif6 { get; set; }

        /// <summary>
        /// Modification à effectuer dans la chaîne entre l'état initial et l'état final (obsolète)
        /// </summary>
        public string ModifChaine { get; set; }

        /// <summary>
        /// Modification de la charge du complexe après l'étape.
        /// </summary>
        public int ModifCharge { get; set; }
        

        /// <summary>
        /// Molécule alternative à ce qui subsiste de l'étape précédente (version obsolète)
        /// </summary>
        public string NewMolEntry { get; set; }

        /// <summary>
        /// Chaine de caractères décrivant ce qui est caché.
        /// 
        /// Le caractère '#' sépare les différentes déclarations;
        /// Les caractères 'E', 'S', et 'I' spécifient respectivement les réactifs de début,
        /// de fin, ou la fonction d'information qu'il faut cachée. (Par exemple 'I' pour le nom d'une étape).
        /// Le caractère '/' spécifie ce qui doit être placé à la place en cas de masque, par exemple un texte
        /// ou encore une frappe à l'aveugle avec un comportment de l'évaluateur spécifié par le caractère 'F'
        /// </summary>
        public string Cache {get;set;}
        

        /// <summary>
        /// Chaits de caractères décrivant l'étape; 
        /// Si '#' est le premier caractère de la chaine alors ce paragraphe sera affiché au centre de l'étape (cf. description des étapes standards
        /// de Wilkinson).
        /// </summary>
        public string Info { get; set; }


        /// <summary>
        /// Détermine si les complexes seront optimisés après modifications.
        /// </summary>
        public bool Optimise { get; set; }
#endregion

#region Attributs de lecture seule

        /// <summary>
        /// Information sur l'atome métallique
        /// </summary>
        public string Metal { get; private set; }

        /// <summary>
        /// Géométrie du complexe métalliqu
        /// </summary>
        public GEOMETRIE_COMPLEXE GeometrieComplexe { get; private set; }

        /// <summary>
        /// Charge du métal.
        /// </summary>
        public int Charge { get; private set; }

        /// <summary>
        /// Premier leaving group
        /// </summary>
        public string Substituant1 { get; private set; }

        /// <summary>
        /// Deuxième leaving group
        /// </summary>
        public string Substituant2 { get; private set; }

        /// <summary>
        /// Troisième leaving group
        /// </summary>
        public string Substituant3 { get; private set; }

        /// <summary>
        /// Quatrième leaving group
        /// </summary>
        public string Substituant4 { get; private set; }

        /// <summary>
        /// Cinquième leaving group
        /// </summary>
        public string Substituant5 { get; private set; }

        /// <summary>
        /// Sixième leaving group
        /// </summary>
        public string Substituant6 { get; private set; }

        /// <summary>
        /// Molécule représentant l'état du réactant au début de l'étape.
        /// </summary>
        public Mol MolDebut { get; private set; }

        /// <summary>
        /// Molécule représentant le réactant à la fin de l'étape
        /// </summary>
        public Mol MolFin { get; private set; }

        /// <summary>
        /// Molécule représentant le réactif en début d'étape.
        /// </summary>
        public Mol MolEntre { get; private set; }

        /// <summary>
        /// Molécule représentant le réactif en fin d'étape
        /// </summary>
        public Mol MolSort { get; private set; }

        /// <summary>
        /// Liste de chaines de caractères à afficher en dessous de l'étape pour renseigner sur sa nature.
        /// </summary>
        public StringCollection EntreLiterale { get; private set; }

        /// <summary>
        /// Liste de chaines de caractères à afficher en dessous de l'étape pour renseigner sur sa nature.
        /// </summary>
        public StringCollection SortLiterale { get; private set; }

#endregion



#region Constructeurs
        public StepCycle()
        {
            effacer();
        }

        /// <summary>
        /// Builds a starting step. Entre (the metal of a starting step), ModifCharge and the Modif
        /// fields are also filled so that Build(null) gives the same state.
        /// </summary>
        public StepCycle ( GEOMETRIE_COMPLEXE geometrie, string metal, int charge,
                            string L1, string L2, string L3 = "H", string L4 = "H", string L5 = "H", string L6 = "H")
		{
            effacer();

			GeometrieComplexe = ModifGeometrie = geometrie;
			Entre = Metal = metal;
			Charge = charge;
			ModifCharge = charge;
			Substituant1 = Modif1  = L1;
			Substituant2 = Modif2  = L2;
			Substituant3 = Modif3  = L3;
			Substituant4 = Modif4  = L4;
			Substituant5 = Modif5  = L5;
			Substituant6 = Modif6  = L6;
		}

        /// <summary>
        /// Describes a change. Empty strings mean the previous value is kept; see Incremente.
        /// </summary>
        public StepCycle(string entre, string sort, string modif1, string modif2,
                        string modif3 = "", string modif4 = "", string modif5 = "", string modif6 = "",  string modifChaine="" ,
                        int modifCharge = 0, GEOMETRIE_COMPLEXE modifGeometrie = GEOMETRIE_COMPLEXE.AUCUNE, string info="", string cache="")
        {
            effacer();

            Entre = entre;
            Sort = sort;
            Modif1 = modif1;
            Modif2 = modif2;
            Modif3 = modif3;
            Modif4 = modif4;
            Modif5 = modif5;
            Modif6 = modif6;
            ModifChaine = modifChaine;
            ModifCharge = modifCharge;
            ModifGeometrie = modifGeometrie;
            Info =info;
            Cache = cache;
        }

        public StepCycle(string entre, string sort, string newMolEntry, string info="", string cache="")
        {
            effacer();
            Entre = entre;
            Sort = sort;
            NewMolEntry = newMolEntry;
            Info = info;
            Cache=cache;
        }

        /// <summary>
        /// Copies all fields except the molecules MolDebut, MolFin, MolEntre and MolSort, which
        /// stay null until Build or Incremente is called.
        /// </summary>
        public StepCycle(StepCycle other)
        {
            Entre =other.Entre;
            Sort = other.Sort;
            Modif1 = other.Modif1;
            Modif2 = other.Modif2;
            Modif3 = other.Modif3;
            Modif4 = other.Modif4;
            Modif5 = other.Modif5;
            Modif6 = other.Modif6;
            ModifChaine = other.ModifChaine;
            NewMolEntry = other.NewMolEntry;
            Info = other.Info;
            Cache = other.Cache;
            ModifCharge = other.ModifCharge;
            ModifGeometrie = other.ModifGeometrie;

            Metal = other.Metal;
            Charge = other.Charge;
            GeometrieComplexe = other.GeometrieComplexe;
            Substituant1 = other.Substituant1;
            Substituant2 = other.Substituant2;
            Substituant3 = other.Substituant3;
            Substituant4 = other.Substituant4;
            Substituant5 = other.Substituant5;
            Substituant6 = other.Substituant6;
            Optimise = other.Optimise ;

			EntreLiterale = new StringCollection ();
			if (other.EntreLiterale != null) {
				foreach (string s in other.EntreLiterale) {
					EntreLiterale.Add (s);
				}
			}
			SortLiterale = new StringCollection ();
			if (other.SortLiterale != null) {
				foreach (string s in other.SortLiterale) {
					SortLiterale.Add (s);
				}
			}
            
        }



#endregion

#region Fonctions privées



        /// <summary>
        /// Resets the step to a blank state, in which every string is empty rather than null, so
        /// callers can use string.IsNullOrEmpty and index checks safely.
        /// </summary>
        private void effacer ()
		{
			Entre = "";
			Sort = "";
			Modif1 = "";
			Modif2 = "";
			Modif3 = "";
			Modif4 = "";
			Modif5 = "";
			Modif6 = "";
			ModifChaine = "";
			ModifCharge = 0;
			NewMolEntry = "";
			Info = "";
			Cache = "";

			Charge = 0;
			Metal = "";
			Substituant1 = "";
			Substituant2 = "";
			Substituant3 = "";
			Substituant4 = "";
			Substituant5 = "";
			Substituant6 = "";
			GeometrieComplexe = GEOMETRIE_COMPLEXE.AX6;
			Optimise = false;
			EntreLiterale = new StringCollection ();
			SortLiterale = new StringCollection ();
		}

        #endregion

#region Fonctions publiques

        /// <summary>
        /// Effectue les différentes opérations pour incrémenter une étape en fonction de ce qui a été trouvé dans l'étape précédente.
        /// </summary>
        public void Incremente(StepCycle precedent)
        {
            // Resolves this step's state from the previous step and this step's Modif fields
            // before Build uses it. Only non-empty Modif values replace the previous ligands.
            Metal = precedent.Metal;           
            Substituant1 = string.IsNullOrEmpty(Modif1) ?  precedent.Substituant1 : Modif1;
            Substituant2 = string.IsNullOrEmpty(Modif2) ? precedent.Substituant2 : Modif2;
            Substituant3 = string.IsNullOrEmpty(Modif3) ? precedent.Substituant3 : Modif3;
            Substituant4 = string.IsNullOrEmpty(Modif4) ? precedent.Substituant4 : Modif4;
            Substituant5 = string.IsNullOrEmpty(Modif5) ? precedent.Substituant5 : Modif5;
            Substituant6 = string.IsNullOrEmpty(Modif6) ? precedent.Substituant6 : Modif6;
            // The charge accumulates from step to step. For example, a previous charge of -2 with
            // ModifCharge +1 gives -1.
            Charge = precedent.Charge + ModifCharge;
            GeometrieComplexe = (ModifGeometrie == GEOMETRIE_COMPLEXE.AUCUNE) ? precedent.GeometrieComplexe : ModifGeometrie;

            // Each call adds more entries to EntreLiterale and SortLiterale, so running Incremente
            // again repeats the labels.
            MolEntre= buildEntreOuSort(Entre, true);
            MolSort = buildEntreOuSort(Sort, false);

            Build(precedent);
        }


        /// <summary>
        /// Construire la molécule nommé Entre ou Sort à partir de sa description chaine de caractère.
        /// </summary>
        private Mol buildEntreOuSort(string molStr ,bool entre)
        {
            // "A$B" builds A and records B as a label. "$A$B" builds nothing and records both A
            // and B.
            if (string.IsNullOrEmpty(molStr)) return null;
            bool build = true;

            if (molStr.Contains("$"))
            {
                if (molStr[0] == '$') 
                {
                    build = false;
                    molStr = molStr.Remove(0, 1);
                }

                var literals = molStr.Split('$');
                for (int i=(build ? 1 : 0); i < literals.Count(); i++)
                {
                    if (entre) EntreLiterale.Add(literals[i]); else SortLiterale.Add(literals[i]);
                }

                if (build) molStr = literals[0];
            }

            var s_titre = "CYCLE";
            Mol mol = null;

            if (!build) return null;

            // Shorthand names are turned into SMILES: PH3 becomes "P" and H2O becomes "O".
            // Anything else is handed to Mol as written.
            switch (molStr)
            {
                case "CC"    :
                case "C=C"   : mol  = new Mol(s_titre, molStr); break;
                case "H2"    : mol  = new Mol(s_titre, "[HH]"); break;
                case "O2"    : mol  = new Mol(s_titre, "O=O"); break;
                case "PH3"   : mol  = new Mol(s_titre, "P"); break;
                case "H2O"   : mol  = new Mol(s_titre, "O"); break;
                default      : mol  = new Mol(s_titre, molStr); break;
            }

            return mol;
        }


        /// <summary>
        /// Construit les états transitoires MolDebut et MolFin en tenant compte des changements locaux de métal, géométrie, leaving group
        /// </summary>
        public bool Build(StepCycle precedent)
        {
            var s_titre = "CYCLE";
            bool ret = true;
            try
            {
                MolDebut = null;
                var _build = true;
                int NbSubstituDentates = 0, NbSites;

                // With no previous step, this step is the start. Its Modif fields become its
                // state, and ModifCharge is reset so that a later Incremente does not add it
                // twice.
                if (precedent == null)
                {
                    Metal = Entre;
                    GeometrieComplexe = ModifGeometrie;
                    Charge = ModifCharge;
                    ModifCharge = 0;
                    Substituant1 = Modif1;
                    Substituant2 = Modif2;
                    Substituant3 = Modif3;
                    Substituant4 = Modif4;
                    Substituant5 = Modif5;
                    Substituant6 = Modif6;
                }
                else
                {
                    MolDebut = new Mol(s_titre);
                    // Builds the previous complex with "H" as a placeholder at every used site,
                    // then substitutes the real ligands. An empty or "0" substituent leaves its
                    // site out, which shrinks the coordination number. Only the sites placed are
                    // substituted: past them, the index would reach an atom of a ligand.
                    MolDebut.Geometrie.BuildComplexe
                        (precedent.GeometrieComplexe, precedent.Metal, "H", "H",
                        (string.IsNullOrEmpty(precedent.Substituant3)) || precedent.Substituant3 == "0" ? "" : "H",
                        (string.IsNullOrEmpty(precedent.Substituant4)) || precedent.Substituant4 == "0" ? "" : "H",
                        (string.IsNullOrEmpty(precedent.Substituant5)) || precedent.Substituant5 == "0" ? "" : "H",
                        (string.IsNullOrEmpty(precedent.Substituant6)) || precedent.Substituant6 == "0" ? "" : "H",
                        precedent.Charge, true);
                    NbSites = MolDebut.Geometrie.Atoms.Count - 1;


                    // Effectue la subtitution du premier leaving group
                    if (!String.IsNullOrEmpty(precedent.Substituant1))
                    {
                        // A ligand taking more than one site moves the later positions along.
                        // Item3 adds its extra sites, so the next ligand goes to 2 + that offset.
                        NbSubstituDentates += MolDebut.Geometrie.SubstitueCplx(1,
                                                 parseSubstituant(precedent.Substituant1, out _build),
                                                 (!String.IsNullOrEmpty(Modif1) && _build)
                                                ).Item3;
                    }

                    // De même pour les suivants
                    if (!String.IsNullOrEmpty(precedent.Substituant2))
                    {
                        NbSubstituDentates += MolDebut.Geometrie.SubstitueCplx(2 + NbSubstituDentates,
                                                parseSubstituant(precedent.Substituant2, out _build),
                                                (!String.IsNullOrEmpty(Modif2) && _build)
                            ).Item3;
                    }

                    if (!String.IsNullOrEmpty(precedent.Substituant3) && 3 <= NbSites)
                    {
                        NbSubstituDentates += MolDebut.Geometrie.SubstitueCplx(3 + NbSubstituDentates,
                                                parseSubstituant(precedent.Substituant3, out _build),
                                                (!String.IsNullOrEmpty(Modif3) && _build)
                        ).Item3;
                    }

                    if (!String.IsNullOrEmpty(precedent.Substituant4) && 4 <= NbSites)
                    {
                        NbSubstituDentates += MolDebut.Geometrie.SubstitueCplx(4 + NbSubstituDentates,
                                                parseSubstituant(precedent.Substituant4, out _build),
                                               (!String.IsNullOrEmpty(Modif4) && _build)
                        ).Item3;
                    }

                    if (!String.IsNullOrEmpty(precedent.Substituant5) && 5 <= NbSites)
                    {
                        NbSubstituDentates += MolDebut.Geometrie.SubstitueCplx(5 + NbSubstituDentates,
                                                parseSubstituant(precedent.Substituant5, out _build),
                                                (!String.IsNullOrEmpty(Modif5) && _build)
                        ).Item3;
                    }

                    if (!String.IsNullOrEmpty(precedent.Substituant6) && 6 <= NbSites)
                    {
                        NbSubstituDentates += MolDebut.Geometrie.SubstitueCplx(6 + NbSubstituDentates,
                                                parseSubstituant(precedent.Substituant6, out _build),
                                                (!String.IsNullOrEmpty(Modif6) && _build)
                        ).Item3;
                    }

                }//if precedent != null

                // The final complex is built from this step's own resolved state, with the same
                // placeholder and substitution scheme. The offset is reset because it started over
                // for this complex.
                MolFin = new Mol(s_titre);

                NbSubstituDentates = 0;

                MolFin.Geometrie.BuildComplexe
                    (GeometrieComplexe, Metal, "H", "H",
                    (string.IsNullOrEmpty(Substituant3)) || Substituant3 == "0" ? "" : "H",
                    (string.IsNullOrEmpty(Substituant4)) || Substituant4 == "0" ? "" : "H",
                    (string.IsNullOrEmpty(Substituant5)) || Substituant5 == "0" ? "" : "H",
                    (string.IsNullOrEmpty(Substituant6)) || Substituant6 == "0" ? "" : "H",
                    Charge, true);
                NbSites = MolFin.Geometrie.Atoms.Count - 1;


                // Effectue la subtitution du premier leaving group
                if (!String.IsNullOrEmpty(Substituant1))
                {
                    NbSubstituDentates += MolFin.Geometrie.SubstitueCplx(1, parseSubstituant(Substituant1,out _build),
                        (!String.IsNullOrEmpty(Modif1) && _build)
                        ).Item3; ;
                }

                if (!String.IsNullOrEmpty(Substituant2))
                {
                    NbSubstituDentates += MolFin.Geometrie.SubstitueCplx(2 + NbSubstituDentates, parseSubstituant(Substituant2, out _build),
                        (!String.IsNullOrEmpty(Modif2) && _build)
                        ).Item3;
                }

                if (!String.IsNullOrEmpty(Substituant3) && 3 <= NbSites)
                {
                    NbSubstituDentates += MolFin.Geometrie.SubstitueCplx(3 + NbSubstituDentates, parseSubstituant(Substituant3, out _build),
                        (!String.IsNullOrEmpty(Modif3) && _build)
                        ).Item3;
                }

                if (!String.IsNullOrEmpty(Substituant4) && 4 <= NbSites)
                {
                    NbSubstituDentates += MolFin.Geometrie.SubstitueCplx(4 + NbSubstituDentates, parseSubstituant(Substituant4, out _build),
                        (!String.IsNullOrEmpty(Modif4) && _build)
                        ).Item3;
                }

                if (!String.IsNullOrEmpty(Substituant5) && 5 <= NbSites)
                {
                    NbSubstituDentates += MolFin.Geometrie.SubstitueCplx(5 + NbSubstituDentates, parseSubstituant(Substituant5, out _build),
                        (!String.IsNullOrEmpty(Modif5) && _build)
                        ).Item3;
                }

                if (!String.IsNullOrEmpty(Substituant6) && 6 <= NbSites)
                {
                    NbSubstituDentates += MolFin.Geometrie.SubstitueCplx(6 + NbSubstituDentates, parseSubstituant(Substituant6, out _build),
                        (!String.IsNullOrEmpty(Modif6) && _build)
                        ).Item3;
                }

                // Optimiser le complexe si le drapeau est actif
                if (Optimise)
                {
                    // With a null precedent, MolDebut is still null at this point, so optimisation
                    // fails and Build returns false.
                    MolDebut.Geometrie.Optimise(Geometrie.OPTIMISATION.MOPAC);
                    MolFin.Geometrie.Optimise(Geometrie.OPTIMISATION.MOPAC);
                }
            }
            catch
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Traite une chaine de caractère de nom de substituant potentiellement changé par le '$' en cours de processus. 
        /// </summary>
        /// <param name="substituant">Nom du substituant.</param>
        /// <param name="newSubstituant">Si 'true' le substituant doit être remplacé, plus exactement retourne faux si le substituant initial doit subsister.</param>
        /// <returns>La chaine du nom du substituant ou une substitution.</returns>
        private string parseSubstituant(string substituant, out bool newSubstituant)
        {
            var substi = substituant;
            newSubstituant = true;

            // An empty string would throw here. The callers only pass values that are not empty.
            if (substituant[0] == '$')
            {
                substi = substituant.Remove(0, 1);
                newSubstituant = false;
            }
            return substi;
        }

#endregion

#region Informations à cacher

        /// <summary>
        /// Est-ce qu'il faut cacher quelque chose ?
        /// </summary>
        public bool CacheQuelquechose
        {
            get { return !string.IsNullOrEmpty(Cache);   }
        }

        public bool CacheEntre
        {
            get { return checkCache("E");  }
        }

        public bool CacheSort
        {
            get { return checkCache("S");  }
        }

        public bool CacheDebut
        {
            get { return checkCache("D");  }
        }

        public bool CacheFin
        {
            get { return checkCache("F");   }
        }

        public bool CacheInfo
        {
            get { return checkCache("I");  }
        }

        public string MessageEntre
        {
            get { return checkMessageCache("E");  }
        }

        public string MessageSort
        {
            get { return checkMessageCache("S");  }
        }
        public string MessageDebut
        {
            get { return checkMessageCache("D");  }
        }

        public string MessageFin
        {
            get { return checkMessageCache("F");  }
        }

        public string MessageInfo
        {
            get { return checkMessageCache("I");  }
        }



        /// <summary>
        /// A symbol is matched anywhere in the part before '/', so a declaration such as "ES" hides
        /// both the reactant entering and the one leaving.
        /// </summary>
        private bool checkCache(string symbol)
        {
            var ret = false;

            if (!string.IsNullOrEmpty(Cache))
            {
                var paragraphCache = Cache.Split('#');
                foreach(var par in paragraphCache)
                {
                    var d = par.Split('/');
                    if (d[0].Contains(symbol)) ret = true;
                }
            }
            return ret;
        }

        private string checkMessageCache(string symbol)
        {
            var ret = "";

            if (!string.IsNullOrEmpty(Cache) && !string.IsNullOrEmpty(Cache))
            {
                var paragraphCache = Cache.Split('#');
                foreach (var par in paragraphCache)
                {
                    var d = par.Split('/');

                    // Only declarations with exactly one '/' give a message. When several
                    // declarations match, the last one wins.
                    if (d[0].Contains(symbol) && d.Count() == 2) ret = d[1];
                }

            }
            return ret;
        }


#endregion
    }
}
