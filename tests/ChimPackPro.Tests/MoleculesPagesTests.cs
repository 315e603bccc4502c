using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using ChimPackPro.DataBase;
using DataBase;
using JalteNex;
using TelbeTra.Cristal;
using Xunit;

namespace ChimPackPro.Tests
{
    /// <summary>
    /// ChimPackPro molecule pages (Stéréochimie, Cycle, EpotCR, Cristal): the lists their OnLoaded hands to the
    /// ribbon choosers and the crystal picked there, over a database built as the start builds it. The
    /// pages, Mol, CycleCatalytique, EpotCREntryDB and Cristal hold PresentationCore types: the steps
    /// after the pick are followed through the code.
    /// </summary>
    [Collection("ClassificationDB")]
    public class MoleculesPagesTests : BaseDeTest
    {
        [Fact]
        public void Les_choix_du_ruban_listent_les_entrees_des_pages()
        {
            // Stéréochimie (PageMolViewModel.OnLoaded -> ListeHelper.ListeHalogenoalcanes), Cycle
            // (ListeCyclesMecanismes) and EpotCR (ListeEpotCRReaction, ListeEpotCRConformation): each
            // gallery shows the titles its page then reads back by title
            Assert.Contains("Bromochlorofluorométhane", ChimPackDB.ListeMoleculesHalogenoalcanes.Cast<string>());
            Assert.Contains("Wilkinson : hydrogénation des alcènes", ChimPackDB.ListeCyclesMecanismes.Cast<string>());
            Assert.Contains("Substitution nucléophile SN2", ChimPackDB.ListeEpotCRReaction.Cast<string>());
            Assert.Contains("Inversion cyclohexane", ChimPackDB.ListeEpotCRConformation.Cast<string>());
            Assert.DoesNotContain("Inversion cyclohexane", ChimPackDB.ListeEpotCRReaction.Cast<string>());
        }

        [Fact]
        public void Le_fer_alpha_choisi_dans_le_ruban_donne_sa_maille()
        {
            // the start's seeding, then the "Métalliques" gallery of RibbonMenuButtonChoixBibliothequeCristaux
            Directory.CreateDirectory(Global.CheminCristaux);
            typeof(ChimPackDB).GetMethod("prepareDBCristal", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

            // PageCristalViewModel.SelectedItem -> CristalByName -> new Cristal(id, entry): structure and cell
            CristalEntryDB fer = ChimPackDB.CristalByName("Fer (alpha)");
            Assert.Equal(STRUCTURE.CUBIQUECENTRE, (STRUCTURE)fer.TypeStructure);
            var maille = new SystemeCristallin();
            maille.SetDistances(fer.A, fer.B, fer.C);
            maille.SetAngles(fer.Alpha, fer.Beta, fer.Gamma);
            Assert.InRange(maille.Volume, 2.335e7, 2.345e7);   // 286³ pm³
        }
    }
}
