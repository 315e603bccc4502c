/*
 * View model of the dialog that builds a spectroscopy exercise: it edits an
 * ExerciceSpectroEntryDB's statement, solution, hide flags and the names of the UV, IR and two NMR
 * spectra it uses. common loads the folder, exercise, molecule and spectrum name lists and puts
 * "Aucun" at index 0 of each molecule and spectrum list as the no-choice entry. Setting Exo stores
 * the entry in _reserve and fills the properties through populate. Reading Exo copies _reserve,
 * overwrites the edited values and turns "Aucun" back into empty names. Source sets which pickers
 * stay editable through the CanChange flags.
 */
using System.Collections.Specialized;

using GalaSoft.MvvmLight;

using TelbeTra;
using Simulation;

using Spectrosopie;

using EvroZa;

namespace ChimPackPro
{
    /// <summary>
    /// Dlog de mise en forme des propriétés du spectre
    /// </summary>
    public class DlogCreateExerciceSpectroViewModel : DlogBaseBibliothequeViewModel
    {

        #region Variables, accesseurs



        public StringCollection ListeMolecules { get; set; }
        public StringCollection ListeSpectresUV { get; set; }
        public StringCollection ListeSpectresIR { get; set; }
        public StringCollection ListeSpectresRMN { get; set; }

        /// <summary>
        /// Holds the entry last built by the Exo getter or setter. The reference entry itself is
        /// _reserve, which this class does not declare.
        /// </summary>
        ExerciceSpectroEntryDB exo;
        private string enonce;
        private string solution;
        private string titre ;
        private string molName ;
        private bool cacheMolecule;

        private bool cacheSpectre;

        private bool cacheIntegration;
        private bool useIR;
        private bool useRMNSimule;
        private bool useRMNExp;
        private string spectreIRName;
        private string spectreUVName;
        private string spectreRMNSimuleName;
        private string spectreRMNExpName;

        #region Constructeur

        public DlogCreateExerciceSpectroViewModel()
            : base()
        {
            // Setting Exo to a new entry runs populate, so every field starts from that entry and
            // Modif ends false.
            common();
            Exo = new ExerciceSpectroEntryDB();
        }

        protected override void common()
        {
            base.common();
            // The folder list is fixed here, while the other lists come from the database.
            this.listeDossiers = new StringCollection() { "UV", "IR", "RMN", "Divers" };
            this.listeEntrees = DataBase.ChimPackDB.ListeExercicesSpectro;
            this.ListeMolecules = DataBase.ChimPackDB.ListeMolecules;
            // Insert acts on the collection the property returns. "Aucun" at index 0 is the value
            // that populate shows for an empty name and that the Exo getter stores back as empty.
            this.ListeMolecules.Insert(0, "Aucun");
            this.ListeSpectresUV = DataBase.ChimPackDB.ListeSpectresUV();
            this.ListeSpectresUV.Insert(0, "Aucun");
            this.ListeSpectresIR = DataBase.ChimPackDB.ListeSpectresIR();
            this.ListeSpectresIR.Insert(0, "Aucun");
            this.ListeSpectresRMN = DataBase.ChimPackDB.ListeSpectresRMN();
            this.ListeSpectresRMN.Insert(0, "Aucun");
        }
        // The ribbon's Exercices gallery lists these folders and no other: Collection is not added.
        public override void OnLoaded() { }
        #endregion
        #region méthodes annexes privées

        /// <summary>
        /// All setters used here that mark Modif do so, which is why both callers clear Modif
        /// afterwards. The molecule is looked up by CAS number, and MolName shows "?" when none is
        /// found. Formule and Masse get placeholder text, not values read from the molecule.
        /// </summary>
        private void populate(ExerciceSpectroEntryDB xo)
        {
            this.FileName = xo.Titre;
            Dossier = xo.Dossier;
            Enonce = xo.EnonceExercice ;
            Solution = xo.ReponseExercice ;
            Titre = xo.Titre;
            Mol mol = DataBase.ChimPackDB.MolByCAS("Exercice spectro", xo.CASMol);
            MolName = mol == null ? "?" : mol.Name;
            Formule = "?";
            Masse = "M = ? g/mol";


            // A null or empty stored name is shown as "Aucun", matching index 0 of the spectrum
            // lists.
            SpectreIRName = string.IsNullOrEmpty(xo.SpectreIRName)?"Aucun":xo.SpectreIRName ;
            // Order matters because of the NMR setters. With stored simulated "A" and experimental
            // "B", setting "A" also sets the experimental name to "Aucun" and MolName to "A"; then
            // setting "B" resets the simulated name to "Aucun". Only "B" remains, and MolName
            // keeps "A".
            SpectreRMNSimuleName = string.IsNullOrEmpty(xo.SpectreRMNSimuleName) ? "Aucun" : xo.SpectreRMNSimuleName;
            SpectreRMNExpName =  string.IsNullOrEmpty(xo.SpectreRMNExpName) ? "Aucun" : xo.SpectreRMNExpName;
            SpectreIRName = string.IsNullOrEmpty(xo.SpectreIRName) ? "Aucun" : xo.SpectreIRName;
            SpectreUVName = string.IsNullOrEmpty(xo.SpectreUVName) ? "Aucun" : xo.SpectreUVName;

            CacheMolecule = xo.CacheMolecule; 
            CacheSpectre = xo.CacheSpectre; 
            CacheIntegration = xo.CacheIntegration; 
        }
        #endregion
        #region accesseur public
        
        public ExerciceSpectroEntryDB Exo
        {
            get
            {
                // Copying _reserve keeps CASMol and any unedited field. Enonce and Solution are
                // written only when forExercice is true; otherwise both are stored as empty
                // strings.
                exo = new ExerciceSpectroEntryDB((ExerciceSpectroEntryDB)_reserve);
                // nom
                exo.Titre = FileName;
                //dossier
                exo.Dossier = this.Dossier;
                // Exercice
                exo.EnonceExercice  = forExercice?Enonce:"";
                exo.ReponseExercice = forExercice?Solution:"";
                exo.CacheMolecule = CacheMolecule;
                // Spectre
                exo.CacheSpectre = CacheSpectre;
                // Exercice
                exo.CacheIntegration = CacheIntegration;
                // Molécule
                exo.CASMol =  ((ExerciceSpectroEntryDB)_reserve).CASMol;
                 // Spectre IR ("Aucun" is stored empty, as the pages and the lists read it)
                exo.SpectreIRName = SpectreIRName == "Aucun" ? "" : SpectreIRName ;
                 // Spectre RMN
                exo.SpectreRMNSimuleName = SpectreRMNSimuleName == "Aucun" ? "" : SpectreRMNSimuleName ;
                 // Spectre RMN
                exo.SpectreRMNExpName =  SpectreRMNExpName == "Aucun" ? "" : SpectreRMNExpName ; 
               // spectre UV
                exo.SpectreUVName =  SpectreUVName == "Aucun" ? "" : SpectreUVName ;

                return exo;

            }
            set
            {
                exo = new ExerciceSpectroEntryDB(value);
                _reserve = value;
                populate(exo);
                Modif = false;

            }
        }

        protected override void restaure()
        {
            populate((ExerciceSpectroEntryDB)this._reserve);
            Modif = false;
        }


        public string Enonce { get { return enonce; } set { enonce = value; Modif = true; RaisePropertyChanged("Enonce"); } }
        public string Solution { get { return solution; } set { solution = value; Modif = true; RaisePropertyChanged("Solution"); } }
        public string Titre { get { return titre; } set { titre = value; Modif = true; RaisePropertyChanged("Titre"); } }

        public bool CacheMolecule {get {return cacheMolecule;} set {cacheMolecule=value; Modif = true; RaisePropertyChanged("CacheMolecule");}}

        public bool CacheSpectre {get {return cacheSpectre;} set {cacheSpectre=value; Modif = true; RaisePropertyChanged("CacheSpectre");}}

        public bool CacheIntegration {get {return cacheIntegration ;} set {cacheIntegration = value; Modif = true; RaisePropertyChanged("CacheIntegration");}}

        /// <summary>
        /// Unlike the content setters above, the Use, CanChange, Masse and Formule setters only
        /// notify and never mark Modif.
        /// </summary>
        public bool UseIR { get { return useIR; } set { useIR = value; RaisePropertyChanged("UseIR"); } }

        public bool UseRMNSimule { get { return useRMNSimule; } set { useRMNSimule = value; RaisePropertyChanged("UseRMNSimule"); } }

        public bool UseRMNExp { get { return useRMNExp; } set { useRMNExp = value; RaisePropertyChanged("UseRMNExp"); } }


        public string MolName { get { return molName; } set { molName = value; Modif = true; RaisePropertyChanged("MolName"); } }
        public string SpectreIRName { get { return spectreIRName; } set { spectreIRName = value; Modif = true; RaisePropertyChanged("SpectreIRName"); } }
        public string SpectreUVName { get { return spectreUVName; } set { spectreUVName = value; Modif = true; RaisePropertyChanged("SpectreUVName"); } }

        /// <summary>
        /// The simulated and experimental NMR names exclude each other. A name other than "Aucun"
        /// here resets the experimental one and is also copied into MolName. The chain stops after
        /// one step because the other setter receives "Aucun", which triggers nothing.
        /// </summary>
        public string SpectreRMNSimuleName { get { return spectreRMNSimuleName; } set { spectreRMNSimuleName = value; 
        if (value != "Aucun") { SpectreRMNExpName = "Aucun"; MolName = value ;}  Modif = true; RaisePropertyChanged("SpectreRMNSimuleName"); } }

        /// <summary>
        /// Mirror of the simulated NMR rule, except that MolName is not touched.
        /// </summary>
        public string SpectreRMNExpName { get { return spectreRMNExpName; } set { spectreRMNExpName = value; 
        if (value != "Aucun") { SpectreRMNSimuleName = "Aucun"; }  Modif = true; RaisePropertyChanged("SpectreRMNExpName"); } }


        bool canChangeMol;
        bool canChangeSpectreRMNSimule;
        bool canChangeSpectreRMNExp;
        bool canChangeSpectreIR;
        bool canChangeSpectreUV;

        public bool CanChangeMol { get { return canChangeMol; } set { canChangeMol = value; RaisePropertyChanged("CanChangeMol"); } }
        public bool CanChangeSpectreRMNSimule { get { return canChangeSpectreRMNSimule; } set { canChangeSpectreRMNSimule = value; RaisePropertyChanged("CanChangeSpectreRMNSimule"); } }
        public bool CanChangeSpectreRMNExp { get { return canChangeSpectreRMNExp; } set { canChangeSpectreRMNExp = value; RaisePropertyChanged("CanChangeSpectreRMNExp"); } }
        public bool CanChangeSpectreIR { get { return canChangeSpectreIR; } set { canChangeSpectreIR = value; RaisePropertyChanged("CanChangeSpectreIR"); } }
        public bool CanChangeSpectreUV { get { return canChangeSpectreUV; } set { canChangeSpectreUV = value; RaisePropertyChanged("CanChangeSpectreUV"); } }

        string masse;
        string formule;

        public string Masse { get { return masse; } set { masse = value; RaisePropertyChanged("Masse"); } }
        public string Formule { get { return formule; } set { formule = value; RaisePropertyChanged("Formule"); } }

        string source;
        /// <summary>
        /// Source disables the picker for its own spectrum kind. For example, "UV" makes
        /// CanChangeSpectreUV false, leaves the IR and both NMR pickers true and the molecule
        /// false. Only "IR" unlocks the molecule. A null Source enables every spectrum picker and
        /// locks the molecule.
        /// </summary>
        public string Source {
            get { return source; }
            set
            {
                source = value;
                CanChangeMol = (source == "IR");
                CanChangeSpectreRMNSimule = (source != "RMNSimule");
                CanChangeSpectreRMNExp =  (source != "RMNExp");
                CanChangeSpectreIR = (source != "IR");
                CanChangeSpectreUV = (source != "UV");
                RaisePropertyChanged("Source");
            }
        }

        #endregion
        #endregion



    }


}
