/*
 * Builds an Ellingham diagram exercise from a list of species symbols and turns it into plotted
 * segments. The persistent state is the type (O2 or Cl2) and a '#'-joined symbol string. Simuler
 * rebuilds the curve list from that string, doJob has each curve draw itself into the shared
 * results and can add constant-pressure reference lines, and Simuler then sizes the axes from
 * every point produced. ToCollection/FromCollection and WriteXml/ReadXml carry the same type and
 * symbol string out and back in, and Save/Load drive the XML methods through XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using JalteNex;
using Simulation;

namespace Thermo
{
	public class DiagrammeEllingham : ExerciceSimulation, IXmlSerializable
	{
		/// <summary>
		/// Last symbol string set or read back. The Contenu getter overwrites it from the curve
		/// list whenever that list is non-empty, while Simuler splits this field directly.
		/// </summary>
		private string contenu = "";

		#region INIT
		public DiagrammeEllingham()
		{
			Effacer();
		}

		/// <summary>
		/// Copies the curve list and the pressure list into new containers. contenu is read through
		/// other.Contenu, so it reflects the other diagram's current curves when it has any.
		/// </summary>
		public DiagrammeEllingham(DiagrammeEllingham other)
			: base(other)
		{
			EllinghamListe = new EllinghamListe(other.EllinghamListe);
			FlagAbaque = other.FlagAbaque;
			PO2Liste = new List<double>(other.PO2Liste);
			FlagPossedeDismutation = other.FlagPossedeDismutation;
			TypeSimulation = SIMULATION.ELLINGHAM;
			FlagAffichageDiagramme = other.FlagAffichageDiagramme;
			EllinghamID = other.EllinghamID;
			contenu = other.Contenu;
		}

		/// <summary>
		/// Effacer must run first because it resets EllinghamID, which the Grandeur setter then
		/// overrides. Effacer does not touch contenu.
		/// </summary>
		public DiagrammeEllingham(string titre, string type, string contenu, int affichage)
			: base(titre, type, "AD", "", "", "")
		{
			Effacer();
			Titre = titre;
			Grandeur = type;
			Contenu = contenu;
			Affichage = affichage;
		}

		/// <summary>
		/// Resets the type to O2 and the display mode to after dismutation, and empties both lists.
		/// contenu keeps its value.
		/// </summary>
		public override void Effacer()
		{
			EllinghamListe = new EllinghamListe();
			FlagAbaque = false;
			PO2Liste = new List<double>();
			FlagPossedeDismutation = 0;
			TypeSimulation = SIMULATION.ELLINGHAM;
			FlagAffichageDiagramme = DIAGRAMME.APRES_DISMUTATION;
			EllinghamID = ELLINGHAM.O2;
		}
		#endregion

		#region PROPERTIES
		public ELLINGHAM EllinghamID { get; set; }
		public EllinghamListe EllinghamListe { get; private set; }
		public bool FlagAbaque { get; set; }
		public List<double> PO2Liste { get; set; }
		public int FlagPossedeDismutation { get; set; }
		public DIAGRAMME FlagAffichageDiagramme { get; set; }

		/// <summary>
		/// Cache is treated as a set of one-letter flags, and 'E' marks species as hidden. Setting
		/// true appends the letter once; setting false removes every occurrence, so "ED" becomes
		/// "D".
		/// </summary>
		public bool CacheEspeces
		{
			get { return Cache.Contains("E"); }
			set { if (value && !Cache.Contains("E")) Cache += "E"; else if (!value) Cache = Cache.Replace("E", ""); }
		}
		
		/// <summary>
		/// Same scheme as CacheEspeces, using the letter 'D'.
		/// </summary>
		public bool CacheDefinitif
		{
			get { return Cache.Contains("D"); }
			set { if (value && !Cache.Contains("D")) Cache += "D"; else if (!value) Cache = Cache.Replace("D", ""); }
		}
		
		/// <summary>
		/// Only the exact string "Cl2" selects chlorine. Any other value, including null or "cl2",
		/// falls back to O2.
		/// </summary>
		public string Grandeur
		{
			get
			{
				if (EllinghamID == ELLINGHAM.O2)
					return "O2";
				return "Cl2";
			}
			set
			{
				EllinghamID = value == "Cl2" ? ELLINGHAM.Cl2 : ELLINGHAM.O2;
			}
		}
		
		/// <summary>
		/// With curves loaded, the getter rebuilds the string from their symbols and stores it in
		/// the field; three curves A, B, C give "A#B#C". With no curves it returns the field as
		/// last set.
		/// </summary>
		public string Contenu
		{
			get
			{
				if (EllinghamListe.Count != 0)
				{
					contenu = "";
					int nb = EllinghamListe.Count;
					for (int i = 0; i < nb; i++)
					{
						contenu += EllinghamListe[i].Symbole;
						if (i < nb - 1)
							contenu += "#";
					}
				}
				return contenu;
			}
			set
			{
				contenu = value;
			}
		}
		
		/// <summary>
		/// Integer view of the display mode, used for XML. The setter casts without checking that
		/// the value is a defined DIAGRAMME member.
		/// </summary>
		public int Affichage
		{
			get { return (int)FlagAffichageDiagramme; }
			set { FlagAffichageDiagramme = (DIAGRAMME)value; }
		}
		#endregion PROPERTIES

		#region INTERFACES
		/// <summary>
		/// Order matters here: the list is cleared (keeping the O2/Cl2 type), then the curves are
		/// rebuilt from the stored content, and only then are the axes sized from the segments
		/// that were produced.
		/// </summary>
		public override Tuple<bool, string> Simuler()
		{
			Resultats = new ADResultats();

			// Recalcule data pour mise à jour constantes
			EllinghamListe.Initialise(true, EllinghamID);
			FlagPossedeDismutation = 0;
			// Empty symbols are skipped, so an empty content string adds no curve.
			string[] tab = contenu.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
			int  total = tab.Count();
			for (int i = 0; i < total; i++)
			{
				string symbole = tab[i];
				Ellingham ell = new Ellingham();
				bool pasTroisEtats = false;
				// Each curve is built over 300–2000 K with the list's current ΔrG° bounds. The
				// pasTroisEtats value reported by Initialise is what the dismutation counter
				// tallies.
				ell.Initialise(EllinghamID, symbole, 300, 2000, EllinghamListe.DeltaRG0Min, EllinghamListe.DeltaRG0Max, out pasTroisEtats);
				this.EllinghamListe.Add(ell);
				IncrementeFlagPossedeDismutation(pasTroisEtats);
			}

			// An empty or separator-only string stops here with a failure before doJob runs,
			// leaving Resultats without segments.
			if (EllinghamListe.Count == 0)
			{
				string msgErreur = "Aucune équation de courbe n'a pu être calculée";
				return new Tuple<bool, string>(false, msgErreur);
			}
			bool flag = doJob();

			Resultats.Titre = Titre;
			Resultats.OffsetHaut = 100;
			Resultats.OffsetBas = 100;
			Resultats.GrandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.TEMPERATUREK, "");
			Resultats.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.DELTARG, "");

			// ymin and ymax start at 0, so the Y range always includes zero. xmin starts at 10000
			// and xmax at 0 so that real points replace them.
			double xmin = 10000, xmax = 0, ymin = 0, ymax = 0;
			foreach (ADSegments segs in Resultats.Segments)
				foreach (ADSegment seg in segs)
					foreach (Point pt in seg.Pts)
					{
						if (pt.X < xmin) xmin = pt.X;
						if (pt.X > xmax) xmax = pt.X;
						if (pt.Y < ymin) ymin = pt.Y;
						if (pt.Y > ymax) ymax = pt.Y;
					}
			Resultats.ImposeSurX(xmin, xmax);
			// ymax can never end below 0, so the top is ymax, or 20 when every point is at or
			// below zero. Y values from -500 to -100 give a range of -520 to 20.
			Resultats.ImposeSurY(ymin - 20, ymax > 0 ? ymax : ymax + 20);

			// flag is false if any curve reported an error, even though the results were still
			// filled.
			return new Tuple<bool, string>(flag, "");
		}

		/// <summary>
		/// Unlike Contenu, this takes the type from the list's own EllinghamID. It also yields an
		/// empty string when the list is empty, rather than the stored field.
		/// </summary>
		public void ToCollection(out string type, out string contenu)
		{
			type = "O2";
			ELLINGHAM ID = EllinghamListe.EllinghamID;
			if (ID == ELLINGHAM.O2)
				type = "O2";
			if (ID == ELLINGHAM.Cl2)
				type = "Cl2";

			contenu = "";
			int nb = EllinghamListe.Count;
			for (int i = 0; i < nb; i++)
			{
				contenu += EllinghamListe[i].Symbole;
				if (i < nb - 1)
					contenu += "#";
			}
		}

		/// <summary>
		/// Only stores the type and symbols and passes the type to the list; the curves are rebuilt
		/// by the next Simuler. Always reports success.
		/// </summary>
		public bool FromCollection(string type, string contenu)
		{
			Grandeur = type;
			Contenu = contenu;
			EllinghamID = type == "Cl2" ? ELLINGHAM.Cl2 : ELLINGHAM.O2;
			EllinghamListe.EllinghamID = EllinghamID;
			return true;
		}

		/// <summary>
		/// True when at least one curve built in the last Simuler flagged dismutation.
		/// </summary>
		public bool PossedeDismutation { get { return FlagPossedeDismutation > 0; } }

		public void IncrementeFlagPossedeDismutation(bool flag)
		{
			if (flag)
				FlagPossedeDismutation = FlagPossedeDismutation + 1;
		}
		#endregion

		#region METHODES
		/// <summary>
		/// Fills Resultats through the ref field passed to each curve, then adds the abaque lines.
		/// Returns true only when the summed error count is zero.
		/// </summary>
		private bool doJob()
		{
			int nbErreur = 0;

			double plafond, plancher, omax, pHx;
			EllinghamListe.GetMinMax(out pHx, out plancher, out plafond, out omax);
			if (FlagAbaque && omax < 0)
				omax = 0;
			// The x start passed to the curves is never below 300, the lower bound the curves were
			// initialised with.
			if (pHx < 300)
				pHx = 300;

			foreach (Ellingham ell in EllinghamListe)
			{
				// Curves without dismutation are always drawn after dismutation, whatever the
				// display mode. AVANT_APRES_DISMUTATION draws a curve twice, first before and then
				// after.
				if (ell.FlagPossedeDismutation <= 0)
					nbErreur += ell.Simuler(DIAGRAMME.APRES_DISMUTATION, ref resultats, pHx, plancher);
				else
					switch (FlagAffichageDiagramme)
					{
						case DIAGRAMME.APRES_DISMUTATION:
							nbErreur += ell.Simuler(DIAGRAMME.APRES_DISMUTATION, ref resultats, pHx, plancher);
							break;
						case DIAGRAMME.AVANT_DISMUTATION:
							nbErreur += ell.Simuler(DIAGRAMME.AVANT_DISMUTATION, ref resultats, pHx, plancher);
							break;
						case DIAGRAMME.AVANT_APRES_DISMUTATION:
							nbErreur += ell.Simuler(DIAGRAMME.AVANT_DISMUTATION, ref resultats, pHx, plancher);
							nbErreur += ell.Simuler(DIAGRAMME.APRES_DISMUTATION, ref resultats, pHx, plancher);
							break;
					}
			}

			if (FlagAbaque)
			{
				foreach (double P_O2 in PO2Liste)
				{
					string name = (EllinghamID == ELLINGHAM.O2 ? "p(O2) = " : "p(Cl2) = ") + P_O2.ToString();
					ADSegments segments = new ADSegments { Name = name };
					// Each reference line runs from the origin to x = plancher, ending at y =
					// R·x·ln(p)/1000. So p = 1 gives a flat line at zero, and p below 1 slopes
					// downward.
					ADSegment segment = new ADSegment(0, 0, plancher, ThermoUtil.R * plancher * Math.Log(P_O2) / 1000);
					segments.Add(segment);
					Resultats.Segments.Add(segments);
				}
			}
			return nbErreur == 0;
		}
		/// <summary>
		/// Writes Contenu through its getter, so a simulated diagram saves the symbols of its
		/// current curves.
		/// </summary>
		public void WriteXml(XmlWriter writer)
		{
			writer.WriteComment("Ellingham");
			writer.WriteElementString("Titre", Titre);
			writer.WriteElementString("Dossier", Dossier);
			writer.WriteElementString("Auteur", Auteur);
			writer.WriteElementString("Version", Version.ToString());
			writer.WriteElementString("Info", Info);
			writer.WriteElementString("EnonceExercice", EnonceExercice);
			writer.WriteElementString("ReponseExercice", ReponseExercice);
			writer.WriteElementString("Cache", Cache);
			writer.WriteElementString("Grandeur", Grandeur);
			writer.WriteElementString("Contenu", Contenu);
			writer.WriteElementString("Affichage", Affichage.ToString());
		}
		/// <summary>
		/// Reads leaf text elements by name until the stream ends. An empty element leaves its
		/// property unchanged.
		/// </summary>
		public void ReadXml(XmlReader reader)
		{
			while (reader.Read())
			{
				// Elements are matched by name only, so their order and nesting do not matter, and
				// unknown names are skipped.
				if (reader.NodeType != XmlNodeType.Element || reader.IsEmptyElement) continue;
				if (reader.Name == "Titre")
				{
					if (reader.Read() && reader.NodeType == XmlNodeType.Text)
						Titre = reader.Value;
				}
				else if (reader.Name == "Dossier")
				{
					if (reader.Read() && reader.NodeType == XmlNodeType.Text)
						Dossier = reader.Value;
				}
				else if (reader.Name == "Auteur")
				{
					if (reader.Read() && reader.NodeType == XmlNodeType.Text)
						Auteur = reader.Value;
				}
				else if (reader.Name == "Version")
				{
					// Version and Affichage are parsed with Int32.Parse, so non-integer text
					// throws.
					if (reader.Read() && reader.NodeType == XmlNodeType.Text)
						Version = Int32.Parse(reader.Value);
				}
				else if (reader.Name == "Info")
				{
					if (reader.Read() && reader.NodeType == XmlNodeType.Text)
						Info = reader.Value;
				}
				else if (reader.Name == "EnonceExercice")
				{
					if (reader.Read() && reader.NodeType == XmlNodeType.Text)
						EnonceExercice = reader.Value;
				}
				else if (reader.Name == "ReponseExercice")
				{
					if (reader.Read() && reader.NodeType == XmlNodeType.Text)
						ReponseExercice = reader.Value;
				}
				else if (reader.Name == "Cache")
				{
					if (reader.Read() && reader.NodeType == XmlNodeType.Text)
						Cache = reader.Value;
				}
				else if (reader.Name == "Grandeur")
				{
					if (reader.Read())
					{
						if (reader.NodeType == XmlNodeType.Text)
							Grandeur = reader.Value;
					}
				}
				else if (reader.Name == "Contenu")
				{
					if (reader.Read())
					{
						if (reader.NodeType == XmlNodeType.Text)
							Contenu = reader.Value;
					}
				}
				else if (reader.Name == "Affichage")
				{
					if (reader.Read() && reader.NodeType == XmlNodeType.Text)
						Affichage = Int32.Parse(reader.Value);
				}
			}
		}
		public XmlSchema GetSchema()
		{ return null; }
		#endregion

		#region METHODES STATIQUES
		/// <summary>
		/// FileMode.Create truncates an existing file. IO and serializer errors come back as
		/// (false, exception text) instead of being thrown.
		/// </summary>
		public static Tuple<bool, string> Save(DiagrammeEllingham diagramme, string fileName)
		{
			bool reussite = true;
			string txt = "";
			try
			{
				System.Xml.Serialization.XmlSerializer theSerializer = new System.Xml.Serialization.XmlSerializer(typeof(DiagrammeEllingham));
				using (System.IO.Stream theWriter = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None))
					theSerializer.Serialize(theWriter, diagramme);
			}
			catch (System.IO.IOException ex)
			{
				reussite = false;
				txt = ex.ToString();
			}
			catch (System.InvalidOperationException ex)
			{
				reussite = false;
				txt = ex.ToString();
			}
			return new Tuple<bool, string>(reussite, txt);
		}
		/// <summary>
		/// Returns (null, exception text) on IO, serializer or null-argument errors. On success the
		/// text is empty.
		/// </summary>
		public static Tuple<DiagrammeEllingham, string> Load(string fileName)
		{
			DiagrammeEllingham diagramme = null;
			string txt = "";
			try
			{
				System.Xml.Serialization.XmlSerializer theSerializer = new System.Xml.Serialization.XmlSerializer(typeof(DiagrammeEllingham));
				using (System.IO.Stream theReader = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
					diagramme = (DiagrammeEllingham)theSerializer.Deserialize(theReader);
			}
			catch (System.IO.IOException ex)
			{
				diagramme = null;
				txt = ex.ToString();
			}
			catch (System.InvalidOperationException ex)
			{
				diagramme = null;
				txt = ex.ToString();
			}
			catch (System.ArgumentNullException ex)
			{
				diagramme = null;
				txt = ex.ToString();
			}
			return new Tuple<DiagrammeEllingham, string>(diagramme, txt);
		}
		#endregion
	}
}
