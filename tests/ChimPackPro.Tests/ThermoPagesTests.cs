using System;
using System.Globalization;
using System.IO;
using System.Linq;
using DataBase;
using Thermo;
using Xunit;

namespace ChimPackPro.Tests
{
    /// <summary>
    /// ChimPackPro pages de thermodynamique : l'éditeur de diagramme de stabilité cherche les espèces d'un
    /// système d'après les axes du diagramme (ItemStability.UpdateDataBase, appelé par
    /// DlogEditeurStabilityViewModel.SplitButtonDB), sur data/ChimPackPro.sql.
    /// </summary>
    [Collection("ClassificationDB")]
    public class ThermoPagesTests
    {
        static readonly string connexion = creeBase();

        static string creeBase()
        {
            string fichier = Path.Combine(Path.GetTempPath(), "thermopages_" + Guid.NewGuid().ToString("N") + ".sqlite");
            string cs = "Data Source=" + fichier + ";Version=3;";
            BaseDB.Execute(cs, BaseDeTest.Sql);
            return cs;
        }

        public ThermoPagesTests()
        {
            CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
            ThermoDB.ConnectionString = connexion;
            ThermoDataDB.ConnectionString = connexion;
        }

        static string[] especes(string systeme, STABILITY_X x, STABILITY_Y y, int table)
        {
            var item = new ItemStability(systeme);
            item.UpdateDataBase(1000, x, y);
            item.IndexTable = table;
            return item.ListeDataCheck.Select(d => d.Label).OrderBy(s => s, StringComparer.Ordinal).ToArray();
        }

        [Fact]
        public void Stability_especes_du_systeme_selon_les_axes()
        {
            // Ellingham du fer (T, RT ln p(O2)) : l'ordonnée apporte O, le fer vient avec ses oxydes
            Assert.Equal(new[] { "Fe", "Fe2O3", "Fe3O4", "FeO" }, especes("Fe", STABILITY_X.T, STABILITY_Y.RTlnPO2, 0));
            Assert.Equal(new[] { "Fe(a)", "Fe2O3(s)", "Fe3O4(s)", "FeO(s)" }, especes("Fe", STABILITY_X.T, STABILITY_Y.RTlnPO2, 1));
            // ln(p(CO2)/p(CO)) en fonction de T : O et C, le carbone vient avec ses deux oxydes
            Assert.Equal(new[] { "C", "CO", "CO2" }, especes("C", STABILITY_X.T, STABILITY_Y.lnPCO2surPCO, 0));
            // log p(O2) en abscisse : O vient de l'axe X
            Assert.Equal(new[] { "Cu", "Cu2O", "CuO" }, especes("Cu", STABILITY_X.logPO2, STABILITY_Y.logPO2, 0));
        }

        [Fact]
        public void Stability_graine_sans_especes_plomb_nasa()
        {
            // « Ellingham du plomb (nasa) » (Reference "Pb:NASA", Abscisse "O2", T = -1, aucune
            // espèce) : StabilityDiagram.CompleteLoad cherche ses espèces dans TableThermoData par
            // la requête de l'éditeur, avec l'élément du gaz de l'abscisse (O).
            var especes = ThermoPack.GetDataThermoForStability(false, true, false, "Pb", "O", "", -1);
            Assert.Equal(new[] { "Pb(l)", "Pb(s)", "Pb3O4(s)", "PbO(I-y)", "PbO(II-r)", "PbO2(s)" }, especes.Select(e => e.Formule).ToArray());
            // 2 Pb(l) + O2 = 2 PbO(jaune) à 980 K : ΔrG° ≈ -242 kJ (NASA Glenn / Gurvich)
            Func<string, double> mu0 = nom => ThermoDataDB.GetThermoDataByName(nom).Mu0(980) / 1000;
            Assert.InRange(2 * mu0("PbO(I-y)") - 2 * mu0("Pb(l)") - mu0("O2"), -243, -241.5);
        }

        [Fact]
        public void Stability_editeur_metal_choisi_avec_ses_especes()
        {
            // Ce que fait SelectMetal pour un métal cliqué : les espèces du système pour les axes
            // du diagramme, toutes cochées, passent dans la liste que Finalise enregistre.
            var cuivre = new ItemStability("Cu");
            cuivre.UpdateDataBase(-1, STABILITY_X.T, STABILITY_Y.RTlnPO2);
            cuivre.ValidateDataBase();
            Assert.Equal(new[] { "Cu", "Cu2O", "CuO" }, cuivre.ThermoPackEntryList.Select(e => e.Formule).ToArray());
            Assert.Equal("Cu", cuivre.ThermoPackEntryList.Systeme);
            Assert.Equal("Cu, Cu2O, CuO", cuivre.Especes);
        }

        [Fact]
        public void Equilibre_editeur_grille_des_especes()
        {
            // Chaque bac de l'éditeur d'équilibre : une case par espèce dans la grille de 5
            // colonnes et de nombreLigne + 1 lignes de populateGrid.
            ChimPackPro.DataBase.ChimPackDB.ConnectionString = connexion;
            foreach (BACTHERMO bac in new[] { BACTHERMO.NONMETAL, BACTHERMO.METAL, BACTHERMO.ORGA })
            {
                int derniereLigne;
                var boutons = ChimPackPro.DataBase.ChimPackDB.EspeceInBacThermo(bac, out derniereLigne);
                Assert.NotEmpty(boutons);
                Assert.All(boutons, b => Assert.InRange(b.Item3, 0, 4));
                Assert.All(boutons, b => Assert.InRange(b.Item2, 0, derniereLigne));
                Assert.Equal(boutons.Count, boutons.Select(b => b.Item2 * 5 + b.Item3).Distinct().Count());
            }
        }
    }
}
