/*
 * Shows a molecule's details in a dialog, looks the molecule up on ChemSpider and Wikipedia, and
 * can add a ChemSpider match to the local database. Setting Mol copies its title, molar mass,
 * formula and CAS into bindable properties. Opening tab 1 starts a ChemSpider search. Its result
 * arrives later through the StructureTransfered event and is kept in chemSpiderInfo, which enables
 * the add commands. Opening tab 2 points WebUrl at Wikipedia and downloads page text. AjouterBase
 * checks the match, Name and Dossier in turn before it saves through ChimPackDB. The ChemSpider
 * client is built lazily on the first search.
 */
using TelbeTra;
using ChimPackPro.DataBase;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using Simulation;
using System;
using System.Collections.Specialized;
using System.Net;
using System.Windows;
using System.Windows.Input;

namespace ChimPackPro
{
    public class DlogInfoMolViewModel : DlogBaseViewModel
    {
        /// <summary>
        /// Stays null until a caller sets Mol; prepare returns at once while it is null.
        /// </summary>
        private Mol mol = null;

        public Mol Mol
        {
            get { return mol; }
            set
            {
                mol = value;
                // The field must be stored before prepare runs, because prepare reads mol rather
                // than value.
                prepare();
                RaisePropertyChanged("Mol");
            }
        }
        //===================================================================
        private bool initChemSpiderDone;
        private RelayCommand ajouterMolImpl;
        private RelayCommand ajouterInfoImpl;
        private RelayCommand ajouterBaseImpl;
        /// <summary>
        /// The last ChemSpider match whose CSID was positive, or null. Both AjouterMol and
        /// AjouterBase stay disabled while it is null.
        /// </summary>
        private ChemSpiderClient.StructureTransferEventsArgs chemSpiderInfo;
        /// <summary>
        /// Text downloaded from the Wikipedia page on tab 2, kept until ExecuteAjouterInfo copies
        /// it into WebUrl.
        /// </summary>
        private String tmpWiki;

        public StringCollection ListeDossiers { get; set; }
        private string name = null;
        private string formuleBrute = null;
        private string masseMolaire = null;
        private string cas = null;
        private bool showWeb = false;
        private string webText = null;
        private string msg = null;
        private string dossier = null;
        private string titlePage = null;

        public DlogInfoMolViewModel()
        {
            // mol is still null here, so this call changes nothing.
            prepare();
            initChemSpiderDone = false;

            // Enabled only on tab 1 and only after a ChemSpider match has arrived.
            ajouterMolImpl = new RelayCommand(new Action(ExecuteAjouterMol),
                () => ShowTab1 && chemSpiderInfo != null
                );

            ajouterInfoImpl = new RelayCommand(new Action(ExecuteAjouterInfo),
                () => ShowTab2 
                );

            // WPF calls this check whenever it re-queries the command, so Message keeps showing
            // the first missing item while the dialog is open.
            ajouterBaseImpl = new RelayCommand(new Action(ExecuteAjouterBase),
                () => CanAjouterBase()
                );
            chemSpiderInfo = null;
            // These folders are the choices for Dossier, which must be set before a molecule can
            // be added.
            ListeDossiers = ChimPackDB.ListeDossiersMol;
        }

        private void prepare()
        {
            if (mol == null) return;
            this.Name = mol.Titre;
            // The custom format ".0" keeps one decimal and drops a zero integer part, in the
            // current culture's separator: 18.015 becomes "18.0 g/mol" and 0.5 becomes ".5 g/mol".
            this.MasseMolaire = mol.MasseMolaire.ToString(".0") + " g/mol";
            this.FormuleBrute = mol.FormuleBrute;
            this.CAS = mol.CAS;
        }

        public System.Windows.Input.ICommand AjouterMol
        {
            get { return ajouterMolImpl; }
        }
        public System.Windows.Input.ICommand AjouterInfo
        {
            get { return ajouterInfoImpl; }
        }
        public System.Windows.Input.ICommand AjouterBase
        {
            get { return ajouterBaseImpl; }
        }

        private void ExecuteAjouterMol()
        {
        }

        private void ExecuteAjouterInfo()
        {
            WebUrl = tmpWiki;
        }

        /// <summary>
        /// The checks run in order, and only the first failure writes Message. With no match and an
        /// empty Name, only the missing-data text appears. When the checks pass, Message is left
        /// unchanged.
        /// </summary>
        public bool CanAjouterBase()
        {
            bool retour = true;
            if (chemSpiderInfo == null)
            {
                Message = "Données manquantes pour créer la molécule";
                retour = false;
            }
            else if (String.IsNullOrEmpty(Name))
            {
                Message = "Nom de la molécule à préciser";
                retour = false;
            }
            else if (String.IsNullOrEmpty(Dossier))
            {
                Message = "Le dossier doit être précisé";
                retour = false;
            }
            return retour;
        }

        private void ExecuteAjouterBase()
        {
            // The check runs again here because Execute can be called without the CanExecute check
            // having passed.
            if (!CanAjouterBase())
            {
                Message = "Données incomplètes pour l'ajout";
                return;
            }
            // SMILES, CAS and the molfile come from the ChemSpider match, while the name and
            // folder come from the user. The returned flag only selects which message to show.
            bool success = ChimPackDB.createAndSaveMolFromChemSpider(Dossier, Name,
                chemSpiderInfo.SMILES, chemSpiderInfo.CAS, chemSpiderInfo.MolfileString);

            if (success)
            {
                Message = "Molécule ajoutée à la base de donnée";
            }
            else
            {
                Message = "Ajout impossible à la base de donnée";
            }
        }

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                RaisePropertyChanged("Name");
            }
        }

        public String FormuleBrute
        {
            get { return formuleBrute; }
            set
            {
                formuleBrute = value;
                RaisePropertyChanged("FormuleBrute");
            }
        }

        public String MasseMolaire
        {
            get { return masseMolaire; }
            set
            {
                masseMolaire = value;
                RaisePropertyChanged("MasseMolaire");
            }
        }

        public String CAS
        {
            get { return cas; }
            set
            {
                cas = value;
                RaisePropertyChanged("CAS");
            }
        }

        public bool ShowWeb
        {
            get { return showWeb; }
            set
            {
                showWeb = value;
                RaisePropertyChanged("ShowWeb");
            }
        }

        public String Message
        {
            get { return msg; }
            set
            {
                msg = value;
                RaisePropertyChanged("Message");
            }
        }
        public String Dossier
        {
            get { return dossier; }
            set
            {
                dossier = value;
                RaisePropertyChanged("Dossier");
            }
        }

        public String TitlePage
        {
            get { return titlePage; }
            set
            {
                titlePage = value;
                RaisePropertyChanged("TitlePage");
            }
        }
        protected override void TabChanged(int oldTab, int newTab)
        {
            base.TabChanged(oldTab, newTab);
            // The web view is shown only on the ChemSpider and Wikipedia tabs.
            ShowWeb = newTab == 1 || newTab == 2;
            switch (newTab)
            {
                case 1:
                    // A CAS of "?" counts as unknown, so the search falls back to Inchy. If Inchy
                    // is also empty, the ChemSpider home page opens and no search runs.
                    if (String.IsNullOrEmpty(CAS) || CAS == "?")
                    {
                        if (String.IsNullOrEmpty(Mol.Inchy))
                        {
                            WebUrl = "http://www.chemspider.com";
                        }
                        else
                        {
                            performSearchChemSpider(Mol.Inchy);
                        }
                    }
                    else
                    {
                        performSearchChemSpider(CAS);
                    }
                    break;
                case 2:
                    if (String.IsNullOrEmpty(Name))
                    {
                        WebUrl = "http://fr.wikipedia.org";
                    }
                    else
                    {
                        WebUrl = "http://fr.wikipedia.org/wiki/" + Name;
                    }
                    // This API query asks for the first section (rvsection=0) of the page titled
                    // Name.
                    String str = "http://fr.wikipedia.org/w/api.php?action=query&prop=revisions&rvprop=content&format=xmlfm&titles=" + Name + "&rvsection=0";
                    // DownloadString blocks until each response arrives. Any exception is
                    // swallowed, so webText and tmpWiki keep their earlier values.
                    try
                    {
                        WebClient client = new WebClient();
                        webText = client.DownloadString(str);
                        // The page download runs only after the API download succeeds.
                        tmpWiki = client.DownloadString(WebUrl);
                    }
                    catch
                    { }
                    break;
            }
        }

        private string webUrl;
        public string WebUrl
        {
            get { return webUrl; }
            set
            {
                webUrl = value;
                RaisePropertyChanged("WebUrl");
            }
        }

        #region Chemspider
        private ChemSpiderClient.Search _search;
        private ChemSpiderClient.TransferType _transferType;
        private string chemspiderToken = "YOUR_CHEMSPIDER_TOKEN";
        /// <summary>
        /// The token comes from application settings; initChemSpider falls back to chemspiderToken
        /// when the setting is empty.
        /// </summary>
        private string _token = ChimPackPro.Properties.Settings.Default.ChemSpiderToken;

        /// <summary>
        /// The initChemSpiderDone flag makes this run once, so the event handler is attached only
        /// once.
        /// </summary>
        private void initChemSpider()
        {
            _transferType = ChemSpiderClient.TransferType.Base64;
            if (String.IsNullOrEmpty(_token))
            {
                _token = chemspiderToken;
            }
            _search = new ChemSpiderClient.Search(_token, _transferType, true);
            _search.StructureTransfered += search_StructureTransfered;
            initChemSpiderDone = true;
        }

        private void performSearchChemSpider(String search_string)
        {
            if (!initChemSpiderDone)
            {
                initChemSpider();
            }
            String structure_to_search = search_string;
            // EmbeddedMol is used whether the string is a CAS number or an Inchy value. The result
            // comes back through StructureTransfered, not from ExecuteSearch.
            ChemSpiderClient.SearchType search_type = ChemSpiderClient.SearchType.EmbeddedMol;
            System.Collections.Generic.Dictionary<String, Object> options = _search.SetSearchOptions(search_type);
            _search.ExecuteSearch(structure_to_search, search_type, options);
        }

        private void search_StructureTransfered(object sender, ChemSpiderClient.StructureTransferEventsArgs e)
        {
            // Cleared first, so a lookup without a match (CSID 0 or less) disables adding. The page
            // text is not needed to add the molecule, so a failed download (no network) is ignored,
            // as on the Wikipedia tab.
            this.chemSpiderInfo = null;
            if (e.CSID > 0)
            {
                // The structure page address is built from the CSID, and its text is fetched into
                // webText.
                WebUrl = "http://www.chemspider.com/Chemical-Structure." + e.CSID.ToString() + ".html";
                WebClient client = new WebClient();
                try { webText = client.DownloadString(WebUrl); } catch { }

                this.chemSpiderInfo = e;
            }

        }
        #endregion
    }
}
