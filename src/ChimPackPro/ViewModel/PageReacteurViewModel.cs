/*
 * Backs the reactor study page. Its properties expose the parameters of the EtudeReacteur held in
 * the base SimulationGraphe: each model-backed setter writes through, re-runs Simuler(true) and
 * raises a change notification. Choosing a reactor type also sets five bindable enable flags and
 * can force the kind of study. Other members load reactor and exercise lists from the database
 * into ListeHelper and send dialog messages for the editor, the library and the file imports.
 */
using EvroZa;
using Cinetique;
using GalaSoft.MvvmLight.Messaging;
using JalteNex;
using System.Collections.Specialized;

namespace ChimPackPro.ViewModel
{
    public class PageReacteurViewModel : PageBaseGrapheViewModel
    {
        /// <summary>
        /// The captions are indexed by order minus one, so "Ordre un" is index 0 and "Ordre deux"
        /// is index 1.
        /// </summary>
        StringCollection listeOrdres;
        StringCollection listeLabelK;
        string labelDuree;
        double incrementTemps;
        string labelK;
        double incrementK;
        private StringCollection listeReacteurs;
        private bool useR;
        private bool useRP;
        private bool notUseRP;
        private bool useCascade;

        #region les properties
        public StringCollection ListeOrdres
        {
            get { return listeOrdres; }
        }

        /// <summary>
        /// The getter assumes the model's order is 1 or 2. The setter maps only the exact "Ordre
        /// deux" caption to order 2; any other string gives order 1. The k unit label follows the
        /// chosen order.
        /// </summary>
        public string OrdreReaction
        {
            get
            {
                return listeOrdres[((EtudeReacteur)SimulationGraphe).OrdreReaction-1];
            }
            set
            {
                if (value == listeOrdres[1])
                {
                    LabelK = listeLabelK[1];
                    ((EtudeReacteur)SimulationGraphe).OrdreReaction = 2;
                }
                else
                {
                    LabelK = listeLabelK[0];
                    ((EtudeReacteur)SimulationGraphe).OrdreReaction = 1;
                }
                Simuler(true);
                RaisePropertyChanged("OrdreReaction");
            }
        }

        public string LabelDuree
        {
            get { return labelDuree; }
            set
            {
                labelDuree = value;
                RaisePropertyChanged("LabelDuree");
            }
        }

        public double TempsMax
        {
            get { return ((EtudeReacteur)SimulationGraphe).TempsMax; }
            set
            {
                ((EtudeReacteur)SimulationGraphe).TempsMax = value;
                Simuler(true);
                RaisePropertyChanged("TempsMax");
            }
        }

        /// <summary>
        /// Only stored for binding; unlike the model-backed properties, it triggers no new
        /// simulation.
        /// </summary>
        public double IncrementTemps
        {
            get { return incrementTemps; }
            set
            {
                incrementTemps = value;
                RaisePropertyChanged("IncrementTemps");
            }
        }

        public string LabelK
        {
            get { return labelK; }
            set
            {
                labelK = value;
                RaisePropertyChanged("LabelK");
            }
        }

        public double K
        {
            get { return ((EtudeReacteur)SimulationGraphe).ConstanteVitesse; }
            set
            {
                ((EtudeReacteur)SimulationGraphe).ConstanteVitesse = value;
                Simuler(true);
                RaisePropertyChanged("K");
            }
        }

        public double IncrementK
        {
            get { return incrementK; }
            set
            {
                incrementK = value;
                RaisePropertyChanged("IncrementK");
            }
        }

        public double C
        {
            get { return ((EtudeReacteur)SimulationGraphe).ConcentrationInitiale; }
            set
            {
                ((EtudeReacteur)SimulationGraphe).ConcentrationInitiale = value;
                Simuler(true);
                RaisePropertyChanged("C");
            }
        }

        public string ChoixReacteur
        {
            get
            {
                // The reactor enum value is used directly as an index into listeReacteurs. This
                // returns the right caption only while the enum's integer values follow the list
                // order: closed, RCPA, piston.
                return listeReacteurs[(int)((EtudeReacteur)SimulationGraphe).Reacteur];
            }
            set
            {
                // Piston enables the R and RP controls and disables RPA and cascade. A TM_TS study
                // is switched to TSM_TMS; other studies are kept.
                if(value == listeReacteurs[2])
                {
                    ((EtudeReacteur)SimulationGraphe).Reacteur = REACTEUR.PISTON;
                    UseR = true;
                    UseRP = true;
                    NotUseRP = false;
                    UseRPA = false;
                    UseCascade = false;
                    if (((EtudeReacteur)SimulationGraphe).Etude == ETUDE_REACTEUR.TM_TS)
                    {
                        ((EtudeReacteur)SimulationGraphe).Etude = ETUDE_REACTEUR.TSM_TMS;
                    }
                }
                else if (value == listeReacteurs[1])
                {
                    ((EtudeReacteur)SimulationGraphe).Reacteur = REACTEUR.RCPA;
                    UseR = true;
                    UseRP = false;
                    NotUseRP = true;
                    UseRPA = true;
                    // Cascade controls are enabled only for an RCPA with more than one reactor.
                    UseCascade = NombreReacteur > 1;
                }
                else
                {
                    ((EtudeReacteur)SimulationGraphe).Reacteur = REACTEUR.FERME;
                    // Any other caption selects the closed reactor and resets the study to CCA_CB.
                    UseR = false;
                    UseRP = false;
                    NotUseRP = true;
                    UseRPA = false;
                    UseCascade = false;
                    ((EtudeReacteur)SimulationGraphe).Etude = ETUDE_REACTEUR.CCA_CB;
                }
                Simuler(true);
                // EtudeReacteur is notified as well, because the branches above may have changed
                // the study.
                RaisePropertyChanged("EtudeReacteur");
                RaisePropertyChanged("ChoixReacteur");
            }
        }

        public StringCollection ListeReacteurs
        {
            get { return listeReacteurs; }
        }

        public bool UseR
        {
            get { return useR; }
            set
            {
                useR = value;
                RaisePropertyChanged("UseR");
            }
        }

        public bool UseRP
        {
            get { return useRP; }
            set
            {
                useRP = value;
                RaisePropertyChanged("UseRP");
            }
        }

        public bool NotUseRP
        {
            get { return notUseRP; }
            set
            {
                notUseRP = value;
                RaisePropertyChanged("NotUseRP");
            }
        }

        bool useRPA;
        public bool UseRPA
        {
            get { return useRPA; }
            set
            {
                useRPA = value;
                RaisePropertyChanged("UseRPA");
            }
        }

        /// <summary>
        /// UseCascade follows only the count: any value above 1 enables it, whatever reactor type
        /// is selected.
        /// </summary>
        public int NombreReacteur
        {
            get { return ((EtudeReacteur)SimulationGraphe).NombreReacteur; }
            set
            {
                ((EtudeReacteur)SimulationGraphe).NombreReacteur = value;
                UseCascade = value > 1;
                Simuler(true);
                RaisePropertyChanged("NombreReacteur");
            }
        }

        public double Volume
        {
            get { return ((EtudeReacteur)SimulationGraphe).VolumeReacteur; }
            set
            {
                ((EtudeReacteur)SimulationGraphe).VolumeReacteur = value;
                Simuler(true);
                RaisePropertyChanged("Volume");
            }
        }

        public double Debit
        {
            get { return ((EtudeReacteur)SimulationGraphe).DebitReacteur; }
            set
            {
                ((EtudeReacteur)SimulationGraphe).DebitReacteur = value;
                Simuler(true);
                RaisePropertyChanged("Debit");
            }
        }

        public bool UseCascade
        {
            get { return useCascade; }
            set
            {
                useCascade = value;
                RaisePropertyChanged("UseCascade");
            }
        }

        public int EtudeReacteur
        {
            // The study is exposed as its enum's integer value for binding; the setter casts it
            // back without checking the range.
            get { return (int)((EtudeReacteur)SimulationGraphe).Etude; }
            set
            {
                ((EtudeReacteur)SimulationGraphe).Etude = (ETUDE_REACTEUR)value;
                Simuler(true);
                RaisePropertyChanged("EtudeReacteur");
            }
        }
        #endregion

        /// <summary>
        /// bloc is held true while fields and the model are set up. The final Simuler(true) then
        /// draws the initial curve once everything exists.
        /// </summary>
        public PageReacteurViewModel() : base("")
        {
            bloc = true;
            GrapheIdentifier = "ReacteurGraphe";
            // The graph plots conversion from 0 to 100 % against time from 0 to 10 min, with no
            // second y axis.
            Graphe2DVM = new Graphe2DViewModel(GrapheIdentifier,"Etude d'un réacteur","Temps (min)",new EchelleParam(0,10),
            "Taux conversion (%)",new EchelleParam(0,100), GRANDEUR_AXE_YY.NONTRACE, "", null);
            SimulationGraphe = new EtudeReacteur();
            listeOrdres = new StringCollection { "Ordre un", "Ordre deux" };
            listeLabelK = new StringCollection { "k (min^-1)", "k (mol^-1.L.min^-1)" };
            labelDuree = "Durée (min) = ";
            incrementTemps = 5;
            labelK = listeLabelK[0];
            incrementK = 0.1;
            // The order of these captions is what ChoixReacteur compares against and indexes by,
            // so it must not change.
            listeReacteurs = new StringCollection { "Réacteur fermé", "Réacteur ouvert (RCPA)", "Réacteur piston" };
            // These initial flags match the closed-reactor branch of ChoixReacteur, with useR and
            // useCascade left at false.
            useRPA = false;
            useRP = false;
            notUseRP = true;
            bloc = false;
            Simuler(true);
        }

        public override void OnLoaded()
        {
            // The reactor list and both exercise lists are loaded from the database each time the
            // page loads, and the "Réacteur" folder is added to ListeDossiers.
            ListeHelper.ListeReacteur = DataBase.ChimPackDB.ListeReacteur;
            ListeDossiers.Add("Réacteur");
            ListeHelper.ListeExerciceReacteur = DataBase.ChimPackDB.ListeExerciceReacteur;
            ListeHelper.ListeExerciceReacteurCollection = DataBase.ChimPackDB.ListeExerciceReacteurCollection;
        }

        protected override void ExecuteShowEditeur()
        {
            // Each Execute override only sends a dialog message carrying this view model as
            // sender; whatever handles the message opens the dialog.
            Messenger.Default.Send(new GalaSoft.MvvmLight.Messaging.GenericMessage<DlogMessage>(this, DlogMessage.dlogEditeurReacteur));
        }

        protected override void ExecuteAjouterBibliotheque()
        {
            Messenger.Default.Send(new GalaSoft.MvvmLight.Messaging.GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterReacteurBibliotheque));
        }
        protected override void ExecuteAjouterFichier()
        {
            Messenger.Default.Send(new GalaSoft.MvvmLight.Messaging.GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterReacteurFichier));
        }
        protected override void ExecuteAjouterExerciceBibliotheque()
        {
            Messenger.Default.Send(new GalaSoft.MvvmLight.Messaging.GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterExerciceReacteurBibliotheque));
        }
        protected override void ExecuteAjouterExerciceFichier()
        {
            Messenger.Default.Send(new GalaSoft.MvvmLight.Messaging.GenericMessage<DlogMessage>(this, DlogMessage.dlogAjouterExerciceReacteurFichier));
        }

        /// <summary>
        /// Reloads only the exercise list for the named folder; any other folder name is ignored.
        /// </summary>
        public override void UpdateBibliothequeExercice(string dossier)
        {
            switch (dossier)
            {
                case "Réacteur":
                    ListeHelper.ListeExerciceReacteur = DataBase.ChimPackDB.ListeExerciceReacteur;
                    break;
                case "Collection":
                    ListeHelper.ListeExerciceReacteurCollection = DataBase.ChimPackDB.ListeExerciceReacteurCollection;
                    break;
                default:
                    break;
            }
        }

        protected override void ExecuteShowDlogActivite()
        {
            // The activity dialog for this page is requested with dlogAutomate.
            Messenger.Default.Send(new GalaSoft.MvvmLight.Messaging.GenericMessage<DlogMessage>(this, DlogMessage.dlogAutomate));
        }
    }
}
