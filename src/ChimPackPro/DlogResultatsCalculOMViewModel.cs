/*
 * Shows the results of an orbital calculation as a rendered molecule and a DataTable with one
 * column per atom and one row per chosen orbital. Initialise takes the page view model that sent
 * the message, builds a Geometrie from its molecule, fills the list of orbital labels around HO
 * and BV, renders the molecule and builds the table. Any later change of MinOM, MaxOM or a display
 * flag rebuilds the table through afficheTable. afficheTable turns the two labels into orbital
 * indices, then fills the table either from the Huckel diagram or from the per-atom Mopac data.
 */
using TelbeTra;
using TelbeTra.Geometrie;
using JalteNex;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Win32;
using Orbitales;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Input;

namespace ChimPackPro
{
    public class DlogResultatsCalculOMViewModel : DlogBaseViewModel
    {
        private string messageText;
        private string outputText;
        private string minOM;
        private string maxOM;

        private Geometrie geometrie;

        /// <summary>
        /// Holds ListeUtil, the label list whose order maps directly to orbital indices in
        /// afficheTable; Initialise replaces it.
        /// </summary>
        public ListeHelper ListeHelper { get; set; }

        public string TableIdentifier { get { return "table_mopac"; } }



        public string OutputText
        {
            get { return outputText; }
            set
            {
                outputText = value;
                RaisePropertyChanged("OutputText");
            }
        }

        public string MessageText
        {
            get { return messageText; }
            set
            {
                messageText = value;
                RaisePropertyChanged("MessageText");
            }
        }

        public MolViewModel MolVM { get; set; }

        public string MinOM
        {
            get { return minOM; }
            set
            {
                // A null value, as sent when a selection is cleared, leaves the stored label
                // unchanged and skips the rebuild, but the notification is still raised.
                if (value != null)
                {
                    minOM = value;
                    afficheTable();
                }
                RaisePropertyChanged("MinOM");
            }
        }

        public string MaxOM
        {
            get { return maxOM; }
            set
            {
                if (value != null)
                {
                    maxOM = value;
                    afficheTable();
                }
                RaisePropertyChanged("MaxOM");
            }
        }

        private bool afficheCharge;
        public bool AfficheCharge
        {
            get { return afficheCharge; }
            set
            {
                afficheCharge = value;
                afficheTable();
                RaisePropertyChanged("AfficheCharge");
            }
        }

        private bool afficheOA;
        public bool AfficheOA
        {
            get { return afficheOA; }
            set
            {
                afficheOA = value;
                afficheTable();
                RaisePropertyChanged("AfficheOA");
            }
        }

        private bool affichePsiCarre;
        public bool AffichePsiCarre
        {
            get { return affichePsiCarre; }
            set
            {
                affichePsiCarre = value;
                afficheTable();
                RaisePropertyChanged("AffichePsiCarre");
            }
        }

        private RelayCommand enregistrerImageImpl;
        private RelayCommand copierImageImpl;

        private string molIdentificateur = "MolDlogResultatOM";

        /// <summary>
        /// Each flag setter below calls afficheTable, which returns at once because geometrie is
        /// still null; this is why SourceTable can be created after them.
        /// </summary>
        public DlogResultatsCalculOMViewModel()
        {
            OutputText = "Fichier résultat";
            MessageText = "Calcul valide";
            MolVM = new MolViewModel(molIdentificateur);
            ListeHelper = new ListeHelper();
            Tab = 0;
            AfficheCharge = true;
            AfficheOA = false;
            AffichePsiCarre = true;
            SourceTable = new DataTable();
            enregistrerImageImpl = new RelayCommand(ExecuteEnregistrerImage);
            copierImageImpl = new RelayCommand(ExecuteCopierImage);
        }

        public void Initialise(GenericMessage<DlogMessage> parametre)
        {
            // The message sender must be a ViewModel.PageOMViewModel; any other sender makes this
            // cast throw InvalidCastException.
            geometrie = new Geometrie(((ViewModel.PageOMViewModel)parametre.Sender).Mol.Geometrie);
            int n = geometrie.DiagrammeOM.OMs.Count();
            int mo1 = geometrie.DiagrammeOM.IndiceHO;
            int lu1 = geometrie.DiagrammeOM.IndiceBV;

            // Caps the labels at five orbitals on each side, bounded by what exists: IndiceHO
            // orbitals lie below HO and n - IndiceBV - 1 lie above BV. With 10 orbitals, IndiceHO
            // 4 and IndiceBV 5, both bounds give 4.
            int nmax = Math.Min(5, mo1);
            int lumax = Math.Min(5, n - lu1 - 1);
            // The list runs from the highest orbital down, so index 0 is the top: BV + 4 … BV + 1,
            // BV, HO, HO - 1 … HO - 4 in the example above.
            ListeHelper.ListeUtil = new StringCollection();
            for (int i = lumax; i > 0; i--) ListeHelper.ListeUtil.Add("BV + " + i);
            ListeHelper.ListeUtil.Add("BV");
            ListeHelper.ListeUtil.Add("HO");
            for (int i = 1; i <= nmax; i++) ListeHelper.ListeUtil.Add("HO - " + i);

            // Each of these two assignments already rebuilds the table. On the first one MaxOM may
            // still be null or missing from the new list, and afficheTable then uses the label one
            // step above MinOM.
            MinOM = "HO";
            MaxOM = "BV";

            UseMopac = !(geometrie.DiagrammeOM.DiagrammeHuckel);

            geometrie.Render(MolVM);

            OutputText = ((ViewModel.PageOMViewModel)(parametre.Sender)).FileOMStr;

            afficheTable();
        }

        //Bouton enregistrer image
        public ICommand EnregistrerImage
        {
            get { return enregistrerImageImpl; }
        }

        private void ExecuteEnregistrerImage()
        {

            SaveFileDialog fd = new SaveFileDialog();
            fd.FileName = "Image";
            fd.DefaultExt = ".png";
            fd.Filter = "Format png (.png)|*.png|Format jpeg (.jpeg)|*.jpeg";
            var result = fd.ShowDialog();
            // ShowDialog returns a nullable bool, so a cancelled or closed dialog does nothing.
            if (result == true) MolView.SaveBitmapMol(fd.FileName);
        }

        //Bouton copier image
        public ICommand CopierImage
        {
            get { return copierImageImpl; }
        }

        private void ExecuteCopierImage()
        {
            MolView.CopyMol();
        }
        /// <summary>
        /// Public field with no default; both image commands call it, so it must be assigned before
        /// either command runs.
        /// </summary>
        public MolView MolView;


        int indexMin;
        int indexMax;
        int indexHO;
        int indexBV;
        int indexMinInOM;
        int indexMaxInOM;
        int nbOM;
        bool useMopac;
        public bool UseMopac
        {
            get { return useMopac; }
            set {
                useMopac = value;
                RaisePropertyChanged("UseMopac");
            }
        }
        private void afficheTable()
        {
            if (geometrie == null) return;
            MolVM.AfficheAxes(AfficheOA, 2);

            // List positions grow toward lower orbitals. MinOM and MaxOM are looked up by exact
            // text, and -1 means the label is not in the list.
            indexMin = ListeHelper.ListeUtil.IndexOf(MinOM);
            indexMax = ListeHelper.ListeUtil.IndexOf(MaxOM);
            // If neither label is found, the range falls back to HO through BV. If only one is
            // found, the missing end becomes the adjacent label: one step below the maximum, or
            // one step above the minimum.
            if (indexMin < 0 && indexMax < 0) { indexMin = ListeHelper.ListeUtil.IndexOf("HO"); indexMax = ListeHelper.ListeUtil.IndexOf("BV"); }
            if (indexMin < 0) indexMin = indexMax + 1;
            if (indexMax < 0) indexMax = indexMin - 1;
            // MathUtil.Permute is called when the two ends come in the wrong order, so that
            // indexMax (the top row) never exceeds indexMin and nbOM below is at least 1.
            if (indexMin < indexMax) MathUtil.Permute(ref indexMin, ref indexMax);
            indexHO = ListeHelper.ListeUtil.IndexOf("HO");
            indexBV = ListeHelper.ListeUtil.IndexOf("BV");
            // A label at list position p maps to orbital IndiceHO + indexHO - p. Example: IndiceHO
            // 4 with HO at position 5, BV at 4 and HO - 2 at 7 gives BV → 5 and HO - 2 → 2, and
            // nbOM = 1 + 7 - 4 = 4 rows.
            indexMinInOM = geometrie.DiagrammeOM.IndiceHO + indexHO - indexMin;
            indexMaxInOM = geometrie.DiagrammeOM.IndiceHO + indexHO - indexMax;
            nbOM = 1 + indexMin - indexMax;

            if (geometrie.DiagrammeOM.DiagrammeHuckel) afficheTableHuckel();
            else afficheTableMopac();
        }

        private void afficheTableHuckel()
        {
            // Columns are rebuilt from scratch each time: a label column, an energy column, then
            // one column per atom in AtomHuckelListe. Cell 2 + i therefore belongs to the i-th
            // Huckel atom, not to atom i of the molecule.
            int n = geometrie.DiagrammeOM.AtomHuckelListe.Count();
            SourceTable.Columns.Clear();
            SourceTable.Rows.Clear();
            SourceTable.Columns.Add(new DataColumn("---", typeof(string)) { ReadOnly = true }); // Energie et symbole d'atome
            SourceTable.Columns.Add(new DataColumn("Energie (Unité béta)", typeof(string)) { ReadOnly = true });
            for (int i = 0; i < n; i++)
            {
                string text = geometrie.Atoms[geometrie.DiagrammeOM.AtomHuckelListe[i]].Symbol + "[" + (i + 1).ToString() + "]";
                // Sends a purple label with the atom symbol and its 1-based Huckel number to the
                // molecule view registered under molIdentificateur, placed at the atom's position.
                Messenger.Default.Send(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage()
                {
                    OverlayTarget = OVERLAY_TARGET.ANY_MOL,
                    ViewIdentifier = molIdentificateur,
                    Identifier = 100,
                    Message = text,
                    Position = geometrie.Atoms[geometrie.DiagrammeOM.AtomHuckelListe[i]].Position,
                    Size = 10,
                    FontColor = System.Windows.Media.Colors.Purple
                }));
                string nom = geometrie.Atoms[geometrie.DiagrammeOM.AtomHuckelListe[i]].Symbol + "-" + (i + 1).ToString();
                SourceTable.Columns.Add(new DataColumn(nom, typeof(string)) { ReadOnly = true });
            }
            if (AfficheCharge)
            {
                DataRow row = SourceTable.NewRow();
                row[0] = "Charge";
                for (int i = 0; i < n; i++) row[2 + i] = Math.Round(geometrie.Atoms[geometrie.DiagrammeOM.AtomHuckelListe[i]].ChargePartielle, 3);
                SourceTable.Rows.Add(row);
            }

            // Rows run from the top label down: row j shows label indexMax + j and orbital
            // indexMaxInOM - j, so the orbital index falls by one per row.
            for (int j = 0; j < nbOM; j++)
            {
                string nom = ListeHelper.ListeUtil[indexMax + j];
                DataRow row = SourceTable.NewRow();
                row[0] = nom;
                // Energy is rounded to 2 decimals. Coefficients are read by Huckel atom position
                // i, matching the columns.
                row[1] = Math.Round(geometrie.DiagrammeOM.OMs[indexMaxInOM - j].Energie, 2).ToString(); ;
                for (int i = 0; i < n; i++) row[2 + i] = Math.Round(geometrie.DiagrammeOM.OMs[indexMaxInOM - j].Coeffs[i], 3);
                SourceTable.Rows.Add(row);
            }

            RaisePropertyChanged("SourceTable");
            Table.InvalidateVisual();
        }

        private void afficheTableMopac()
        {

            // Unlike the Huckel table, every atom of the molecule gets a column, so cell 2 + i is
            // atom i.
            int n = geometrie.NbAtom;
            SourceTable.Columns.Clear();
            SourceTable.Rows.Clear();
            SourceTable.Columns.Add(new DataColumn("---", typeof(string)) { ReadOnly = true }); // Energie et symbole d'atome 
           SourceTable.Columns.Add(new DataColumn("Energie (eV)", typeof(string)) { ReadOnly = true });
            for (int i = 0; i < n; i++)
            {
                string text = geometrie.Atoms[i].Symbol + "[" + (i + 1).ToString() + "]";
                Messenger.Default.Send(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage()
                {
                    OverlayTarget = OVERLAY_TARGET.ANY_MOL,
                    ViewIdentifier = molIdentificateur,
                    Identifier = 100,
                    Message = text,
                    Position = geometrie.Atoms[i].Position,
                    Size = 10,
                    FontColor = System.Windows.Media.Colors.Purple
                }));
                string nom = geometrie.Atoms[i].Symbol + "-" + (i + 1).ToString();
                SourceTable.Columns.Add(new DataColumn(nom, typeof(string)) { ReadOnly = true });
            }
            if (AfficheCharge)
            {
                DataRow row = SourceTable.NewRow();
                row[0] = "Charge";
                for (int i = 0; i < n; i++) row[2 + i] = Math.Round(geometrie.Atoms[i].ChargePartielle, 3);
                SourceTable.Rows.Add(row);
            }

            for (int j = 0; j < nbOM; j++)
            {
                // The list-based index is passed through IndiceOM before use. The result indexes
                // both OMs and each atom's per-orbital data.
                int indexOM = geometrie.DiagrammeOM.IndiceOM(indexMaxInOM - j);
                string nom = ListeHelper.ListeUtil[indexMax + j];
                DataRow row = SourceTable.NewRow();
                row[0] = nom + " (psi^2)";
                row[1] = Math.Round(geometrie.DiagrammeOM.OMs[indexOM].Energie, 2).ToString(); 
                for (int i = 0; i < n; i++) row[2+i] = Math.Round(geometrie.Atoms[i].PsiCarre(indexOM), 3);
                SourceTable.Rows.Add(row);
                // With AfficheOA set, each orbital gets an s row after its psi^2 row and, when
                // available, three p rows.
                if (AfficheOA)
                {
                    DataRow rowS = SourceTable.NewRow();
                    rowS[0] = nom + "(OA s)";
                    for (int i = 0; i < n; i++) rowS[2+i] = Math.Round(geometrie.Atoms[i].OrbitalesS[indexOM].S, 3).ToString(); 
                    SourceTable.Rows.Add(rowS);
                    DataRow rowX = SourceTable.NewRow();
                    rowX[0] = nom + "(OA pX)";
                    DataRow rowY = SourceTable.NewRow();
                    rowY[0] = nom + "(OA pY)";
                    DataRow rowZ = SourceTable.NewRow();
                    rowZ[0] = nom + "(OA pZ)";
                    // The p rows are added only if at least one atom has three or more OrbitalesP
                    // entries; atoms with fewer leave their cells empty. The rows are inserted in
                    // Z, Y, X order.
                    bool existeOAP = false;
                    for (int i = 0; i < n; i++)
                    {
                        if (geometrie.Atoms[i].OrbitalesP.Count() >= 3)
                        {
                            rowX[2+i] = Math.Round(geometrie.Atoms[i].OrbitalesP[indexOM].PX, 3).ToString(); 
                            rowY[2+i] = Math.Round(geometrie.Atoms[i].OrbitalesP[indexOM].PY, 3).ToString(); 
                            rowZ[2+i] = Math.Round(geometrie.Atoms[i].OrbitalesP[indexOM].PZ, 3).ToString(); 
                            existeOAP = true;
                        }
                    }
                    if (existeOAP)
                    {
                        SourceTable.Rows.Add(rowZ);
                        SourceTable.Rows.Add(rowY);
                        SourceTable.Rows.Add(rowX);
                    }
                }
            }
            RaisePropertyChanged("SourceTable");
            Table.InvalidateVisual();
        }
    }
}
