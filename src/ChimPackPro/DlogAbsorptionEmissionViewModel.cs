/*
 * Lets the user pick one of three spectrum kinds (white, absorption or emission) through three
 * commands, and passes that choice with the species text to a graph view model through MiseAJour.
 * Each command sets the SPECTRE value and the three mutually exclusive flags. It also sets whether
 * the species entry is shown and in which row, then refreshes the graph. Setting EspeceEntry
 * refreshes the graph too, so the white command calls MiseAJour twice. The graph view model must
 * exist before the first selection, because both the setter and the commands use it.
 */
using System.Windows.Media;
using EvroZa;
using GalaSoft.MvvmLight;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using JalteNex;

namespace ChimPackPro
{
    public class DlogAbsorptionEmissionViewModel : DlogBaseViewModel
    {
        public PointCollection pts;

        /// <summary>
        /// Graph view model created with the "DLOG_UV" identifier; it receives every spectrum or
        /// species change and handles the context-menu tags forwarded to it.
        /// </summary>
        public GrapheCouleursViewModel GrapheVM { get; set; }

        #region variables
        string especeEntry;
        bool showEspeces;
        int rowEspeces;

        RelayCommand doChoixBlancImpl;
        RelayCommand doChoixAbsorptionImpl;
        RelayCommand doChoixEmissionImpl;
        int choix;
        /// <summary>
        /// Current spectrum kind; each command assigns it before any MiseAJour call, so the graph
        /// always gets the new kind.
        /// </summary>
        SPECTRE spectre;
        bool isBlanc;
        bool isAbsorption;
        bool isEmission;
        #endregion
        #region Constructeurs
        public DlogAbsorptionEmissionViewModel()
        {
            prepare();
        }
        /// <summary>
        /// GrapheVM is created before doChoixBlanc runs, since that command and the EspeceEntry
        /// setter it triggers both call it. Ending with doChoixBlanc leaves the dialog in white
        /// mode with the species entry hidden.
        /// </summary>
        private void prepare()
        {
            HelpKeyWord = "Dialogue : spectre émission ou absorption";
            GrapheVM = new GrapheCouleursViewModel("DLOG_UV");

            doChoixBlancImpl = new RelayCommand(doChoixBlanc);
            doChoixAbsorptionImpl = new RelayCommand(doChoixAbsorption);
            doChoixEmissionImpl = new RelayCommand(doChoixEmission);

            doChoixBlanc();
        }

        #region Commands

        public ICommand ChoixBlanc
        {
            get { return doChoixBlancImpl; }
        }

        public ICommand ChoixEmission
        {
            get { return doChoixEmissionImpl; }
        }

        public ICommand ChoixAbsorption
        {
            get { return doChoixAbsorptionImpl; }
        }
        #endregion

        #endregion Constructeurs

        #region commandes
        /// <summary>
        /// Setting EspeceEntry to "Aucune" already calls MiseAJour with spectre set to blanc just
        /// above, and the last line calls it once more.
        /// </summary>
        private void doChoixBlanc()
        {
            spectre = SPECTRE.blanc;
            EspeceEntry = "Aucune";
            ShowEspeces = false;
            RowEspeces = 1;
            IsBlanc = true;
            IsEmission = false;
            IsAbsorption = false;
            GrapheVM.MiseAJour(spectre, EspeceEntry);
        }
        /// <summary>
        /// Keeps the current EspeceEntry text, so after the white mode the graph receives "Aucune"
        /// until the user types a species.
        /// </summary>
        private void doChoixAbsorption()
        {
            spectre = SPECTRE.absorption;
            ShowEspeces = true;
            RowEspeces = 1;
            IsBlanc = false;
            IsEmission = false;
            IsAbsorption = true;
            GrapheVM.MiseAJour(spectre, EspeceEntry);
        }
        private void doChoixEmission()
        {
            spectre = SPECTRE.emission;
            ShowEspeces = true;
            // Emission places the species entry in row 2; absorption and white use row 1.
            RowEspeces = 2;
            IsBlanc = false;
            IsEmission = true;
            IsAbsorption = false;
            GrapheVM.MiseAJour(spectre, EspeceEntry);
        }
        #endregion commandes
        #region Proprietes
        //========================================================================
        //Proprietes
        //========================================================================
        public string EspeceEntry
        {
            get { return especeEntry; }
            // Every change redraws the graph with the current spectre, so typing a species updates
            // the absorption or emission plot immediately.
            set
            {
                especeEntry = value;
                RaisePropertyChanged("EspeceEntry");
                GrapheVM.MiseAJour(spectre, EspeceEntry);
            }
        }
        public bool ShowEspeces
        {
            get { return showEspeces; }
            set { showEspeces = value; RaisePropertyChanged("ShowEspeces"); }
        }
        public int RowEspeces
        {
            get { return rowEspeces; }
            set { rowEspeces = value; RaisePropertyChanged("RowEspeces"); }
        }
        public bool IsBlanc
        {
            get { return isBlanc; }
            set { isBlanc = value; RaisePropertyChanged("IsBlanc"); }
        }
        public bool IsAbsorption
        {
            get { return isAbsorption; }
            set { isAbsorption = value; RaisePropertyChanged("IsAbsorption"); }
        }
        public bool IsEmission
        {
            get { return isEmission; }
            set
            {
                isEmission = value; RaisePropertyChanged("IsEmission");
            }
        }
        #endregion Proprietes
        #region ContextMenu
        /// <summary>
        /// Hands the tag to the graph view model and returns its result unchanged.
        /// </summary>
        public bool TraiteContextMenu(ContextMenuTag tag)
        {
            return GrapheVM.TraiteContextMenu(tag);
        }
        #endregion
    }
}
