/*
 * Holds, for one chemical system, the candidate species for a stability diagram and the user's
 * checkbox choice over them. UpdateDataBase picks the atoms implied by the chosen X and Y axes,
 * fetches two species tables from ThermoPack at a given temperature, and refreshes the checkbox
 * list from whichever table IndexTable selects. ValidateDataBase then reads the checked boxes to
 * build Especes, a comma-separated summary, and a fresh ThermoPackEntryList. The checkbox list and
 * the selected table must stay aligned index by index; updateTable keeps them aligned each time
 * the table choice or its data changes.
 */
using ChimPackPro.DataBase;
using GalaSoft.MvvmLight;
using Simulation;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using Thermo;

namespace ChimPackPro
{
    public class ItemStability : ViewModelBase
    {
        /// <summary>
        /// One DataCheck per species of the current table, in the same order; ValidateDataBase
        /// relies on this positional match.
        /// </summary>
        private ObservableCollection<DataCheck> listeDataCheck;

        /// <summary>
        /// Result of the first ThermoPack query in UpdateDataBase, shown when IndexTable is 0; null
        /// until UpdateDataBase has run past its early return.
        /// </summary>
        private ThermoPackEntryList especes;
        /// <summary>
        /// Result of the second ThermoPack query, shown when IndexTable is 1.
        /// </summary>
        private ThermoPackEntryList especesNasa;
        private bool dBOpen;
        private int indexTable;

        public string Systeme { get; set; }

        public string Especes { get; private set; }

        public ThermoPackEntryList ThermoPackEntryList { get; set; }

        public string Info { get; set; }

        public ItemStability(string name)
        {
            Systeme = name;
            ThermoPackEntryList = new ThermoPackEntryList();
            listeDataCheck = new ObservableCollection<DataCheck>();
            // The field is set directly so that updateTable is not called before any species have
            // been loaded.
            indexTable = 0;// Database
        }

        /// <summary>
        /// The new lists are built from the other item's lists, but the new ObservableCollection
        /// holds the same DataCheck objects, so checking a box in one shows in both. dBOpen is not
        /// copied and starts false, and indexTable is assigned without a table rebuild.
        /// </summary>
        public ItemStability(ItemStability other)
        {
            Systeme = other.Systeme;
            ThermoPackEntryList = new ThermoPackEntryList(other.ThermoPackEntryList);
            listeDataCheck = new ObservableCollection<DataCheck>(other.listeDataCheck);
            Especes = other.Especes;
            Info = other.Info;
            if (other.especes != null) { especes = new ThermoPackEntryList(other.especes); }
            if (other.especesNasa != null) { especesNasa = new ThermoPackEntryList(other.especesNasa); }
            indexTable = other.IndexTable;
        }

        public ObservableCollection<DataCheck> ListeDataCheck
        {
            get
            {
                return listeDataCheck;
            }
            set
            {
                listeDataCheck = value;
                RaisePropertyChanged("ListeDataCheck");
            }
        }
        public bool DBOpen
        {
            get
            {
                return dBOpen;
            }
            set
            {
                dBOpen = value;
                RaisePropertyChanged("DBOpen");
            }
        }
        public int IndexTable
        {
            get
            {
                return indexTable;
            }
            // The setter rebuilds ListeDataCheck from the newly chosen table before notifying, so
            // bindings see the matching list.
            set
            {
                indexTable = value;
                updateTable();
                RaisePropertyChanged("IndexTable");
            }
        }

        public void ValidateDataBase()
        {
            Especes = "";
            // Builds a comma list of checked labels: checked Fe and FeO give "Fe, FeO", and with
            // none checked Especes stays empty.
            foreach (DataCheck dc in ListeDataCheck)
            {
                if (dc.IsChecked)
                {
                    Especes += (String.IsNullOrEmpty(Especes) ? "" : ", ") + dc.Label;
                }
            }
            // The previous selection is discarded; the new list carries the system name and only
            // the checked species.
            ThermoPackEntryList = new ThermoPackEntryList() { Systeme = Systeme };
            switch (IndexTable)
            {
                case 0:
                    // Walks the table and the checkbox list by the same index, so it expects
                    // UpdateDataBase to have filled especes and updateTable to have built one
                    // checkbox per entry from it.
                    for (int i = 0; i < especes.Count; i++)
                    {
                        if (ListeDataCheck[i].IsChecked)
                        {
                            ThermoPackEntryList.Add(new ThermoPackEntry(especes[i]));
                        }
                    }
                    break;
                case 1:
                    for (int i = 0; i < especesNasa.Count; i++)
                    {
                        if (ListeDataCheck[i].IsChecked)
                        {
                            ThermoPackEntryList.Add(new ThermoPackEntry(especesNasa[i]));
                        }
                    }
                    break;
            }
        }

        public void UpdateDataBase(double temp, STABILITY_X stabX, STABILITY_Y stabY)
        {
           

            // A missing or "?" system leaves both tables and the checkbox list as they were.
            if (String.IsNullOrEmpty(Systeme) || (Systeme == "?")){ return; }

            StringCollection listeAtomes = new StringCollection();
            // Atoms required by the X axis come first; for example, logPSO2 yields O and then S.
            switch (stabX)
            {
                case STABILITY_X.logPO2:
                    listeAtomes.Add("O");
                    break;
                case STABILITY_X.logPSO2:
                    listeAtomes.Add("O");
                    listeAtomes.Add("S");
                    break;
                case STABILITY_X.logPCO:
                case STABILITY_X.logPCO2:
                    listeAtomes.Add("O");
                    listeAtomes.Add("C");
                    break;
                case STABILITY_X.logPCl2:
                    listeAtomes.Add("Cl");
                    break;
                case STABILITY_X.logPBr2:
                    listeAtomes.Add("Br");
                    break;
            }
            // Y-axis atoms are appended only when not already present, so logPO2 on X with RTlnPO2
            // on Y still gives just O.
            switch (stabY)
            {
                case STABILITY_Y.RTlnPO2:
                    if (!listeAtomes.Contains("O")) { listeAtomes.Add("O"); }
                    break;
                case STABILITY_Y.RTlnPCl2:
                    if (!listeAtomes.Contains("Cl")) { listeAtomes.Add("Cl"); }
                    break;
                case STABILITY_Y.lnPH2OsurPH2:
                case STABILITY_Y.logPCO2:
                case STABILITY_Y.lnPH2surPH2O:
                case STABILITY_Y.logPCO:
                    if (!listeAtomes.Contains("O")) { listeAtomes.Add("O"); }
                    break;
                case STABILITY_Y.logPO2:
                    if (!listeAtomes.Contains("O")) { listeAtomes.Add("O"); }
                    break;
                case STABILITY_Y.logPSO2:
                    if (!listeAtomes.Contains("O")) { listeAtomes.Add("O"); }
                    if (!listeAtomes.Contains("S")) { listeAtomes.Add("S"); }
                    break;
                case STABILITY_Y.lnPCOsurPCO2:
                case STABILITY_Y.lnPCO2surPCO:
                    if (!listeAtomes.Contains("O")) { listeAtomes.Add("O"); }
                    if (!listeAtomes.Contains("C")) { listeAtomes.Add("C"); }
                    break;
                case STABILITY_Y.logPCl2:
                    if (!listeAtomes.Contains("Cl")) { listeAtomes.Add("Cl"); }
                    break;
                case STABILITY_Y.logPBr2:
                    if (!listeAtomes.Contains("Br")) { listeAtomes.Add("Br"); }
                    break;
            }
            // The empty entry guarantees a second element: with only O, the query receives O and
            // an empty string. With three atoms, as for logPSO2 with lnPCOsurPCO2 (O, S, C), only
            // the first two are passed.
            listeAtomes.Add("");
            // Both queries use the same system, atoms and temperature and differ only in the two
            // leading flags: this call passes true then false, and the next passes false then
            // true.
            especes = ThermoPack.GetDataThermoForStability(true,   // NASA
                                                           false, // Shomate
                                                           false, // substance pure
                                                           Systeme,
                                                           listeAtomes[0],
                                                           listeAtomes[1],
                                                           temp);

            especesNasa = ThermoPack.GetDataThermoForStability(false, // NASA
                                                               true,  // Shomate
                                                               false, // substance pure
                                                               Systeme,
                                                               listeAtomes[0],
                                                               listeAtomes[1],
                                                               temp);
            // The checkbox list follows the species just found, so ValidateDataBase reads them.
            updateTable();
        }
        private void updateTable()
        {
            // IndexTable values other than 0 and 1 leave the checkbox list untouched.
            switch (IndexTable)
            {
                case 0:// Database
                    // With no data for the chosen table, the method returns before clearing, so
                    // the previous checkbox list remains.
                    if (especes == null) { return; }
                    {
                        ListeDataCheck.Clear();
                        foreach (ThermoPackEntry tpe in especes)
                        {
                            // Each species becomes a DataCheck labelled with its formula and
                            // constructed with true.
                            ListeDataCheck.Add(new DataCheck(tpe.Formule, true));
                        }
                    }
                    break;
                case 1:// Database Nasa
                    if (especesNasa == null) { return; }
                    {
                        ListeDataCheck.Clear();
                        foreach (ThermoPackEntry tpe in especesNasa)
                        {
                            ListeDataCheck.Add(new DataCheck(tpe.Formule, true));
                        }
                    }
                    break;
            }
        }
    }
}
