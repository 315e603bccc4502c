/*
 * Seeds and clears the tables behind the thermodynamic data, single-reaction equilibria,
 * multi-reaction equilibria, stability diagrams and binary phase diagrams of a static partial
 * database class. Each seeded region follows one pattern: its prepare method first empties its
 * table through delete, then inserts a fixed list of default rows through a small helper that
 * builds the domain object and passes it to insert. Thermo rows have no seeding list here;
 * createAndAdd only converts the units of one raw thermo row. EspeceInBacThermo is the only
 * reader, returning the title and grid position of every thermo row in one bin. Seed strings pair
 * values as key=value, separate entries with '#' and separate groups with '$'; they are stored as
 * text and parsed by the domain classes.
 */
using Classification;
using Simulation;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows;
using System.Xml.Serialization;
using Thermo;

namespace ChimPackPro.DataBase
{
    public static partial class ChimPackDB
    {

        #region mise à jour

        private static void updateDBThermo()
        {

        }

        #endregion

        #region thermo

        /// <summary>
        /// No code holds these rows: they come with the database (data/ChimPackPro.sql), so there is
        /// nothing to rebuild here.
        /// </summary>
        private static void prepareDBThermo()
        {
        }

        /// <summary>
        /// Empties the thermo table through the shared delete helper; nothing in this file refills
        /// it.
        /// </summary>
        private static void clearDBThermo()
        {
            delete(TableThermo);
        }

        private static void constructThermo()
        {
        }

        /// <summary>
        /// Converts one raw thermo row into the stored units before inserting it. Enthalpies, free
        /// enthalpies and latent heats are multiplied by 1000; for example, a _DeltaFH0_g of -241.8
        /// is stored as -241800. Entropies, heat capacities and density pass through unchanged.
        /// Temperatures go from Celsius to Kelvin, and the int bin code is cast to BACTHERMO.
        /// </summary>
        private static void createAndAdd(int _IDx, string _Formule, int _Bac, int _Ligne, int _Colonne, int _Tabulation, double _DeltaFH0_s, double _DeltaFG0_s, double _S0_s, double _Cp0_s, double _DeltaFH0_l, double _DeltaFG0_l, double _S0_l, double _Cp0_l, double _DeltaFH0_g, double _DeltaFG0_g, double _S0_g, double _Cp0_g, double _DeltaFH0_sol, double _DeltaFG0_sol, double _S0_sol, double _Densite, double _Tfus, double _Tvap, double _Lfus, double _Lvap, string _Ellingham)
        {
            // A melting point of 0 is kept as the 0 'no value' marker. The exception is the
            // formula equal to DossierBinaireFactSage_H2O, where a 0 is still converted to Kelvin.
            double _TfusK = (_Tfus != 0 || _Formule == DossierBinaireFactSage_H2O) ? UniteTemperatureUtil.C2K(_Tfus) : 0;
            // The boiling point has no such exception: any 0 stays 0 instead of being converted.
            double _TvapK = (_Tvap != 0) ? UniteTemperatureUtil.C2K(_Tvap) : 0;
            insert(new DataThermo(_IDx, _Formule, (Thermo.BACTHERMO)_Bac, _Ligne, _Colonne, _Tabulation, 1000 * _DeltaFH0_s, 1000 * _DeltaFG0_s, _S0_s, _Cp0_s, 1000 * _DeltaFH0_l, 1000 * _DeltaFG0_l, _S0_l, _Cp0_l, 1000 * _DeltaFH0_g, 1000 * _DeltaFG0_g, _S0_g, _Cp0_g, 1000 * _DeltaFH0_sol, 1000 * _DeltaFG0_sol, _S0_sol, _Densite, _TfusK, _TvapK, 1000 * _Lfus, 1000 * _Lvap, _Ellingham));
        }

        /// <summary>
        /// Renvoi la liste des espèces d'un bac
        /// </summary>
        /// <param name="bac"></param>
        /// <returns></returns>
        public static List<Tuple<string, int, int>> EspeceInBacThermo(BACTHERMO bac, out int maxRow)
        {
            List<Tuple<string, int, int>> lst = new List<Tuple<string, int, int>>();
            maxRow = 0;
            // Selects the thermo rows whose Bac column equals the integer code of the requested
            // bin.
            DataTable dt = executeQuery(TableThermo, "Bac", ThermoUtil.BacToInt(bac));
            // A null result gives an empty list with maxRow left at 0.
            if (dt != null)
            {
                foreach (DataRow r in dt.Rows)
                {
                    // The value is parsed from its ToString text, so the column's stored numeric
                    // type does not matter. A non-numeric value throws FormatException and aborts
                    // the whole listing.
                    int row = int.Parse(r["Ligne"].ToString());
                    // maxRow ends as the largest Ligne seen; for example, rows 1, 4 and 2 give 4.
                    // It stays 0 when no row has a positive index.
                    if (row>maxRow)
                    {
                        maxRow = row;
                    }
                    int col = int.Parse(r["Colonne"].ToString());
                    // A direct cast, so a null Titre in the database makes the cast throw instead
                    // of adding an entry.
                    string titre = (string)r["Titre"];
                    lst.Add(new Tuple<string, int, int>(titre, row, col));
                }
            }
            return lst;
        }

        #endregion

        #region Equilibre

        private static void constructDBEquilibre()
        {
            
        }

        private static void prepareDBEquilibre()
        {
            // Clearing first means running prepare again replaces the default equilibria rather
            // than duplicating them.
            clearDBEquilibre();

            // Fields are title, folder ("HomegeneGaz" or "Heterogene"), the reaction as text,
            // initial quantities as species=value joined by '#', and imposed conditions such as T
            // and P joined the same way. Empty strings leave those two properties empty.
            createAndAddE("Synthèse de l'ammoniac", "HomegeneGaz", "N2 + 3 H2 = 2 NH3", "N2=0.1#H2=0.3", "T=350#P=1");
            createAndAddE("Synthèse du trioxyde de soufre", "HomegeneGaz", "SO2 + 1/2 O2 = SO3", "", "");
            createAndAddE("Dissociation de CaCO3", "Heterogene", "CaCO3(s) = CaO(s) + CO2(g)", "", "T=1000#V=10");
            createAndAddE("Equilibre de Boudouard", "Heterogene", "CO2(g) + C(s) = 2 CO(g)", "", "");
            createAndAddE("Dimérisation de NO2", "HomegeneGaz", "2 NO2 = N2O4", "", "");
            createAndAddE("Réduction de FeO", "Heterogene", "FeO(s) + H2(g) = Fe(s) + H2O(g)", "FeO=1#H2=0.1", "V=10#T=900");
            createAndAddE("Syntèse de l'eau", "HomegeneGaz", "H2 + 1/2 O2 = H2O", "", "");
            createAndAddE("Grillage de la blende", "Heterogene", "ZnS(s) + 3/2 O2(g) = ZnO(s) + SO2(g)", "", "");
            createAndAddE("Dissociation de C2H6", "HomegeneGaz", "C2H6 = C2H4 + H2", "C2H6=1", "");
            createAndAddE("Dissociation de PCl5", "HomegeneGaz", "PCl5 = PCl3 + Cl2", "PCl5=0.5", "P=1");
        }

        /// <summary>
        /// Passes 0 for both numeric constructor arguments. The quantity and imposed-condition
        /// strings are set through the object initializer, after the constructor runs.
        /// </summary>
        private static void createAndAddE(string titre, string dossier, string contenu, string quantiteStr, string impose)
        {
            insert(new Equilibre(titre, dossier, 0, contenu, 0) { QuantitesStr = quantiteStr, DataImposed = impose });
        }

        private static void updateDBEquilibre()
        {
            
        }

        private static void clearDBEquilibre()
        {
            delete(TableEquilibre);
        }


        private static void constructEquilibre()
        {
        }

        #endregion

        #region Equilibres

        private static void constructDBEquilibres()
        {
        }

        /// <summary>
        /// Operation effectué avant la creation de la DB des Equilibres
        /// </summary>
        private static void prepareDBEquilibres()
        {
            // Same clear-then-insert order as the single-equilibrium seeds, so repeated
            // preparation does not duplicate rows.
            clearDBEquilibres();

            // The species list is separated by ';' and may carry a ",name" qualifier after a
            // formula. The quantity string uses the same species=value#... form as the single
            // equilibria.
            createAndAddEqs("Déshydrogénation du n-butane", "HomegeneGaz", "T=800#P=1", "C4H10,n-butane ; C4H8,1-butene ; C4H8,cis2-buten ; C4H8,tr2-butene ; H2", "", "C4H10,n-butane=1");
            createAndAddEqs("Equilibres du carbone et de ses oxydes", "Heterogene", "T=1000#P=1", "C; CO; CO2; O2", "", "C=5#CO=0#CO2=0#O2=1");
            // A value such as H2=1:10 is stored verbatim; its meaning is left to the Equilibres
            // class.
            createAndAddEqs("Réduction des oxydes de fer", "Heterogene", "T=1000#V=10", "H2; H2O; Fe3O4; FeO; Fe", "", "H2=1:10#H2O=0#Fe3O4=1#FeO=0#Fe=0");
            createAndAddEqs("Dissociation de CaCO3 et Boudouard", "Heterogene", "T=1100#V=10#USE=CaO", "C; CO; CO2; CaO; CaCO3", "", "CO=0#CO2=0#C=0.2#CaO=0#CaCO3=0.5");
            createAndAddEqs("FeO et Boudouard", "Heterogene", "T=950#V=10", "C; CO; CO2; Fe; FeO", "", "C=0#CO=0.2#CO2=0#Fe=0#FeO=0.1");
            // This row leaves the species list empty and gives reactions instead: '$' separates
            // them, and each carries its own '#K=' constant.
            createAndAddEqs("FeO et Boudouard (react)", "Heterogene", "T=950#V=10", "", "2 CO = C + CO2#K=2$FeO + CO = Fe + CO2#K=1.2", "C=0#CO=0.2#CO2=0#Fe=0#FeO=0.1");
            // P=3,2 uses a comma as the decimal mark and is kept as text; how it is read depends
            // on Equilibres.
            createAndAddEqs("Conversion vapeur d'eau (C?)", "Heterogene", "T=900#P=3,2", "CH4 ; CO ; CO2 ; H2 ; H2O ; C", "", "H2O=4#CH4=1");
            createAndAddEqs("Conversion vapeur d'eau", "HomegeneGaz", "T=900#P=3,2", "", "CH4 + H2O = CO + 3 H2#K=1.3$CO + H2O = CO2 + H2#K=2.2", "H2O=4#CH4=1");
            createAndAddEqs("Conversion vapeur d'eau (idem)", "HomegeneGaz", "T=900#P=3,2", "", "CH4 + H2O = CO + 3 H2#K=1.3$CO + H2O = CO2 + H2#K=2.2", "H2O=4#CH4=1");

        }

        private static void createAndAddEqs(string titre, string dossier, string impose, string espStr, string reacStr, string quantStr)
        {
            // Arguments are forwarded in the same order the helper receives them.
            insert(new Equilibres(titre, dossier, impose, espStr, reacStr, quantStr));
        }


        private static void updateDBEquilibres()
        {
            
        }

        private static void clearDBEquilibres()
        {
            delete(TableEquilibres);
        }

        private static void constructEquilibres()
        {
        }

        #endregion

        #region Stability

        private static void constructDBStability()
        {
        }

        /// <summary>
        /// Operation effectué avant la creation de la DB des StabilityDiagram
        /// </summary>
        private static void prepareDBStability()
        {
            // Empties the stability table first, so the list below is the complete default set
            // after each preparation.
            clearDBStability();

            // Argument order is x-axis kind, y-axis kind, x range, y range, title, folder,
            // temperature, reference, abscissa gas, ordinate gas and '#'-separated species. Rows
            // with a ':NASA' reference write phase suffixes such as (s) or (a) on the species. The
            // thermoDB rows use bare formulas.
            createAndAddStability(STABILITY_X.logPO2, STABILITY_Y.logPSO2, -25, 5, -20, 20, "Oxyde, sulfure et sulfate de fer à 1000K", DossierStability, 1000, "Fe:NASA", DossierEllinghamO2, "SO2", "Fe(a)#FeO(s)#FeS(c)#FeSO4(s)");
            createAndAddStability(STABILITY_X.logPO2, STABILITY_Y.logPSO2, -25, 5, -20, 20, "Oxyde, sulfure et sulfate de fer à 1200K", DossierStability, 1200, "Fe:NASA", DossierEllinghamO2, "SO2", "Fe(a)#FeO(s)#FeS(c)#FeSO4(s)");
            createAndAddStability(STABILITY_X.logPO2, STABILITY_Y.logPSO2, -25, 5, -20, 20, "Oxydes, sulfure et sulfate de fer à 800K", DossierStability, 800, "Fe:NASA", DossierEllinghamO2, "SO2", "Fe(a)#FeO(s)#Fe2O3(s)#Fe3O4(s)#FeS(c)#FeSO4(s)");
            createAndAddStability(STABILITY_X.logPO2, STABILITY_Y.logPSO2, -25, 5, -20, 20, "Oxydes, sulfure et sulfate de fer à 600K", DossierStability, 600, "Fe:NASA", DossierEllinghamO2, "SO2", "Fe(a)#FeO(s)#Fe2O3(s)#Fe3O4(s)#FeS(c)#FeSO4(s)");
            createAndAddStability(STABILITY_X.logPO2, STABILITY_Y.logPSO2, -25, 5, -20, 20, "Oxyde, sulfure et sulfate de fer à 800K (thermoDB)", DossierStability, 800, "Fe", DossierEllinghamO2, "SO2", "Fe#FeO#Fe2O3#Fe3O4#FeS#FeS2");
            createAndAddStability(STABILITY_X.logPO2, STABILITY_Y.logPSO2, -25, 5, -20, 20, "Oxyde, sulfure et sulfate de fer à 600K (thermoDB)", DossierStability, 600, "Fe", DossierEllinghamO2, "SO2", "Fe#FeO#Fe2O3#Fe3O4#FeS#FeS2");
            // Rows whose x axis is T pass -1 as the fixed temperature.
            createAndAddStability(STABILITY_X.T, STABILITY_Y.RTlnPO2, 0, 1000, -1000, 100, "Ellingham du fer (thermoDB)", DossierStability, -1, "Fe", DossierEllinghamO2, "", "Fe#FeO#Fe2O3#Fe3O4");
            createAndAddStability(STABILITY_X.T, STABILITY_Y.RTlnPO2, 0, 1000, -1000, 100, "Ellingham du C (thermoDB)", DossierStability, -1, "C", DossierEllinghamO2, "", "C#CO#CO2");
            // '$' splits both the reference and the species list into groups. Groups are matched
            // by position, so "Fe$C" pairs Fe with the first species group and C with the second.
            createAndAddStability(STABILITY_X.T, STABILITY_Y.RTlnPO2, 0, 1000, -1000, 100, "Ellingham du fer + C (thermoDB)", DossierStability, -1, "Fe$C", DossierEllinghamO2, "", "Fe#FeO#Fe2O3#Fe3O4$C#CO#CO2");
            createAndAddStability(STABILITY_X.T, STABILITY_Y.RTlnPO2, 0, 1000, -1000, 100, "Ellingham du fer (Nasa)", DossierStability, -1, "Fe:NASA", DossierEllinghamO2, "", "Fe(a)#FeO(s)#Fe2O3(s)#Fe3O4(s)");
            createAndAddStability(STABILITY_X.T, STABILITY_Y.RTlnPO2, 0, 1000, -1000, 100, "Ellingham du C (Nasa)", DossierStability, -1, "C:NASA", DossierEllinghamO2, "", "C(s)#CO#CO2");
            createAndAddStability(STABILITY_X.T, STABILITY_Y.RTlnPO2, 0, 1000, -1000, 100, "Ellingham du fer + C (Nasa)", DossierStability, -1, "Fe:NASA$C:NASA", DossierEllinghamO2, "", "Fe(a)#FeO(s)#Fe2O3(s)#Fe3O4(s)$C(s)#CO#CO2");
            createAndAddStability(STABILITY_X.T, STABILITY_Y.lnPH2OsurPH2, 500, 1000, -10, 10, "Réduction oxyde de fer (1)", DossierStability, -1, "Fe:NASA", DossierBinaireFactSage_H2O, "H2", "Fe(a)#FeO(s)#Fe3O4(s)");
            createAndAddStability(STABILITY_X.T, STABILITY_Y.lnPH2OsurPH2, 500, 1000, -10, 10, "Réduction oxyde de fer (2)", DossierStability, -1, "Fe:NASA", DossierBinaireFactSage_H2O, "H2", "Fe(a)#FeO(s)#Fe3O4(s)#Fe2O3(s)");
            createAndAddStability(STABILITY_X.T, STABILITY_Y.lnPH2OsurPH2, 500, 1000, -10, 10, "Réduction oxyde de fer (1 thermodb)", DossierStability, -1, "Fe", DossierBinaireFactSage_H2O, "H2", "Fe#FeO#Fe3O4");
            createAndAddStability(STABILITY_X.T, STABILITY_Y.lnPH2OsurPH2, 500, 1000, -10, 10, "Réduction oxyde de fer (2 thermodb)", DossierStability, -1, "Fe", DossierBinaireFactSage_H2O, "H2", "Fe#FeO#Fe3O4#Fe2O3");
            // The abscissa and ordinate gases are swapped relative to the neighbouring rows,
            // matching the inverted lnPH2surPH2 axis.
            createAndAddStability(STABILITY_X.T, STABILITY_Y.lnPH2surPH2O, 500, 1000, -10, 10, "Réduction oxyde de fer (3)", DossierStability, -1, "Fe:NASA", "H2", DossierBinaireFactSage_H2O, "Fe(a)#FeO(s)#Fe3O4(s)");
            createAndAddStability(STABILITY_X.T, STABILITY_Y.lnPH2OsurPH2, 500, 1000, -10, 10, "Réduction oxyde de fer (4)", DossierStability, -1, "Fe:NASA", DossierBinaireFactSage_H2O, "H2", "Fe(a)#FeO(s)#Fe3O4(s)");
            // The CO2/CO rows give both gas names as literals instead of folder constants.
            createAndAddStability(STABILITY_X.T, STABILITY_Y.lnPCO2surPCO, 500, 1000, -10, 10, "Réduction oxyde de fer (5)", DossierStability, -1, "Fe:NASA", "CO2", "CO", "Fe(a)#FeO(s)#Fe3O4(s)");
            createAndAddStability(STABILITY_X.T, STABILITY_Y.lnPCO2surPCO, 500, 1000, -10, 10, "Réduction oxyde de fer (6)", DossierStability, -1, "Fe:NASA", "CO2", "CO", "Fe(a)#FeO(s)#Fe3O4(s)#Fe2O3(s)");
            // An empty species string is stored as-is for these element-only Ellingham rows.
            createAndAddStability(STABILITY_X.T, STABILITY_Y.RTlnPO2, 0, 1000, -1000, 100, "Ellingham du Zn", DossierStability, -1, "Zn", DossierEllinghamO2, "", "");
            createAndAddStability(STABILITY_X.T, STABILITY_Y.RTlnPO2, 0, 1000, -1000, 100, "Ellingham du Cu", DossierStability, -1, "Cu", DossierEllinghamO2, "", "");
            createAndAddStability(STABILITY_X.T, STABILITY_Y.RTlnPO2, 0, 1000, -1000, 100, "Ellingham du plomb (nasa)", DossierStability, -1, "Pb:NASA", DossierEllinghamO2, "", "");
            createAndAddStability(STABILITY_X.T, STABILITY_Y.RTlnPCl2, 0, 1000, -1000, 100, "Ellingham du Cu (Cl2)", DossierStability, -1, "Cu", DossierEllinghamCl2, "", "");
            // Five references and five species pairs, one reference per '$' group, so each pair of
            // iron phases forms its own group.
            createAndAddStability(STABILITY_X.T, STABILITY_Y.RTlnPO2, 500, 1200, -1000, 100, "Ellingham séparé Fe", DossierStability, -1, "Fe:NASA$Fe:NASA$Fe:NASA$Fe:NASA$Fe:NASA", DossierEllinghamO2, "", "Fe(a)#FeO(s)$Fe(a)#Fe3O4(s)$FeO(s)#Fe3O4(s)$Fe3O4(s)#Fe2O3(s)$Fe(a)#Fe2O3(s)");
        }

        private static void createAndAddStability(STABILITY_X stX, STABILITY_Y stY, double minx, double maxx, double miny, double maxy, string titre, string dossier, double t, string reference, string abs, string ord, string especes)
        {
            // Title and folder are not constructor arguments; they are set through the initializer
            // after construction. The helper also moves the temperature ahead of the reference
            // when calling the constructor.
            insert(new StabilityDiagram(stX, stY, minx, maxx, miny, maxy, t, reference, abs, ord, especes) { Titre = titre, Dossier = dossier });
        }

        private static void updateDBStability()
        {

        }


        private static void clearDBStability()
        {
            // Removes every stored stability diagram through the shared delete helper.
            delete(TableStability);
        }

        private static void constructStability()
        {
        }

        #endregion


        private static void constructDBBinaire()
        {
        }

        /// <summary>
        /// Codes de dossier des binaires par défaut (lus par createAndAdd) : liquide/vapeur isotherme, liquide/vapeur, solide/liquide, exercices
        /// </summary>
        private enum BINTYPE { LVT, LV, SL, Exo }

        /// <summary>
        /// Operation effectué avant la creation de la DB des binaires
        /// </summary>
        private static void prepareDBBinaire()
        {
            // Clears the binary table before the defaults and the two extra seed lists below are
            // inserted.
            clearDBBinaire();

            // The type code is stored as the BINTYPE name (LVT, LV, SL or Exo), and the diagram
            // kind as the BINAIRE name. Each component takes a name followed by four numbers.
            createAndAdd("2-méthoxyéthan-1-ol / 2-éthoxyéthane-1-ol", BINTYPE.LVT.ToString(), AuteurOrigine, "", BINAIRE.LGI.ToString(), 1, 0, 80, 1, "2-méthoxyéthan-1-ol", 0, 0, 103, 80, "2-éthoxyéthan-1-ol", 0, 0, 154, 80, 0, 0, 0, 0, "", "", "", "", "", "", 0, "");
            createAndAdd("styrène / éthylbenzène", BINTYPE.LVT.ToString(), AuteurOrigine, "", BINAIRE.LGI.ToString(), 1, 0, 25, 50, "styrène", 0, 0, 66.5, 0, "éthylbenzène", 0, 0, 57.5, 0, 0, 0, 0, 0, "", "", "", "", "", "", 0, "");
            // Water rows take their component name from DossierBinaireFactSage_H2O, the same
            // constant the thermo helper special-cases. The butan-1-ol row below writes a literal
            // name instead.
            createAndAdd("ammoniac / eau", BINTYPE.LV.ToString(), AuteurOrigine, "", BINAIRE.LG.ToString(), 0, 0, 25, 1, "NH3", 17, -33, 9.5, 23.4, DossierBinaireFactSage_H2O, 18, 100, 0.1, 40.7, 0, 0, 0, 0, "", "", "", "", "", "", 0, "");
            createAndAdd("eau / acide nitrique", BINTYPE.LV.ToString(), AuteurOrigine, "", BINAIRE.LGA.ToString(), 0, 0, 25, 1, DossierBinaireFactSage_H2O, 18, 100, 0.1, 40.7, "HNO3", 63, 78.5, 0, 39.5, 0.38, 120, 0, 0, "", "", "", "", "", "", 0, "");
            createAndAdd("eau / éthanol (760 mm Hg)", BINTYPE.LV.ToString(), AuteurOrigine, "", BINAIRE.LGA.ToString(), 0, 0, 25, 760, DossierBinaireFactSage_H2O, 18, 100, 0.1, 40.7, "EtOH", 46, 78.5, 0, 35, 0.89, 78.15, 0, 0, "", "", "", "", "", "", 0, "");
            createAndAdd("eau / éthanol (198 mm Hg)", BINTYPE.LV.ToString(), AuteurOrigine, "", BINAIRE.LGA.ToString(), 0, 0, 25, 198, DossierBinaireFactSage_H2O, 18, 100, 0.1, 40.7, "EtOH", 46, 78.5, 0, 35, 0.93, 77.6, 0, 0, "", "", "", "", "", "", 0, "");
            createAndAdd("toluène / eau", BINTYPE.LV.ToString(), AuteurOrigine, "", BINAIRE.LLG.ToString(), 0, 0, 25, 1, "PhCH3", 92, 110.6, 0, 50, DossierBinaireFactSage_H2O, 18, 100, 0.1, 40.7, 0.45, 84.1, 0, 0, "", "", "", "", "", "", 0, "");
            createAndAdd("cuivre / nickel", BINTYPE.SL.ToString(), AuteurOrigine, "", BINAIRE.SLI.ToString(), 0, 0, 25, 1, "Cu", 63.5, 1083, 0, 13, "Ni", 58.7, 1463, 0, 17.6, 0, 0, 0, 0, "", "", "", "", "", "", 0, "");
            createAndAdd("cuivre / or", BINTYPE.SL.ToString(), AuteurOrigine, "", BINAIRE.SLA.ToString(), 0, 0, 25, 1, "Cu", 63.5, 1083, 0, 13, "Au", 197, 1064, 0, 12.7, 0.56, 880, 0, 0, "", "", "", "", "", "", 0, "");
            createAndAdd("cadmium / bismuth", BINTYPE.SL.ToString(), AuteurOrigine, "", BINAIRE.SSL.ToString(), 0, 0, 25, 1, "Cd", 112.4, 320, 0, 6.1, "Bi", 209, 270, 0, 11, 0.45, 145, 0, 0, "", "", "", "", "", "", 0, "");
            createAndAdd("LiCl/KCl", BINTYPE.SL.ToString(), AuteurOrigine, "", BINAIRE.SSL.ToString(), 0, 0, 25, 1, "LiCl", 42.4, 610, 0, 13.4, "KCl", 74.6, 770, 0, 2.53, 0.41, 352, 0, 0, "", "", "", "", "", "", 0, "");
            createAndAdd("KCl/NaCl", BINTYPE.SL.ToString(), AuteurOrigine, "", BINAIRE.SLA.ToString(), 0, 0, 25, 1, "KCl", 74.6, 770, 0, 2.53, "NaCl", 58.4, 790, 0, 28.16, 0.48, 654, 0, 0, "", "", "", "", "", "", 0, "");
            createAndAdd("NaNO3/KNO3", BINTYPE.SL.ToString(), AuteurOrigine, "", BINAIRE.SLA.ToString(), 0, 0, 25, 1, "NaNO3", 85, 310, 0, 15, "KNO3", 101.1, 337, 0, 10.1, 50, 228, 0, 0, "", "", "", "", "", "", 0, "");
            // Exercise rows set the numeric string after the author, set the flag before the last
            // argument to 1, and put the question text in the final argument.
            createAndAdd("Diagramme liquide/vapeur du mélange eau/benzène", BINTYPE.Exo.ToString(), AuteurOrigine, "20", BINAIRE.LLG.ToString(), 0, 0, 25, 1, DossierBinaireFactSage_H2O, 18, 100, 1, 40.7, "C6H6", 78.1, 80, 1, 25, 0.7, 69, 0, 0, "", "", "",
                "", "", "", 1, "L'eau et le benzène sont-ils miscibles ? Déterminer la nature des phases présentes dans les différents domaines. Tracer l'allure des courbes de refroidissement pour x = 0,3 ; x = 0,7 et x = 0,9. Les comparer à celles que l'on peut obtenir par simulation");
            createAndAdd("Construction du binaire liquide/vapeur du mélange toluène-eau", BINTYPE.Exo.ToString(), AuteurOrigine, "31", BINAIRE.LLG.ToString(), 0, 0, 25, 1, "PhCH3", 92, 110.6, 1, 50, DossierBinaireFactSage_H2O, 18, 100, 1, 40.7, 0.45, 84, 0, 0, "", "", "", "", "", "", 1, "Construire le diagramme d'équilibre liquide/vapeur du mélange toluène - eau à l'aide de courbes d'analyse thermique.Discuter des propriétés du mélange. Décrire la nature des phases présentes dans les différents domaines.");
            createAndAdd("Construction du diagramme liquide vapeur : eau - acide nitrique", BINTYPE.Exo.ToString(), AuteurOrigine, "31", BINAIRE.LGA.ToString(), 0, 0, 25, 1, DossierBinaireFactSage_H2O, 18, 100, 1, 40.7, "HNO3", 63, 78.5, 1, 39.5, 0.38, 120, 0, 0, "", "", "",
                "", "", "", 1, "Construire le diagramme d'équilibre liquide/vapeur du mélange acide nitrique - eau à l'aide de courbes d'analyse thermique.");
            // For SSLC rows, the count argument matches the number of compound groups: each group
            // in the next string has four '#' fields. The following point string has one more
            // value pair than there are compounds. Here one compound comes with two pairs; the
            // Cu/Mg row has two compounds and three pairs.
            createAndAdd("magnésium / zinc", BINTYPE.SL.ToString(), AuteurOrigine, "", BINAIRE.SSLC.ToString(), 0, 0, 25, 1, "Mg", 24.3, 650, 0, 9.2, "Zn", 65.4, 420, 0, 6.7, 0, 0, 0, 1, "MgZn2#0.667#590#0", "0.30#340#0.92#360", "", "", "", "", 0, "");
            createAndAdd("K2CO3/Li2CO3", BINTYPE.SL.ToString(), AuteurOrigine, "", BINAIRE.SSLC.ToString(), 0, 0, 25, 1, "K2CO3", 138.2, 896, 0, 27.6, "Li2CO3", 73.9, 735, 0, 10, 0, 0, 0, 1, "KLiCO3#0.5#510#0", "0.42#500#0.62#490", "", "", "", "", 0, "");
            createAndAdd("cuivre / magnésium", BINTYPE.SL.ToString(), AuteurOrigine, "", BINAIRE.SSLC.ToString(), 0, 0, 25, 1, "Cu", 63.5, 1083, 0, 13, "Mg", 24.3, 650, 0, 9.2, 0, 0, 0, 2, "Cu2Mg#0.333#825#0#CuMg2#0.667#575#0", "0.22#722#0.57#555#0.86#490", "", "", "", "", 0, "");
            // The '#' and ':' separated string is stored verbatim for the LPMG diagram to read.
            createAndAdd("Eau / butan-1-ol test 3", BINTYPE.LV.ToString(), AuteurOrigine, "", BINAIRE.LPMG.ToString(), 0, 1, 25, 1, "Eau", 18, 100, 0.1, 40.7, "butan-1-ol", 74.1, 117.7, 0.0079, 43.3, 0.555, 92.4, 0, 0, "", "", "0.077#50:0.064#25:0.074#0:0.104", "0.799", "", "", 0, "");
            // These two seed lists run after the clear, so their rows are added alongside the
            // defaults above.
            prepareDBBinaireSage();
            prepareDBBinaireFactSage();
        }


    }
}
