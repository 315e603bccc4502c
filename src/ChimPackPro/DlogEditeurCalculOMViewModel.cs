/*
 * Backs a dialog that edits and runs a MOPAC calculation. The option properties (method, charge,
 * multiplicity, coordinate mode, optimisation) each rebuild the keyword header through
 * reloadEntete. The atom rows are held in two parallel lists, cartesian and internal, and Milieu
 * renders them. MakeInput joins the header, the rows and MopacUtil's trailer into InputText.
 * Calculer hands that text to MopacUtil.ExecuteMopac, which fills OutputText and a local
 * Geometrie; ExporterResultats passes that Geometrie back to the PageOMViewModel the dialog was
 * opened from.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Runtime.CompilerServices;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using TelbeTra.Geometrie;
using System;
using TelbeTra;
using JalteNex;
using ChimPackPro.ViewModel;

namespace ChimPackPro
{
	/// <summary>
	/// Parametre and Tab come from DlogBaseViewModel. The command handlers cast Parametre.Sender
	/// with as to PageOMViewModel and dereference it directly, so they require the dialog to be
	/// opened from such a page.
	/// </summary>
	public class DlogEditeurCalculOMViewModel : DlogBaseViewModel
	{
		#region Properties
		private string messageText;
        public string MessageText
        {
            get { return messageText; }
            set
            {
                messageText = value;
                RaisePropertyChanged("MessageText");
            }
        }

        private string outputText;
        public string OutputText
        {
            get { return outputText; }
            set {
                outputText = value; 
                RaisePropertyChanged("OutputText");
            }
        }

        private string inputText;
        public string InputText
        {
            get { return inputText; }
            set
            {
                inputText = value;
                RaisePropertyChanged("InputText");
            }
        }

        private string fichierSortieOrigine;
        
		private string entete;

        private bool optimisationGeometrie;
        public bool OptimisationGeometrie
        {
            get { return optimisationGeometrie; }
            set
            {
                optimisationGeometrie = value;
                reloadEntete();
                RaisePropertyChanged("OptimisationGeometrie");
            }
        }
		
        private bool calculOM;
        public bool CalculOM {
            get {return calculOM;}
            set { calculOM = value; reloadEntete(); RaisePropertyChanged("CalculOM");}
        }
		
        /// <summary>
        /// Holds the selected method; the three Methode_ properties below are radio-button views of
        /// this one field, so exactly one of them reads true at a time.
        /// </summary>
        private MopacUtil.MOPAC_METHODE methode;
        public bool Methode_AM1
        {
            get { return methode == MopacUtil.MOPAC_METHODE.AM1; }
            set
            {
                // Any assignment, true or false, selects AM1; radioMethode then refreshes all
                // three views and the header.
                methode = MopacUtil.MOPAC_METHODE.AM1;
                radioMethode();
            }
        }
        public bool Methode_PM3
        {
            get { return methode == MopacUtil.MOPAC_METHODE.PM3; }
            set
            {
                methode = MopacUtil.MOPAC_METHODE.PM3;
                radioMethode();
            }
        }
        public bool Methode_MNDO
        {
            get { return methode == MopacUtil.MOPAC_METHODE.MNDO; }
            set
            {
                methode = MopacUtil.MOPAC_METHODE.MNDO;
                radioMethode();
            }
        }

        private int charge;
        public int Charge
        {
            get { return charge; }
            set
            {
                charge = value;
                reloadEntete();
                RaisePropertyChanged("Charge");
            }
        }

        private bool interne;
        public bool Interne
        {
            get {return interne;}
            set { interne = value; reloadEntete(); RaisePropertyChanged("Interne");}
        }
        
        private bool triplet;
        public bool Triplet
        {
            get { return triplet; }
            set
            {
                triplet = value;
                reloadEntete();
                RaisePropertyChanged("Triplet");
            }
        }

        private bool nouvelleGeometrie;
        public bool NouvelleGeometrie
        {
            get { return nouvelleGeometrie; }
            set
            {
                nouvelleGeometrie = value;
                RaisePropertyChanged("NouvelleGeometrie");
            }
        }

        /// <summary>
        /// Geometrie shared by loadGeometrie, doCalculer and doExporterResultats: it is replaced on
        /// each import and each run, and it is what the page receives on export.
        /// </summary>
        private Geometrie localeGeometrie;
        
        private ObservableCollection<LigneCartesienne> cartesienneListe;
        public ObservableCollection<LigneCartesienne> CartesienneListe
        {
            get { return cartesienneListe; }
            set
            {
                cartesienneListe = value;
                RaisePropertyChanged("CartesienneListe");
            }
        }

        private ObservableCollection<LigneInterne> interneListe;
        public ObservableCollection<LigneInterne> InterneListe
        {
            get { return interneListe; }
            set
            {
                interneListe = value;
                RaisePropertyChanged("InterneListe");
            }
        }
        /// <summary>
        /// Set by reloadEntete and doEffacerFichier and read only by doMakeInput, so header changes
        /// reach InputText only when MakeInput runs.
        /// </summary>
        public string Entete
        {
            get { return entete; }
            set
            {
                entete = value;
                RaisePropertyChanged("Entete");
            }
        }

        /// <summary>
        /// Rebuilt from scratch on every Milieu read, so it only holds the last rendered block.
        /// </summary>
        private string milieu;
		private string Milieu
		{
			get
			{
				milieu = "";
				// Only the list matching the current coordinate mode is rendered; the other keeps
				// its rows but is ignored. Each row ends with a newline, so two rows give two
				// lines and an empty list gives an empty string.
				if (Interne)
                {
                    if (InterneListe != null)
                    {
                        foreach (LigneInterne li in InterneListe)
                        {
                            milieu += li.MopacFormat + "\n";
                        }
                    }
                }
				else
                {
                    if (CartesienneListe != null)
                    {
                        foreach (LigneCartesienne lc in CartesienneListe)
                        {
                            milieu += lc.MopacFormat + "\n";
                        }
                    }
                }
				return milieu;
			}
		}


		#endregion

        #region public methodes
        public DlogEditeurCalculOMViewModel()
        {
            OutputText = "Cliquez sur le bouton résultats";
            doEffacerFichierImpl = new RelayCommand(doEffacerFichier);
			doCalculerImpl = new RelayCommand(doCalculer);
			doImporterGeometrieImpl = new RelayCommand(doImporterGeometrie);
			doAfficherResultatImpl = new RelayCommand(doAfficherResultat);
			doExporterResultatsImpl = new RelayCommand(doExporterResultats);
			doMakeInputImpl = new RelayCommand(doMakeInput);
			entete = MopacUtil.EnteteMopac(MopacUtil.MOPAC_CALCUL.SPE);
			milieu = MopacUtil.MilieuMopac();
            // methode and charge are assigned before the Interne and Triplet setters because those
            // setters call reloadEntete, which reads them. With both flags false, the header ends
            // up as the single-point, MNDO, cartesian, charge 0, singlet form, replacing the one
            // assigned above.
            methode = MopacUtil.MOPAC_METHODE.MNDO;
            messageText = "";
            charge = 0;
            Interne = false;
            Triplet = false;
            nouvelleGeometrie = false;
            Tab = 0;
            // Both lists exist before NbAtome is set, which then fills each one with two default
            // rows.
            cartesienneListe = new ObservableCollection<LigneCartesienne>();
            interneListe = new ObservableCollection<LigneInterne>();
            NbAtome = 2;
            identificateur = "mopacInput";
			// With a sender, the page molecule's geometry is loaded into the rows and the page's
			// output file text is kept for OutputText.
			if (Parametre != null && Parametre.Sender != null)
			{
                loadGeometrie((Parametre.Sender as PageOMViewModel).Mol.Geometrie);
                fichierSortieOrigine = (Parametre.Sender as PageOMViewModel).FileOMStr;
			}
            // Replaces the prompt set at the start, either with the page's file text or with null
            // when no sender was given.
            OutputText = fichierSortieOrigine;
		}

		/// <summary>
		/// Name given to the fresh Geometrie that doCalculer creates when it starts from an empty
		/// geometry.
		/// </summary>
		private string identificateur;



        private int nbAtome;
        public int NbAtome
        {
            get { return nbAtome; }
            set
            {
                // Trims rows from the end or appends default rows until both lists hold exactly
                // nbAtome rows; rows already present keep their contents. For example, going from
                // 2 to 4 appends two hydrogen rows at the origin to the cartesian list and two
                // default internal rows to the other, and going back to 1 removes the last three
                // from each.
                nbAtome = value;
                if (CartesienneListe == null)
                    CartesienneListe = new ObservableCollection<LigneCartesienne>();
                if (InterneListe == null)
                    InterneListe = new ObservableCollection<LigneInterne>();
                while (nbAtome != CartesienneListe.Count)
                {
                    if (nbAtome < CartesienneListe.Count)
                    {
                        CartesienneListe.RemoveAt(CartesienneListe.Count - 1);
                    } else
                    {
                        CartesienneListe.Add(new LigneCartesienne());
                    }
                }
                while (nbAtome != InterneListe.Count)
                {
                    if (nbAtome < InterneListe.Count)
                    {
                        InterneListe.RemoveAt(InterneListe.Count - 1);
                    }
                    else
                    {
                        InterneListe.Add(new LigneInterne());
                    }
                }
                RaisePropertyChanged("NbAtome");
            }
        }


        private RelayCommand doEffacerFichierImpl, doCalculerImpl, doImporterGeometrieImpl, doExporterResultatsImpl,doAfficherResultatImpl,doMakeInputImpl;

		public ICommand EffacerFichier
		{
			get
			{
                return doEffacerFichierImpl;
			}
		}
		public ICommand Calculer
		{
			get
			{
                return doCalculerImpl;
			}
		}
		public ICommand ImporterGeometrie
		{
			get { return doImporterGeometrieImpl; }
		}

		public ICommand AfficheResultat
		{
			get { return doAfficherResultatImpl; }
		}
		public ICommand ExporterResultats
		{
			get { return doExporterResultatsImpl; }
		}

		public ICommand MakeInput
		{
			get { return doMakeInputImpl; }
		}


		private void doEffacerFichier()
		{
			// Resets the header to the default single-point form without touching the option
			// flags, so the next flag change rebuilds it from those flags.
			Entete = MopacUtil.EnteteMopac(MopacUtil.MOPAC_CALCUL.SPE);
			if (cartesienneListe != null)
				CartesienneListe.Clear();
			if (interneListe != null)
				InterneListe.Clear();
			// The input is rebuilt while both lists are empty, so it holds no atom rows. NbAtome
			// then restores two default rows in each list, which the input text does not show
			// until MakeInput runs again.
			doMakeInput();
			NbAtome = 2;
		}

		private void doCalculer()
		{
            // Each run starts afresh, so a failed run never leaves the previous result's atoms in
            // localeGeometrie: on a copy of the molecule the dialog is opened for (its atoms, in
            // order, are those of the imported input), or, with "Nouvelle géométrie" or no
            // molecule on the page, on an empty Geometrie named by identificateur that the
            // output's atoms fill.
            Mol molPage = (Parametre.Sender as PageOMViewModel).Mol;
            bool nouvelle = NouvelleGeometrie || molPage == null;
            localeGeometrie = nouvelle ? new Geometrie(identificateur) : new Geometrie(molPage.Geometrie);
            // outputText is passed by reference, which bypasses the setter, so its change is
            // raised by hand on the next line. Item1 reports success, and Item2 carries the
            // message shown otherwise.
            Tuple<bool, string> r = MopacUtil.ExecuteMopac(InputText, ref outputText, ref localeGeometrie, nouvelle);   
            RaisePropertyChanged("OutputText");
            if (r.Item1)
            {
                MessageText = "Calcul effectué et correctement interprété";
            }
            else
            {
                MessageText = r.Item2;
            }
            // Tab is set to 1 after every run, whether it succeeded or not.
            Tab = 1;
        }

        private void doImporterGeometrie()
        {
            // With no molecule on the page there is nothing to import: the dialog stays as it is.
            Mol molPage = (Parametre.Sender as PageOMViewModel).Mol;
            if (molPage != null)
                loadGeometrie(molPage.Geometrie);
        }

        private void loadGeometrie(Geometrie geometrie)
        {
            // Keeps its own Geometrie built from the one given, which ExporterResultats later
            // sends back. NbAtome first sizes both lists to the atom count, then the cartesian
            // rows are replaced by the atoms' symbols and positions, while the internal rows stay
            // at their defaults. Setting Charge also rebuilds the header.
            localeGeometrie = new Geometrie(geometrie);
            NbAtome = localeGeometrie.NbAtom;
            Charge = localeGeometrie.Charge;
            CartesienneListe.Clear();
            foreach (Atom atm in localeGeometrie.Atoms)
            {
                CartesienneListe.Add(new LigneCartesienne(atm));
            }
        }

        private void doAfficherResultat()
        {
            
        }

        /// <summary>
        /// Hands the page whatever localeGeometrie holds: the Geometrie of the last Calculer run,
        /// successful or not, or otherwise the one from the last import.
        /// </summary>
        private void doExporterResultats()
        {
            (Parametre.Sender as PageOMViewModel).UpdateWith(localeGeometrie);
        }


        private void doMakeInput()
        {
            // Layout: the header line, an extra blank line when Global.UseMopac2012 is set, the
            // banner followed by a blank line, the atom rows from Milieu, a blank line, then the
            // trailer from MopacUtil.FinMopac.
            InputText = Entete + "\n";
            if (Global.UseMopac2012) InputText += "\n";
			InputText += "***** Fichier généré par ChimPack *****\n\n"
            + Milieu + "\n"
            + MopacUtil.FinMopac();
		}

        public void OnLoaded()
        {
            // Only a non-empty output file on the page replaces OutputText and sets the message;
            // otherwise both are left as they are.
            if (Parametre != null && Parametre.Sender != null && !string.IsNullOrEmpty((Parametre.Sender as PageOMViewModel).FileOMStr))
            {
                OutputText = (Parametre.Sender as PageOMViewModel).FileOMStr;
                MessageText = "Fichier résultat exploité sur la page principale";
            }
        }

        #endregion 

        #region private methodes

        private int selectedIndex;
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                selectedIndex = value;
                RaisePropertyChanged("SelectedIndex");
            }
        }

        private void reloadEntete()
        {
            // Picks the calculation type from two flags. CalculOM gives SPEOPTIF and passes
            // optimisationGeometrie through; otherwise optimisation alone gives OPTIF with true,
            // and neither gives SPE with false. Method, coordinate mode, charge and multiplicity
            // are passed the same way in all three cases, so for example Interne and Triplet both
            // set give INTERNE and TRIPLET.
            if (calculOM)
            {
                Entete = MopacUtil.EnteteMopac(MopacUtil.MOPAC_CALCUL.SPEOPTIF, methode
                    , interne ? MopacUtil.MOPAC_COORDONNEES.INTERNE : MopacUtil.MOPAC_COORDONNEES.CARTESIEN
                    , charge
                    , triplet ? MopacUtil.MOPAC_MULTIPLICITE.TRIPLET : MopacUtil.MOPAC_MULTIPLICITE.SINGULET
                    , optimisationGeometrie);
            }
            else
            {
                if (optimisationGeometrie)
                {
                    Entete = MopacUtil.EnteteMopac(MopacUtil.MOPAC_CALCUL.OPTIF, methode
                        , interne ? MopacUtil.MOPAC_COORDONNEES.INTERNE : MopacUtil.MOPAC_COORDONNEES.CARTESIEN
                        , charge
                        , triplet ? MopacUtil.MOPAC_MULTIPLICITE.TRIPLET : MopacUtil.MOPAC_MULTIPLICITE.SINGULET
                        , true);
                }
                else 
                {
                    Entete = MopacUtil.EnteteMopac(MopacUtil.MOPAC_CALCUL.SPE, methode
                        , interne ? MopacUtil.MOPAC_COORDONNEES.INTERNE : MopacUtil.MOPAC_COORDONNEES.CARTESIEN
                        , charge
                        , triplet ? MopacUtil.MOPAC_MULTIPLICITE.TRIPLET : MopacUtil.MOPAC_MULTIPLICITE.SINGULET
                        , false);
                }
            }
        }

        /// <summary>
        /// Raises all three radio properties because changing methode flips the getter of the
        /// previously selected one as well as the new one.
        /// </summary>
        private void radioMethode()
		{
            RaisePropertyChanged("Methode_AM1");
            RaisePropertyChanged("Methode_PM3");
            RaisePropertyChanged("Methode_MNDO");
            reloadEntete();
		}


		#endregion
	}

    /// <summary>
    /// One atom row in cartesian mode; the parameterless constructor gives the row that NbAtome
    /// appends, a hydrogen at the origin.
    /// </summary>
    public class LigneCartesienne
    {
        public LigneCartesienne()
        {
            Symbole = "H";
            X = Y = Z = 0.0;
        }

        public LigneCartesienne(string symb, double x, double y, double z)
        {
            Symbole = symb;
            X = x;
            Y = y;
            Z = z;
        }
        public LigneCartesienne(LigneCartesienne other)
        {
            Symbole = other.Symbole;
            X = other.X;
            Y = other.Y;
            Z = other.Z;
        }

        /// <summary>
        /// Copies only the symbol and position from the atom.
        /// </summary>
        public LigneCartesienne(Atom atom)
        {
            Symbole = atom.Symbol;
            X = atom.X;
            Y = atom.Y;
            Z = atom.Z;
        }

        public string Symbole { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public string MopacFormat
        {
            get
            {
                // A fresh NumberFormatInfo forces '.' as the decimal separator whatever the UI
                // culture, so 1.5 still prints as 1.5 under a French culture. Each coordinate is
                // followed by the flag 1, so the default row gives "H \t0 1 0 1 0 1 ".
                System.Globalization.NumberFormatInfo nfo = new System.Globalization.NumberFormatInfo();
                nfo.NumberDecimalSeparator = ".";
                return Symbole + " \t" + X.ToString(nfo) + " 1 " + Y.ToString(nfo) + " 1 " 
                    + Z.ToString(nfo) + " 1 ";
            }
        }
    }

    /// <summary>
    /// One atom row in internal coordinates: a distance and two angles, each with an integer flag,
    /// then three reference indices. The default row refers to 0, 1 and 2, with every flag at 1.
    /// </summary>
    public class LigneInterne
    {
        public LigneInterne()
        {
            Symbole = "H";
            R = 1.0;
            Theta = 0.0;
            Phi = 0.0;
            FlagR = 1;
            FlagTheta = 1;
            FlagPhi = 1;
            RefR = 0;
            RefTheta = 1;
            RefPhi = 2;
        }

        /// <summary>
        /// Flags default to 1 when omitted, matching the parameterless row.
        /// </summary>
        public LigneInterne(string symb, double r, double t, double f, int refR, int refT, int refF, int fR = 1, int fT = 1, int fF = 1)
        {
            Symbole = symb;
            R = r;
            Theta = t;
            Phi = f;
            FlagR = fR;
            FlagTheta = fT;
            FlagPhi = fF;
            RefR = refR;
            RefTheta = refT;
            RefPhi = refF;
        }
        public LigneInterne(LigneInterne other)
        {
            Symbole = other.Symbole;
            R = other.R;
            Theta = other.Theta;
            Phi = other.Phi;
            FlagR = other.FlagR;
            FlagTheta = other.FlagTheta;
            FlagPhi = other.FlagPhi;
            RefR = other.RefR;
            RefTheta = other.RefTheta;
            RefPhi = other.RefPhi;
        }

        public string Symbole { get; set; }
        public double R { get; set; }
        public double Theta { get; set; }
        public double Phi { get; set; }
        public int FlagR { get; set; }
        public int FlagTheta { get; set; }
        public int FlagPhi { get; set; }
        public int RefR { get; set; }
        public int RefTheta { get; set; }
        public int RefPhi { get; set; }

        public string MopacFormat
        {
            get
            {
                // Uses the same culture-independent formatting as the cartesian row. R, Theta and
                // Phi each print with their flag, followed by RefR, RefTheta and RefPhi, so the
                // default row gives "H \t1 1 0 1 0 1 0 1 2".
                System.Globalization.NumberFormatInfo nfo = new System.Globalization.NumberFormatInfo();
                nfo.NumberDecimalSeparator = ".";
                return Symbole + " \t" + R.ToString(nfo) + " " + FlagR.ToString() + " "
                    + Theta.ToString(nfo) + " " + FlagTheta.ToString() + " "
                    + Phi.ToString(nfo) + " " + FlagPhi.ToString() + " "
                    + RefR.ToString(nfo) + " " + RefTheta.ToString(nfo) + " " + RefPhi.ToString(nfo);
            }
        }
    }
}
