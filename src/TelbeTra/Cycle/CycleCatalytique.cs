/*
 * Holds a catalytic cycle as an ordered list of steps and builds every complex along it. The first
 * step carries the starting metal, geometry, charge and ligands, and each later step stores only
 * changes. Execute builds the first step alone, then walks the list in order. Each step copies the
 * metal from the step before it, keeps or replaces each ligand, adds its charge change and keeps
 * or replaces the geometry, then builds its start and end complexes. Static properties return
 * preset cycles.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using TelbeTra;
using TelbeTra.Geometrie;
using System.Windows.Media.Media3D;
using TelbeTra.Cycle;

namespace TelbeTra.Cycle
{
	public class CycleCatalytique : Simulation.ExerciceSimulation
	{
		/// <summary>
		/// Step 0 is the starting complex and each later step is read against the one before it, so
		/// list order is the order of the cycle.
		/// </summary>
		public List<StepCycle> Steps { get; set; }

		public CycleCatalytique () : base ()
		{
			Steps = new List<StepCycle > ();
		}

		/// <summary>
		/// Copies the list but not the steps: both cycles hold the same StepCycle objects, so
		/// running Execute on one rebuilds the steps the other sees.
		/// </summary>
		public CycleCatalytique(CycleCatalytique other) : base(other)
		{
			Steps = new List<StepCycle>(other.Steps);
		}

		public void Test ()
		{
		}

		public void Initialise (GEOMETRIE_COMPLEXE geometrie, string metal,int charge, 
                                string L1, string L2, string L3 = "", string L4 = "", string L5 = "", string L6="")
		{
			var st = new StepCycle (geometrie, metal, charge, L1, L2, L3, L4, L5, L6);
			// The step is built before the list is cleared. With a null precedent, Build copies
			// Entre, ModifGeometrie, ModifCharge and Modif1..6 into the step's state; this
			// constructor fills them with the metal, geometry, charge and ligands.
			st.Build (null);
			// After clearing, this starting step is the only one and any steps added before are
			// dropped.
			Steps.Clear ();
            Steps.Add(st);
		}


        /// <summary>
        /// Throws if Steps is empty, since index 0 is read first.
        /// </summary>
        public void Execute()
        {
            // With no precedent, Build takes Metal from Entre, geometry from ModifGeometrie and
            // Charge from ModifCharge, then sets ModifCharge to 0.
            Steps[0].Build(null);

            // Ascending order is required because each step reads what its predecessor got in the
            // previous pass. In Wilkinson, step 1 keeps Cl, PH3 and PH3 at sites 1, 2 and 4, and
            // puts H at 3 and 5 and PH3 at 6. Step 4 sets sites 5 and 6 to "0", which leaves them
            // out of the complex.
            for (int i = 1; i < Steps.Count; i++)
            {
                Steps[i].Incremente(Steps[i - 1]);
            }
        }

		/// <summary>
		/// Counts transitions, not states: the five Wilkinson steps give 4, and an empty list gives
		/// -1.
		/// </summary>
		public int NbStep{get{return Steps.Count()-1;}}

		/// <summary>
		/// Returns an empty string for any index outside the list instead of throwing.
		/// </summary>
		public string GetInfo(int step)
		{
			if (step < 0 || step >= Steps.Count)
				return "";
			return Steps [step].Info;
		}

        #region Donnée par défaut (cycles du cours de chimie inorganique)

        /// <summary>
        /// Each preset getter builds a new cycle with new steps on every access, so running one
        /// leaves the next copy untouched. Step arguments are, in order: the entering molecule, the
        /// leaving molecule, six ligand changes ("" keeps the ligand, and "0" drops one of sites 3
        /// to 6), the chain change, the charge change, the geometry (AUCUNE keeps it), the info
        /// text and the hidden-parts string.
        /// </summary>
        public static CycleCatalytique Wilkinson
        {
            get
            {
                return new CycleCatalytique()
                {
                    Titre="Wilkinson : hydrogénation des alcènes",
                    Steps = { new StepCycle   ("Rh", "",    "Cl", "PH3", "PH3", "PH3",""    ,""    ,""   ,0, GEOMETRIE_COMPLEXE.AX6  ,""                      ,""   ),
	                          new StepCycle   ("H2", "",    "",   "",    "H"  , ""   , "H"   ,"PH3" ,""   ,0, GEOMETRIE_COMPLEXE.AUCUNE,"Addition oxydante"   , ""   ),
	                          new StepCycle   ("C=C","PH3", "",   "",    ""   , ""   ,""    ,"C=C"  ,""	 ,0, GEOMETRIE_COMPLEXE.AUCUNE,""			        , "" ),
	                          new StepCycle   ("PH3","",    "",   "",    "CC" , ""   ,""    ,"PH3" ,""	 ,0, GEOMETRIE_COMPLEXE.AUCUNE,"Insertion"		        , "" ),
	                          new StepCycle   (""   ,"CC",  "",   "",    "PH3", ""   ,"0"   ,"0"  , ""	 ,0, GEOMETRIE_COMPLEXE.AUCUNE,"Elimination réductrice" , "" )
                                        }
                };
            }
        }

        /// <summary>
        /// Same steps as Wilkinson plus hidden-parts strings. "F/A#I/Nom de l'étape" splits on '#'
        /// and then on '/': CacheFin is true with MessageFin "A", and CacheInfo is true with
        /// MessageInfo "Nom de l'étape".
        /// </summary>
        public static CycleCatalytique WilkinsonCache
        {
            get
            {
                return new CycleCatalytique()
                {
                    Titre = "Wilkinson (questions)",

                    Steps = { new StepCycle ("Rh", "",    "Cl", "PH3", "PH3", "PH3",""    ,""    ,""   ,0, GEOMETRIE_COMPLEXE.AX6  ,""                      ,""                        ),
	                          new StepCycle ("H2", "",    "",   "",    "H"  , ""   , "H"   ,"PH3" ,""   ,0, GEOMETRIE_COMPLEXE.AUCUNE,"Addition oxydante"   , "F/A#I/Nom de l'étape"  ),
	                          new StepCycle ("C=C","PH3", "",   "",    ""   , ""   ,""    ,"C=C"  ,""	 ,0, GEOMETRIE_COMPLEXE.AUCUNE,""			        , "E/B#S/C"               ),
	                          new StepCycle ("PH3","",    "",   "",    "CC" , ""   ,""    ,"PH3" ,""	 ,0, GEOMETRIE_COMPLEXE.AUCUNE,"Insertion"	        , "F/D#I/Nom de l'étape"  ),
	                          new StepCycle ("", "CC",  "",     "",    "PH3",""   ,"0"    ,"0"   , ""   ,0, GEOMETRIE_COMPLEXE.AUCUNE,"Elimination réductrice"   , "S/E#I/Nom de l'étape"  )
                                                    }
                };
            }
        }

        /// <summary>
        /// Molecule strings with no named case, such as "[SiH4]" or "CC[SiH3]", are passed to Mol
        /// unchanged.
        /// </summary>
        public static CycleCatalytique Hydrosilylation
        {
            get
            {
                return new CycleCatalytique()
                {
                    Titre = "Hydrosilylation des oléfines",
                    Steps = { new StepCycle   ("Rh"  ,"",    "Cl",   "PH3", "PH3",  "PH3",""    ,""  ,""   ,0, GEOMETRIE_COMPLEXE.AX6,""                      ,""   ),
	                          new StepCycle   ("[SiH4]" ,"",    "", "",    "H"  , ""   , "SiH3",  "PH3",""   ,0, GEOMETRIE_COMPLEXE.AUCUNE,""			    , ""   ),
	                          new StepCycle   ("C=C","PH3", "",     "",      ""   ,  "",  "",  "C=C",  ""	 ,0, GEOMETRIE_COMPLEXE.AUCUNE,""			        , "" ),
	                          new StepCycle   ("PH3",     "",     "",      "",  "CC" ,  "",  "",  "PH3",  ""	 ,0, GEOMETRIE_COMPLEXE.AUCUNE,""			    , "" ),
	                          new StepCycle   (""   ,"CC[SiH3]",  "",      "",  "PH3",  "",  "0",  "0" ,   "" 	 ,0,GEOMETRIE_COMPLEXE.AUCUNE,""				, "" )
                    }
                };
            }
        }


        /// <summary>
        /// For a ligand change with a leading '$', as in "$PH3", parseSubstituant strips the '$',
        /// and the flag passed to SubstitueCplx for that site is false.
        /// </summary>
        public static CycleCatalytique Hydrocyanation
        {
            get
            {
                return new CycleCatalytique()
                {
                    Titre = "Hydrocyanation des oléfines",
                    Steps = { new StepCycle   ("Ni",      "",        "PH3",  "PH3",  "PH3",   ""      , ""     , ""   , ""    , 0, GEOMETRIE_COMPLEXE.AX3           , ""      , ""   ),
	                          new StepCycle   ("C#N",     "PH3",     "",     "",      "CN",   "H"      , ""     , ""   , ""    , 0, GEOMETRIE_COMPLEXE.AX6         , ""	    , ""   ),
	                          new StepCycle   ("C=C",     "",        "$PH3", "$CN",   "$H",   "$PH3"    , "C=C"  ,""    , "",	 0, GEOMETRIE_COMPLEXE.AX5BiPyramide  , ""			, "" ),
	                          new StepCycle   ("",        "",        "$PH3", "$PH3",  "$CN",  "CC"      ,  "0"   , ""   , "",	 0, GEOMETRIE_COMPLEXE.AX6            , "", "" ),
	                          new StepCycle   ("PH3",   "CCC#N",     "",     "",      "PH3",  "0"       , ""     , ""   , "",	 0, GEOMETRIE_COMPLEXE.AX3            , ""	,"" )
                    }
                };
            }
        }

        /// <summary>
        /// Charges add up along the cycle: -2 at the start, +1 gives -1, +1 at the fifth step gives
        /// 0, and -2 at the last step returns to -2. In "CC=O$H2O$HCl", only "CC=O" is built as a
        /// molecule, and "H2O" and "HCl" go to SortLiterale. A string starting with '$' builds no
        /// molecule, and every part of it becomes a literal.
        /// </summary>
        public static CycleCatalytique Wacker
        {
            get
            {
                return new CycleCatalytique()
                {
                    Titre = "Procédé Wacker : oxydation de l'éthylène",
                    Steps = { new StepCycle   ("Pd",      "",        "Cl",    "Cl",   "Cl",   "Cl", ""   , "" , ""  , -2, GEOMETRIE_COMPLEXE.AX4Plan , "", ""  ),
	                          new StepCycle   ("C=C",     "$Cl-",    "",      "",      "C=C",   "",   ""   ,""  ,  ""  , +1, GEOMETRIE_COMPLEXE.AUCUNE  , "", ""  ),
	                          new StepCycle   ("H2O",    "$Cl-$H+",  "OH",    "",      "",      "",   ""   ,""  ,  ""  ,  0, GEOMETRIE_COMPLEXE.AUCUNE    , "", ""  ),
	                          new StepCycle   ("H2O",     "",        "H2O",   "",      "CCO",   "",   ""   ,""  ,  ""  ,  0, GEOMETRIE_COMPLEXE.AUCUNE    , "", ""  ),
	                          new StepCycle   ("",        "$Cl-",    "",      "",      "",      "",   ""   ,""  ,  ""  , +1, GEOMETRIE_COMPLEXE.AX3      , "", ""  ),
	                          new StepCycle   ("",        "",        "",      "",      "C=CO",  "H",  ""   ,""  ,  ""  ,  0, GEOMETRIE_COMPLEXE.AX4Plan   , "", ""  ),
	                          new StepCycle   ("",        "",        "",      "",      "C[C]O",  "",  ""   ,""  ,  ""  ,  0, GEOMETRIE_COMPLEXE.AX3      , "", ""  ),
	                          new StepCycle   ("",  "CC=O$H2O$HCl",  "0",     "0",     "0",     "" ,  ""   , ""  ,  ""  ,   0,  GEOMETRIE_COMPLEXE.AUCUNE , "", "" ),
	                          new StepCycle   ("$1/2 O2$2 HCl$2Cl-","$H2O",  "$Cl",    "$Cl",   "$Cl",   "$Cl",   ""   ,"" , "" , -2, GEOMETRIE_COMPLEXE.AX4Plan , "Couplage avec cycle CuCl2/CuCl", ""  )
                    }
                };
            }
        }

        /// <summary>
        /// A leaving molecule of "$CO" builds no molecule and only adds "CO" to SortLiterale.
        /// </summary>
        public static CycleCatalytique Oxo
        {
            get
            {
                // Build places the sites of each step's geometry and substitutes only those: the last
                // step's AX5 leaves out the CO that site 6 keeps from the AX6 step before it.
                return new CycleCatalytique()
                {
                    Titre = "Procédé Oxo : hydroformylation des alcènes",

                    Steps = { new StepCycle   ("Co",      "",        "CO",         "CO",   "CO",   "H", "CO"       , "" , ""  , 0, GEOMETRIE_COMPLEXE.AX5BiPyramide , "", ""  ),
	                          new StepCycle   ("",        "$CO",     "0",          "",      "",      "",   ""     ,""  ,  ""  , 0, GEOMETRIE_COMPLEXE.AUCUNE  , "", ""  ),
	                          new StepCycle   ("C=CC",     "",       "C=CC",       "",      "",      "",   ""     ,""  ,  ""  , 0, GEOMETRIE_COMPLEXE.AUCUNE    , "", ""  ),
	                          new StepCycle   ("",        "",        "0",          "",      "",     "CCC", ""     ,""  ,  ""  ,  0, GEOMETRIE_COMPLEXE.AUCUNE    , "", ""  ),
	                          new StepCycle   ("$CO",     "",        "CO",         "",      "",      "",   ""     ,""  ,  ""  ,  0, GEOMETRIE_COMPLEXE.AUCUNE      , "", ""  ),
	                          new StepCycle   ("",        "$CO",     "",           "",      "",      "C(=O)CCC",   ""     ,""  ,  ""  ,  0, GEOMETRIE_COMPLEXE.AUCUNE   , "", ""  ),
	                          new StepCycle   ("$H2",     "$CO",     "H",          "H",     "CO",    "CO" ,"C(=O)CCC"  , "CO",  "",  0,GEOMETRIE_COMPLEXE.AX6                 , "", ""  ),
	                          new StepCycle   ("",  "C(=O)CCC",      "CO",         "CO",     "CO",     "H" ,  "CO"      , ""  ,  ""  ,  0,  GEOMETRIE_COMPLEXE.AX5BiPyramide , "", "" )
                    }
                };
            }
        }
#endregion
    }
}
