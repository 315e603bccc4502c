/*
 * Turns a text profile of reaction steps into one Mol per step and, for the EPOTCR format, an
 * energy-versus-step series for plotting. Simuler rebuilds Frames and Resultats from DataDef on
 * each call, so it must run before Frames or MaxStep are used. EpotCRDB only copies an entry's
 * fields from a database row and simulates nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using Simulation;

namespace TelbeTra
{
    /// <summary>
    /// Profil d'énergie potentielle le long d'une coordonnée de réaction (ou suite d'étapes sans énergie).
    /// DataDef : les étapes séparées par '|', chacune "énergie;géométrie" avec l'énergie en kJ/mol et la
    /// géométrie au format bloc de Geometrie ("nbAtomes#nbLiaisons#charge#spin#symbole#x#y#z…#i#j#ordre…").
    /// Simuler construit une molécule par étape (Frames) et, au format EPOTCR, la courbe énergie = f(étape).
    /// </summary>
    public class EpotCREntryDB : ExerciceSimulation
    {
        public const string FormatEPOTCR = "EPOTCR";
        public const string FormatCR = "CR";

        public string Format { get; set; }
        public string DataDef { get; set; }
        public List<Mol> Frames { get; private set; }
        /// <summary>
        /// Number of parsed steps, which is 0 until Simuler has built the frames.
        /// </summary>
        public int MaxStep { get { return Frames.Count; } }

        public EpotCREntryDB() : base()
        {
            Format = FormatCR;
            DataDef = "";
            Frames = new List<Mol>();
        }

        /// <summary>
        /// Copies only the definition fields, so Frames stays empty until Simuler runs on the copy.
        /// </summary>
        public EpotCREntryDB(EpotCREntryDB other) : this()
        {
            if (other == null) return;
            Idx = other.Idx;
            Titre = other.Titre;
            Dossier = other.Dossier;
            Auteur = other.Auteur;
            Format = other.Format;
            DataDef = other.DataDef;
        }

        public override Tuple<bool, string> Simuler()
        {
            // Reset before the empty check, so a failed or empty run leaves no frames or points
            // from a previous call.
            Frames = new List<Mol>();
            Resultats = new ADResultats();
            Resultats.Titre = Titre;
            Resultats.GrandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.CR, "");
            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.ENERGIE, "kJ/mol");
            if (string.IsNullOrEmpty(DataDef)) return new Tuple<bool, string>(false, "Profil vide");
            var points = new PointCollection();
            foreach (string etape in DataDef.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Limited to two parts: only the first ';' separates the energy, and the rest goes
                // whole to the geometry.
                string[] champs = etape.Split(new[] { ';' }, 2);
                if (champs.Length < 2) return new Tuple<bool, string>(false, "Etape illisible : " + etape);
                // Invariant culture, so the decimal separator is '.'; an unparsable energy throws
                // out of Simuler.
                double energie = double.Parse(champs[0], CultureInfo.InvariantCulture);
                var mol = new Mol("EpotCR", Dossier, Titre, champs[1], "", true);
                // X is the step index taken before adding, so steps read 0, 1, 2 and so on.
                // Example: "-10;g1|5;g2" gives points (0, -10) and (1, 5).
                points.Add(new Point(Frames.Count, energie));
                Frames.Add(mol);
            }
            // CR profiles still build frames and parse energies but add no series.
            if (Format == FormatEPOTCR) Resultats.Series.Add(new ADSerie { Name = Titre, Points = points });
            return new Tuple<bool, string>(Frames.Count > 0, "");
        }
    }

    /// <summary>
    /// Lecture des profils d'énergie dans la base.
    /// </summary>
    public static class EpotCRDB
    {
        public static EpotCREntryDB RecupereEpotCR(DataRow row)
        {
            var entry = new EpotCREntryDB();
            // A null row or a row with errors yields a default entry in CR format with an empty
            // DataDef.
            if (row != null && !row.HasErrors)
            {
                entry.Idx = int.Parse(row["Idx"].ToString());
                entry.Titre = row["Titre"].ToString();
                entry.Dossier = row["Dossier"].ToString();
                entry.Auteur = row["Auteur"].ToString();
                entry.Format = row["Format"].ToString();
                entry.DataDef = row["DataDef"].ToString();
            }
            return entry;
        }
    }
}
