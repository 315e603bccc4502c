/*
 * Holds one molecule: descriptive data (names, identifiers, physical constants) plus a list of
 * geometries, where IndiceGeometrie picks the current one that most properties forward to. The
 * constructors build the first geometry from nothing, a SMILES string, a molfile string, a
 * geometry text, a 2D sketch or a complex. Hückel and Mopac runs work on a copy of the current
 * geometry and write the result back into index 0 only when the run succeeds. The 2D sketch stays
 * linked through a geometry whose identifier contains "_2D", which Update3DFrom and Update2D
 * create or replace. XML persistence goes through WriteXml and ReadXml, with helpers that save and
 * load files or strings.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Windows;
using System.Runtime.CompilerServices;
using System.Windows.Media.Media3D;
using System.Linq;
using TelbeTra.Geometrie;
using EvroZa;
using TelriTia;
using JalteNex;
namespace TelbeTra
{
	/// <summary>
	/// Classe molecule
	/// </summary>
	public class Mol : BaseStructure, IXmlSerializable
	{
		/// <summary>
		/// Descriptive strings kept as metadata. WriteXml skips any that is null or empty, so after
		/// ReadXml such a field keeps the empty value that Effacer gives it.
		/// </summary>
		public string IUPAC { get; set; }
		public string Synonyme { get; set; }
		public string CAS { get; set; }
		public string Smiles { get; set; }
		public string Inchy { get; set; }
		public string Formule { get; set; }
		public string Info { get; set; }
		public string Wikipedia { get; set; }
		/// <summary>
		/// Numeric constants. WriteXml always writes them with ToString, and ReadXml turns "." into
		/// "," before double.Parse.
		/// </summary>
		public double Masse { get; set; }
		public double TFusion { get; set; }
		public double TEbullition { get; set; }
		public double DeltaHFusion { get; set; }
		public double DeltaHEbullition { get; set; }
		/// <summary>
		/// Set to true by the SMILES and molfile constructors only when the parse succeeds. The
		/// geometry-text and complex constructors set it to true without checking.
		/// </summary>
		public bool Good { get; set; }
		/// <summary>
		/// Every constructor leaves this at 0. Geometrie, and every property that forwards through
		/// it, reads Geometries at this index.
		/// </summary>
		public int IndiceGeometrie { get; set; }
		/// <summary>
		/// MomentDipolaireMopac and EnergieMopac each create a new process here before
		/// doProcessMopac starts it. They then poll HasExited on this same object.
		/// </summary>
		Process processMopac;
		/// <summary>
		/// Cached result of StereochimieHelper.TraiteRSZE. Effacer resets it to NONTRAITEE, which
		/// makes the Stereoisomerie getter compute it again on its next read.
		/// </summary>
		STEREOISOMERIE stereoisomerie;
		/// <summary>
		/// Index 0 is where Hückel and Mopac results are written back. An entry whose identifier
		/// contains "_2D" holds the geometry of the 2D sketch.
		/// </summary>
		public Geometries Geometries;
		/// <summary>
		/// Mope geometrie courant
		/// </summary>
		public Geometrie.Geometrie Geometrie
		{
			// Every forwarding property below reads through this getter, so all of them act on the
			// geometry at IndiceGeometrie.
			get { return Geometries[IndiceGeometrie]; }
		}
		/// <summary>
		/// Mope geometrie2D courant
		/// </summary>
		public Geometrie.Geometrie Geometrie2D
		{
			get
			{
				// Scans all geometries and keeps the last one whose identifier contains "_2D". For
				// identifiers "A" and "A_2D", i2D ends at 1; with no match it stays -1 and the
				// getter returns null.
				int i = 0;
				int i2D = -1;
				foreach (Geometrie.Geometrie geom in Geometries)
				{
					if (geom.Identificateur.Contains("_2D")) i2D = i;
					i++;
				}
				if (i2D < 0) return null;
				return Geometries[i2D];
			}
		}
		public String SmileString
		{
			// Reads and writes the Smile of the current geometry. This is separate from the Smiles
			// metadata property, which no code here keeps in step with it.
			get { return Geometrie.Smile; }
			set { Geometrie.Smile = value; }
		}

		public MODE_MOL Mode
		{
			get { return Geometrie.Mode; }
			set { Geometrie.Mode = value; }
		}
		public bool AfficheMomentDipolaire
		{
			get { return Geometrie.AfficheMomentDipolaire; }
			set { Geometrie.AfficheMomentDipolaire = value; }
		}
		public double MomentDipolaire
		{
			get { return Geometrie.MomentDipolaire; }
		}

		public bool AfficheDescripteur
		{
			get { return Geometrie.AfficheDescripteur; }
			set { Geometrie.AfficheDescripteur = value; }
		}

		public REPRESENTATION Representation
		{
			get { return Geometrie.Representation; }
			set { Geometrie.Representation = value; }
		}
		/// <summary>
		/// Nombre d'hydrogeumes
		/// </summary>
		public int NbH
		{
			get { return Geometrie.Atoms.NbH; }
		}
		/// <summary>
		/// Nombre d'hydrogene non porté par un oxygene ou un azote
		/// </summary>
		public int NbHNonAcide
		{
			get { return Geometrie.NbHNonAcide; }
		}
		public string FormuleBrute
		{
			get { return Geometrie.FormuleBrute; }
		}
		public double MasseMolaire
		{
			get { return Geometrie.MasseMolaire; }
		}
		public string CompositionCentesimale
		{
			get { return Geometrie.CompositionCentesimale; }
		}

		/// <summary>
		/// Adds one placeholder geometry named "?" so that Geometrie is usable straight after
		/// construction.
		/// </summary>
		public Mol()
		{
			base.Dossier = "Divers";
			base.Titre = "Inconnu";
			Name = "Inconnu";
			IUPAC = "";
			Synonyme = "";
			CAS = "";
			Smiles = "";
			Inchy = "";
			Formule = "";
			Info = "";
			Wikipedia = "";
			Masse = 0; ;
			TFusion = 0;
			TEbullition = 0;
			DeltaHFusion = 0;
			DeltaHEbullition = 0;
			Good = false;
			Geometries = new Geometries();
			IndiceGeometrie = 0;
			Identificateur = "?";
			Geometries.Add(new Geometrie.Geometrie("?"));

		}
		/// <summary>
		/// Same defaults as the parameterless constructor. Both the molecule and its single
		/// placeholder geometry carry the given identifier.
		/// </summary>
		public Mol(string identificateur)
			: base(identificateur)
		{
			base.Dossier = "Divers";
			base.Titre = "Inconnu";
			Name = "Inconnu";
			IUPAC = "";
			Synonyme = "";
			CAS = "";
			Smiles = "";
			Inchy = "";
			Formule = "";
			Info = "";
			Wikipedia = "";
			Masse = 0; ;
			TFusion = 0;
			TEbullition = 0;
			DeltaHFusion = 0;
			DeltaHEbullition = 0;
			Good = false;
			Geometries = new Geometries();
			IndiceGeometrie = 0;
			Identificateur = identificateur;
			Geometries.Add(new Geometrie.Geometrie(identificateur));
		}
		/// <summary>
		/// The geometry list is rebuilt through the Geometries copy constructor. The selection goes
		/// back to index 0 instead of taking the other molecule's IndiceGeometrie.
		/// </summary>
		public Mol(Mol other)
			: base(other)
		{
			base.Dossier = other.Dossier;
			base.Titre = other.Titre;
			Name = other.Name;
			IUPAC = other.IUPAC;
			Synonyme = other.Synonyme;
			CAS = other.CAS;
			Smiles = other.Smiles;
			Inchy = other.Inchy;
			Formule = other.Formule;
			Info = other.Info;
			Wikipedia = other.Wikipedia;
			Masse = other.Masse;
			TFusion = other.TFusion;
			TEbullition = other.TEbullition;
			DeltaHFusion = other.DeltaHFusion;
			DeltaHEbullition = other.DeltaHEbullition;
			Good = other.Good;
			Geometries = new Geometries(other.Geometries);
			IndiceGeometrie = 0;
		}
		/// <summary>
		/// Copies the same way as the single-argument copy constructor, then renames the geometry
		/// at index 0 to the new identifier.
		/// </summary>
		public Mol(string identificateur, Mol other)
			: base(identificateur, other)
		{
			base.Dossier = other.Dossier;
			base.Titre = other.Titre;
			Name = other.Name;
			IUPAC = other.IUPAC;
			Synonyme = other.Synonyme;
			CAS = other.CAS;
			Smiles = other.Smiles;
			Inchy = other.Inchy;
			Formule = other.Formule;
			Info = other.Info;
			Wikipedia = other.Wikipedia;
			Masse = other.Masse;
			TFusion = other.TFusion;
			TEbullition = other.TEbullition;
			DeltaHFusion = other.DeltaHFusion;
			DeltaHEbullition = other.DeltaHEbullition;
			Good = other.Good;
			Geometries = new Geometries(other.Geometries);
			IndiceGeometrie = 0;
			this.Geometrie.Identificateur = identificateur;
		}
		/// <summary>
		/// Good becomes true, and the built geometry is kept, only when BuildFromSmile succeeds.
		/// Otherwise an empty geometry is added so that index 0 still exists.
		/// </summary>
		public Mol(string identificateur, string smile)
			: base(identificateur)
		{
			base.Dossier = "Divers";
			base.Titre = "Inconnu";
			Name = "Inconnu";
			IUPAC = "";
			Synonyme = "";
			CAS = "";
			Smiles = smile;
			Inchy = "";
			Formule = "";
			Info = "";
			Wikipedia = "";
			Masse = 0; ;
			TFusion = 0;
			TEbullition = 0;
			DeltaHFusion = 0;
			DeltaHEbullition = 0;
			Good = false;
			Geometries = new Geometries();
			IndiceGeometrie = 0;

			Geometrie.Geometrie geom = new Geometrie.Geometrie(identificateur);
			if (geom.BuildFromSmile(smile))
			{
				Good = true;
				Geometries.Add(geom);
			}
			else
			{
				Geometries.Add(new Geometrie.Geometrie(identificateur));
			}
		}
		/// <summary>
		/// Sets Identificateur on the caller's geometry object before adding a new Geometrie built
		/// from it, so the caller sees that rename.
		/// </summary>
		public Mol(string identificateur, Geometrie.Geometrie geometrie)
		: base(identificateur)
		{
			base.Dossier = "Divers";
			base.Titre = "Inconnu";
			Name = "Inconnu";
			IUPAC = "";
			Synonyme = "";
			CAS = "";
			Smiles = "";
			Inchy = "";
			Formule = "";
			Info = "";
			Wikipedia = "";
			Masse = 0; ;
			TFusion = 0;
			TEbullition = 0;
			DeltaHFusion = 0;
			DeltaHEbullition = 0;
			Good = false;
			Geometries = new Geometries();
			IndiceGeometrie = 0;
			geometrie.Identificateur = identificateur;
			Geometries.Add(new Geometrie.Geometrie(geometrie));
		}
		/// <summary>
		/// Like the SMILES constructor, but also takes a folder, a title (used as Name too) and a
		/// CAS number.
		/// </summary>
		public Mol(string identificateur, string dossier, string titre, string smile, string cas)
			: base(identificateur)
		{
			Good = false;
			IndiceGeometrie = 0;
			base.Dossier = dossier;
			base.Titre = titre;
			Name = titre;
			IUPAC = "";
			Synonyme = "";
			CAS = cas;
			Smiles = smile;
			Inchy = "";
			Formule = "";
			Info = "";
			Wikipedia = "";
			Masse = 0; ;
			TFusion = 0;
			TEbullition = 0;
			DeltaHFusion = 0;
			DeltaHEbullition = 0;
			Geometries = new Geometries();
			Geometrie.Geometrie geom = new Geometrie.Geometrie(identificateur);
			if (geom.BuildFromSmile(smile))
			{
				Good = true;
				Geometries.Add(geom);
			}
			else
			{
				Geometries.Add(new Geometrie.Geometrie(identificateur));
			}
		}
		/// <summary>
		/// Builds the single geometry from geometry text and a fixed molecular-orbital setting.
		/// Good is set to true without checking that text.
		/// </summary>
		public Mol(string identificateur, string dossier, string titre, string geometrieStr, string omImpose, bool blocGeometrie)
			: base(identificateur)
		{
			Good = true;
			IndiceGeometrie = 0;
			base.Dossier = dossier;
			base.Titre = titre;
			Name = titre;
			IUPAC = "";
			Synonyme = "";
			CAS = "";
			Smiles = "";
			Inchy = "";
			Formule = "";
			Info = "";
			Wikipedia = "";
			Masse = 0; ;
			TFusion = 0;
			TEbullition = 0;
			DeltaHFusion = 0;
			DeltaHEbullition = 0;
			Geometries = new Geometries();
			Geometrie.Geometrie geom = new Geometrie.Geometrie(identificateur, geometrieStr, omImpose, blocGeometrie);
			Geometries.Add(geom);
		}
		/// <summary>
		/// When the molfile parse sets rep to false, no geometry is added and Geometries stays
		/// empty. Good stays false in that case.
		/// </summary>
		public Mol(string identificateur, string dossier, string name, string smile, string cas, string molFileString)
			: base(identificateur)
		{
			Good = false;
			IndiceGeometrie = 0;
			base.Dossier = dossier;
			base.Titre = name;
			Name = name;
			IUPAC = "";
			Synonyme = "";
			CAS = cas;
			Smiles = smile;
			Inchy = "";
			Formule = "";
			Info = "";
			Wikipedia = "";
			Masse = 0; ;
			TFusion = 0;
			TEbullition = 0;
			DeltaHFusion = 0;
			DeltaHEbullition = 0;
			Geometries = new Geometries();
			bool rep;
			Geometrie.Geometrie geom = new Geometrie.Geometrie(identificateur, molFileString, out rep);
			if (rep)
			{
				Geometries.Add(geom);
				Good = true;
			}
		}
		public Mol(string identificateur, TelriTia.TelbeTra mol2D)
			: base(identificateur)
		{
			base.Dossier = "Divers";
			base.Titre = "Inconnu";
			Name = "Inconnu";
			IUPAC = "";
			Synonyme = "";
			CAS = "";
			Smiles = "";
			Inchy = "";
			Formule = "";
			Info = "";
			Wikipedia = "";
			Masse = 0; ;
			TFusion = 0;
			TEbullition = 0;
			DeltaHFusion = 0;
			DeltaHEbullition = 0;
			Good = false;
			Geometries = new Geometries();
			// An empty 3D geometry sits at index 0 and the "_2D" one follows it, so Update3DFrom
			// fills Geometrie from Geometrie2D.
			Geometries.Add(new Geometrie.Geometrie(identificateur));
			Geometries.Add(new Geometrie.Geometrie(identificateur + "_2D", mol2D));
			// Update3DFrom finds the "_2D" entry just added and replaces it with a fresh one built
			// from the same sketch. It then updates the empty geometry at index 0 from it.
			Update3DFrom(mol2D);
		}

		/// <summary>
		/// Dossier, Titre and Name are not set here; they keep whatever the base constructor gives
		/// them. Good is set to true whatever BuildComplexe does.
		/// </summary>
		public Mol(string identifier, Complexe cplx) : base(identifier)
		{
			IUPAC = "";
			Synonyme = "";
			CAS = "";
			Smiles = "";
			Inchy = "";
			Formule = "";
			Info = "";
			Wikipedia = "";
			Masse = 0; ;
			TFusion = 0;
			TEbullition = 0;
			DeltaHFusion = 0;
			DeltaHEbullition = 0;
			Geometries = new Geometries();

			Geometrie.Geometrie geom = new Geometrie.Geometrie(identifier);
			geom.BuildComplexe(cplx,false);
			Geometries.Add(geom);
			Good = true;
		}

		/// <summary>
		/// Clears the metadata and sets Idx to -1. It replaces every geometry with one empty
		/// geometry carrying the current identifier and marks stereochemistry as untreated. Good
		/// and IndiceGeometrie are left as they were.
		/// </summary>
		public override void Effacer()
		{
		   base.Effacer();
			Name = "";
			IUPAC = "";
			Synonyme = "";
			CAS = "";
			Smiles = "";
			Inchy = "";
			Formule = "";
			Info = "";
			Wikipedia = "";
			Masse = 0; ;
			TFusion = 0;
			TEbullition = 0;
			DeltaHFusion = 0;
			DeltaHEbullition = 0;
			this.Idx = -1;
			Geometries.Clear();
			Geometries.Add(new Geometrie.Geometrie(this.Identificateur));
			this.stereoisomerie = STEREOISOMERIE.NONTRAITEE;
		}
		/// <summary>
		/// Prepare une molecule pour le dessin
		/// </summary>
		private void prepare()
		{
			// Called by LoadMoleculeChimPack after deserialization, on the current geometry only.
			Geometrie.Prepare();
		}

		/// <summary>
		/// Mise a jour de la molécule apres une modification
		/// </summary>
		public void MiseAJour()
		{
			// Clears the selection on the current geometry only; other geometries keep theirs.
			this.Geometrie.Atoms.deselectAll();
			this.Geometrie.SelectListe.Clear();
		}
		/// <summary>
		/// Traite les configurations R/S et E/Z
		/// </summary>
		public void TraiteStereochimie()
		{
			// TraiteRSZE takes its argument by ref. If it assigns a new geometry, only the local
			// geom1 changes and Geometries keeps the old entry; only the returned flag is stored.
			Geometrie.Geometrie geom1 = Geometrie;
			stereoisomerie = StereochimieHelper.TraiteRSZE(ref geom1);
		}
		/// <summary>
		/// Diagramme d'orbitales moléculaires moléculaire sans résolution
		/// </summary>
		/// <returns></returns>
		public Tuple<bool, String> OMOrbimol()
		{
			return this.Geometrie.InitialiseOMFragment();

		}
		/// <summary>
		/// Diagramme d'orbitales moléculaires moléculaire sans résolution
		/// </summary>
		/// <returns></returns>
		public Tuple<bool, String> OMHuckel(ref string fichierResultat)
		{
			int nbOM;
			int nbOA;
			double[,] OA;
			List<int> InfoOA;
			List<int> InfoOM;
			double[] OM;
			double[,] diagOM;
			// Hückel runs on a copy. The out arrays are discarded, and on success the copy
			// replaces Geometries[0], which is the current geometry only when IndiceGeometrie is
			// 0. Item2 of the returned tuple carries the message.
			Geometrie.Geometrie geom1 = new Geometrie.Geometrie(this.Geometrie);
			Tuple<bool, String> res = HuckelUtil.ExecuteHuckel(ref geom1, out nbOM, out nbOA, out OA, out InfoOA, out InfoOM, out OM, out diagOM, ref fichierResultat);
			if (res.Item1)
			{
				Geometries[0] = new Geometrie.Geometrie(geom1);
			} 
			return res;
		}

		public Tuple<bool, String> OMMopac(ref string fileStr, bool optimiseGeometrie = false)
		{
			// Mopac molecular-orbital run in Cartesian coordinates, with automatic method and
			// multiplicity and the charge of the current geometry. As with Hückel, only a
			// successful result replaces Geometries[0].
			Geometrie.Geometrie geom1 = new Geometrie.Geometrie(this.Geometrie);
			Tuple<bool, String> res = MopacUtil.ExecuteMopac(MopacUtil.MOPAC_CALCUL.OM, MopacUtil.MOPAC_METHODE.AUTO, MopacUtil.MOPAC_COORDONNEES.CARTESIENNE,
						this.Geometrie.Charge, MopacUtil.MOPAC_MULTIPLICITE.AUTO, optimiseGeometrie, ref fileStr, ref geom1);
			if (res.Item1)
			{
				Geometries[0] = new Geometrie.Geometrie(geom1);
			}
			return res;
		}
		/// <summary>
		/// Interpreter un fichier résultat mopac pour faire les OM.
		/// </summary>
		/// <param name="fileStr"></param>
		/// <returns></returns>
		private bool parseOM(string fileStr)
		{
			// An empty text returns false at once. Every "." becomes "," before parsing, and the
			// rest of the work uses only the text between "CARTESIAN COORDINATES" and "TOTAL CPU
			// TIME".
			bool res = true;
			if (fileStr.Length == 0) return false;
			fileStr = fileStr.Replace(".", ",");
			fileStr = StringUtil.GetDelimitedField(fileStr, "CARTESIAN COORDINATES", "TOTAL CPU TIME");
			string champTotalEnergy = StringUtil.GetDelimitedField(fileStr, "TOTAL ENERGY", "ELECTRONIC ENERGY");
			string strTotalEnergy = StringUtil.GetDelimitedField(champTotalEnergy, "=", "EV");
			// Any exception thrown inside this block lands in the catch below, which makes the
			// method return false.
			try
			{
				double eTot = Double.Parse(strTotalEnergy) * 96.32;
				string champHeatOfFormation = StringUtil.GetDelimitedField(fileStr, "HEAT OF FORMATION", "KCAL");
				string champElectronicEnergy = StringUtil.GetDelimitedField(fileStr, "ELECTRONIC ENERGY", "EV");
				string champCore_CoreRepulsion = StringUtil.GetDelimitedField(fileStr, "CORE-CORE REPULSION", "EV");
                string strEElectronic = StringUtil.GetField(champElectronicEnergy, "=", 1);
                string strEnucl = StringUtil.GetField(champCore_CoreRepulsion, "=", 1);
                double eElectronic = double.Parse(strEElectronic);
                double eNucl = double.Parse(strEnucl);
				string fileStr1 = StringUtil.GetDelimitedField(fileStr, "CARTESIAN COORDINATES", "DENSITY MATRIX IS");
                var strCoord = fileStr1.Replace("\r\n", "\n").Split(new[]{ '\n' }, StringSplitOptions.RemoveEmptyEntries);
                // The first non-blank line is taken as a header and skipped. Each later line feeds
                // fields 2, 3 and 4 into the position of atom comptF-1, so the second line sets
                // atom 0. A line with any unparsable field leaves its atom unchanged.
                int comptF = 0;
                foreach (string line in strCoord)
                {
                    if (!String.IsNullOrWhiteSpace(line))
                    {
                        if (comptF > 0)
                        {
                            string[] buffer = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            double dbZ = 0;
                            double dbX = 0;
                            double dbY = 0;
                            if (double.TryParse(buffer[2], out dbZ) && double.TryParse(buffer[3], out dbX) && double.TryParse(buffer[4], out dbY))
                            {
                                Geometrie.Atoms[comptF - 1].Position = new Point3D(dbZ, dbX, dbY);
                            }
                        }
                        comptF++;
                    }
                }
				// le barycentre est au milieu
				this.Geometrie.Center();
                string fileStr2 = StringUtil.GetDelimitedField(fileStr, "EIGENVECTORS", "NET ATOMIC CHARGES AND DIPOLE CONTRIBUTIONS");
                var strOM = fileStr2.Replace("\r\n", "\n").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                int nbOA = Geometrie.NbOA;
                double[] OM = new double[nbOA];
                double[,] diagOM = new double[nbOA, nbOA];
                string[] labelOA = new string[nbOA];
                string[] typeOA = new string[nbOA];
                int[] nAtome = new int[nbOA];

                // Eigenvectors come in blocks of nbOA+2 lines that have more than one field. In
                // each block the first line is skipped, the second gives energies for up to six
                // orbitals at OM[nlgn+k], and each later line gives one atomic orbital: label,
                // type, atom number, then its coefficients in columns nlgn and up. For example,
                // with nbOA = 8 a block spans 10 lines, and the second block's energies land in
                // OM[6] and OM[7].
                int ind = 0;
                int nLignes = nbOA + 2;
                int nlgn = 0;
                foreach (string line in strOM)
                {
                    if (!String.IsNullOrWhiteSpace(line))
                    {
                        string[] buffer = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        // Lines with a single field are ignored and do not advance ind, so they
                        // never count toward a block.
                        if (buffer.Count() > 1)
                        {
                            int indName = 0;
                            double db = 0;
                            int intBuffer = 0;
                            foreach (string s in buffer)
                            {
                                if (ind != 0)
                                {
                                    if (ind == 1)
                                    {
                                        OM[nlgn + indName] = double.TryParse(s, out db) ? db : 0;
                                    }
                                    else
                                    {
                                        if (indName == 0)
                                        {
                                            labelOA[ind - 2] = s;
                                        }
                                        else if (indName == 1)
                                        {
                                            typeOA[ind - 2] = s;
                                        }
                                        else if (indName == 2)
                                        {
                                            nAtome[ind - 2] = int.TryParse(s, out intBuffer) ? intBuffer : 0;
                                        }
                                        else
                                        {
                                            diagOM[ind - 2, nlgn + indName - 3] = double.TryParse(s, out db) ? db : 0;
                                        }
                                    }

                                }
                                indName++;
                            }
                            ind++;
                            // At the end of a block, the next one starts with its own header and
                            // covers the next six orbitals.
                            if (ind == nLignes)
                            {
                                ind = 0;
                                nlgn += 6;
                            }
                        }
                    }
                }

                // After a skipped header line, field 2 of each non-blank line is the partial
                // charge of atom ind-1, in atom order.
                string fileStr3 = StringUtil.GetDelimitedField(fileStr, "NET ATOMIC CHARGES AND DIPOLE CONTRIBUTIONS", "DIPOLE");
                var strChPart = fileStr3.Replace("\r\n", "\n").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                double[] ChPart = new double[this.Geometrie.NbAtom];
                ind = 0;
                foreach (string line in strChPart)
                {
                    if (!String.IsNullOrWhiteSpace(line))
                    {
                        string[] buffer = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        double db = 0;
                        if (ind >= 1)
                        {
                            ChPart[ind - 1] = double.TryParse(buffer[2], out db) ? db : 0;
                        }
                        ind++;
                    }
                }
				if (res)
				{
					((Simulation.Simulation)Geometrie.DiagrammeOM).Effacer();
					foreach (Atom atome in Geometrie.Atoms)
					{
						atome.EffacerOA();
					}
					int indOM = 0;
					foreach (double e in OM)
					{
						Orbitales.OM omBuff = new Orbitales.OM();
						omBuff.Energie = e;
						for (int indOA = 0; indOA < nbOA; indOA++)
						{
							omBuff.AddCoeff(labelOA[indOA], typeOA[indOA], nAtome[indOA], diagOM[indOA, indOM]);
						}
						Geometrie.AddOM(omBuff);
						indOM++;
					}
					Geometrie.DiagrammeOM.Populate(Geometrie.NbElectronsValence);
					indOM = 0;
					foreach (Atom atome in Geometrie.Atoms)
					{
						atome.ChargePartielle = ChPart[indOM++];
					}
				}

			}
			catch
			{
				// Any parse failure returns false. The message box appears only in the NORMALE
				// phase.
				res = false;
				if (Global.Phase == PROCESSUS.NORMALE)
					MessageBox.Show("Impossible d'interpréter le fichier résultat !");
			}
			return res;
		}
		/// <summary>
		/// Calcul du moment dipolaire avec Mopac
		/// </summary>
		/// <returns></returns>
		public bool MomentDipolaireMopac()
		{
			bool res;
			// Sequence: prepare the Mopac input for an energy/conformation run, start the process,
			// wait for it to exit, then fetch its output text into fileTemp.
			processMopac = new Process();
			res = MopacUtil.PrepareMopac(this, MopacUtil.MOPAC_CALCUL.ENERGIE_CONFORMATION, MopacUtil.MOPAC_METHODE.AUTO, Geometries[0].Charge, MopacUtil.MOPAC_MULTIPLICITE.AUTO, false);
			if (res)
			{
				res = doProcessMopac();
				// Busy-waits on the calling thread until Mopac exits. When the start failed, res
				// is false and the loop is skipped.
				while (res && !processMopac.HasExited)
				{
				}
				if (res)
				{
					string fileTemp = "";
					res = MopacUtil.RecupereMopac(ref fileTemp);
					if (!res) { return false; }
					// For Mopac 2012 output, the parser fills a copy of the current geometry, and
					// only a successful parse replaces Geometries[0].
					if (Global.UseMopac2012)
					{
						Geometrie.Geometrie geom1 = new Geometrie.Geometrie(this.Geometrie);
						Tuple<bool, String> sortie = MopacUtil.parseMopac2012(fileTemp, ref geom1, false);
						if (sortie.Item1) { Geometries[0] = new Geometrie.Geometrie(geom1); }
						else { return false; }
					}
					else
					{
						if (fileTemp.Length > 0)
						{
							fileTemp = fileTemp.Replace(".", ",");
							// Takes field 2 after "CARTESIAN COORDINATES", keeps the part between
							// "Z" and "ATOMIC", and turns every whitespace run into a single "#"
							// so that fields can be counted.
							string strAtomesComp = StringUtil.GetField(fileTemp, "CARTESIAN COORDINATES", 2);
							strAtomesComp = StringUtil.GetDelimitedField(strAtomesComp, "Z", "ATOMIC");
							strAtomesComp = strAtomesComp.Replace("\n", "#");
							strAtomesComp = strAtomesComp.Replace("\t", "#");
							strAtomesComp = strAtomesComp.Replace("\r", "#");
							strAtomesComp = strAtomesComp.Replace(" ", "#");
							bool Fin = false;
							while (!Fin)
							{
								strAtomesComp = strAtomesComp.Replace("##", "#");
								if (strAtomesComp.IndexOf("##") < 0)
								{
									Fin = true;
								}
							}
							int nCount = StringUtil.GetFieldCount(strAtomesComp, "#");
							// Each atom takes five fields plus two extra ones; for 3 atoms, 17
							// fields give (17-2)/5 = 3. A count that does not match the atoms of
							// Geometries[0] returns false.
							int nbat = (nCount - 2) / 5;
							if (nbat != Geometries[0].Atoms.Count) { return false; }
							int nAt = 0;
							strAtomesComp = strAtomesComp.Replace(".", ",");
							for (int i = 0; i < nbat; i++)
							{
								// Atom i's coordinates are fields 3, 4 and 5 plus 5*i. A
								// Double.Parse failure here is not caught inside this method.
								double ax = Double.Parse(StringUtil.GetField(strAtomesComp, "#", 3 + 5 * nAt));
								double ay = Double.Parse(StringUtil.GetField(strAtomesComp, "#", 4 + 5 * nAt));
								double az = Double.Parse(StringUtil.GetField(strAtomesComp, "#", 5 + 5 * nAt));
								Geometries[0].Atoms[i].Position = new Point3D(ax, ay, az);
								nAt++;
							}
							// Takes the text between "SUM" and "CARTESIAN" and collapses double
							// spaces. Fields 1, 2 and 3 become the x, y and z of the dipole vector
							// of Geometries[0].
							string strMomentDipolair = StringUtil.GetDelimitedField(fileTemp, "SUM", "CARTESIAN");
							Fin = false;
							while (!Fin)
							{
								strMomentDipolair = strMomentDipolair.Replace("  ", " ");
								if (strMomentDipolair.IndexOf("  ") < 0)
								{
									Fin = true;
								}
							}
							strMomentDipolair = strMomentDipolair.Replace(".", ",");
							Geometries[0].VecteurMomentDipolaire = new Vector3D(Double.Parse(StringUtil.GetField(strMomentDipolair, " ", 1)),
											Double.Parse(StringUtil.GetField(strMomentDipolair, " ", 2)), Double.Parse(StringUtil.GetField(strMomentDipolair, " ", 3)));

						}
					}
				}
			}
			return res;
		}

		/// <summary>
		/// Calcul énergie avec Mopac
		/// </summary>
		/// <param name="chFormation"></param>
		/// <returns></returns>
		public bool EnergieMopac(ref double chFormation)
		{
			bool res;
			// Same Mopac run sequence as MomentDipolaireMopac. chFormation is written only when
			// parsing gets far enough, and otherwise keeps the caller's value.
			processMopac = new Process();
			res = MopacUtil.PrepareMopac(this, MopacUtil.MOPAC_CALCUL.ENERGIE_CONFORMATION, MopacUtil.MOPAC_METHODE.AUTO, Geometries[0].Charge, MopacUtil.MOPAC_MULTIPLICITE.AUTO, false);
			if (res)
			{
				res = doProcessMopac();
				while (res && !processMopac.HasExited)
				{
				}
				if (res)
				{
					string fileTemp = "";
					res = MopacUtil.RecupereMopac(ref fileTemp);
					if (!res) { return false; }
					if (Global.UseMopac2012)
					{
						Geometrie.Geometrie geom1 = new Geometrie.Geometrie(this.Geometrie);
						Tuple<bool, String> sortie = MopacUtil.parseMopac2012(fileTemp, ref geom1, false);
						// With Mopac 2012, only the parsed heat of formation is returned; the
						// geometry in the list is not replaced.
						if (sortie.Item1) { chFormation = geom1.DeltaFH0; }
						else { return false; }
					}
					else
					{
						if (fileTemp.Length > 0)
						{
							fileTemp = fileTemp.Replace(".", ",");
							string champTotalEnergy = StringUtil.GetDelimitedField(StringUtil.GetDelimitedField(fileTemp, "TOTAL ENERGY", "ELECTRONIC ENERGY"), "=", "EV");
							try
							{
								double eTot = Double.Parse(champTotalEnergy) * 96.32;
								string strHeatOfFormation = StringUtil.GetDelimitedField(fileTemp, "HEAT OF FORMATION", "KCAL");
								string strElectronicEnergy = StringUtil.GetDelimitedField(fileTemp, "ELECTRONIC ENERGY", "EV");
								string strCore_CoreRepulsion = StringUtil.GetDelimitedField(fileTemp, "CORE-CORE REPULSION", "EV");
								// Takes the number after "=" in the heat-of-formation field and
								// multiplies it by 4.18. The electronic and nuclear energies are
								// parsed but not stored.
								chFormation = double.Parse(StringUtil.GetField(strHeatOfFormation, "=", 1)) * 4.18;
								double eElectronic = Double.Parse(StringUtil.GetField(strElectronicEnergy, "=", 1));
								double eNucl = Double.Parse(StringUtil.GetField(strCore_CoreRepulsion, "=", 1));
							}
							catch
							{
								res = false;
								if (Global.Phase == PROCESSUS.NORMALE)
									MessageBox.Show("Impossible d'interpréter le fichier résultat !");
							}
						}
						// The dipole is read even when fileTemp is empty or the energy parse
						// failed. A bad value makes the method return false.
						try
						{
							string strMomentDipolair = StringUtil.GetDelimitedField(fileTemp, "SUM", "CARTESIAN");
							bool Fin = false;
							while (!Fin)
							{
								strMomentDipolair = strMomentDipolair.Replace("  ", " ");
								if (strMomentDipolair.IndexOf("  ") < 0)
								{
									Fin = true;
								}
							}
							strMomentDipolair = strMomentDipolair.Replace(".", ",");
							Geometries[0].VecteurMomentDipolaire = new Vector3D(Double.Parse(StringUtil.GetField(strMomentDipolair, " ", 1)),
											Double.Parse(StringUtil.GetField(strMomentDipolair, " ", 2)), Double.Parse(StringUtil.GetField(strMomentDipolair, " ", 3)));
						}
						catch
						{
							res = false;
						}
					}
				}
			}
			return res;
		}

		/// <summary>
		/// Lance Mopac sur le fichier fileName
		/// </summary>
		/// <returns></returns>
		private bool doProcessMopac()
		{
			bool res = true;
			try
			{
				string pathPerso = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

				// Mopac starts in Global.CheminTmp with the argument "calcul.dat", resolved
				// against that directory, without a shell or a window.
				processMopac.StartInfo.WorkingDirectory = Global.CheminTmp;
				processMopac.StartInfo.FileName = Global.CheminMopac;
				processMopac.StartInfo.Arguments = "calcul.dat";
				processMopac.StartInfo.UseShellExecute = false;
				processMopac.StartInfo.CreateNoWindow = true;
				processMopac.Exited += myProcess_Exited;

				// Any failure while configuring or starting shows "ERREUR" and returns false,
				// which makes the callers skip the wait and the parsing.
				processMopac.Start();
			}
			catch
			{
				MessageBox.Show("ERREUR");
				res = false;
			}
			return res;
		}
		/// <summary>
		/// Methode appeler a la fin de l'appel a Mopac
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void myProcess_Exited(object sender, EventArgs e)
		{
		}


		#region CHIMPACK
		/// <summary>
		/// Sauve la molecule en fichier ChimicPack
		/// </summary>
		/// <param name="mol">La molecule</param>
		/// <param name="fileName">Le fichier de sauvegarde</param>
		/// <returns>true=La sauvegare s est bien déroulée.</returns>
		public static bool SaveMoleculeChimPack(Mol mol, String fileName)
		{
			// XmlSerializer calls this class's WriteXml because Mol implements IXmlSerializable.
			// FileMode.Create overwrites an existing file.
			bool res = true;
			try
			{
				XmlSerializer serializer = new XmlSerializer(typeof(Mol));
				//initialiser un FileStream qui lira la sauvegarde
				using (Stream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
				{
					//Ecrire l'objet Mol sérialisée dans un fichier
					serializer.Serialize(stream, mol);
				}
			}
			catch (IOException e)
			{
				// Only IO and invalid-operation errors are caught: they show the exception text
				// and give false. Other exceptions go to the caller.
				res = false;
				System.Windows.MessageBox.Show(e.ToString());
			}
			catch (InvalidOperationException e)
			{
				res = false;
				System.Windows.MessageBox.Show(e.ToString());
			}
			return res;
		}

		/// <summary>
		/// Charge une molecule chimipack a partir d'un fichier
		/// </summary>
		/// <param name="fileName">Le nom du fichier</param>
		/// <returns>la molecule ou null si erreur</returns>
		public static Mol LoadMoleculeChimPack(string fileName)
		{
			Mol loaded = null;
			try
			{
				// Deserialization builds a Mol with the parameterless constructor and then calls
				// ReadXml. prepare then readies the current geometry for drawing.
				XmlSerializer serializer = new XmlSerializer(typeof(Mol));
				using (Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					loaded = (Mol)serializer.Deserialize(stream);
					loaded.prepare();
				}
			}
			catch (IOException e)
			{
				System.Windows.MessageBox.Show(e.ToString());
			}
			catch (InvalidOperationException e)
			{
				System.Windows.MessageBox.Show(e.ToString());
			}
			catch (ArgumentNullException e)
			{
				System.Windows.MessageBox.Show(e.ToString());
			}

			// Null when one of the three caught exceptions occurred.
			return loaded;
		}

		public virtual void WriteXml(System.Xml.XmlWriter writer)
		{
			// The order is: metadata strings (skipped when empty), the five numbers, the geometry
			// count, then each geometry as a "Geometrie" element. IndiceGeometrie, Good and the
			// identifier are not written by this method.
			writer.WriteComment("Molécule");
			if (!string.IsNullOrEmpty(this.Titre)) writer.WriteElementString("Titre", this.Titre);
			if (!string.IsNullOrEmpty(this.Dossier)) writer.WriteElementString("Dossier", this.Dossier);
			if (!string.IsNullOrEmpty(this.Name)) writer.WriteElementString("Name", this.Name);
			if (!string.IsNullOrEmpty(this.IUPAC)) writer.WriteElementString("IUPAC", this.IUPAC);
			if (!string.IsNullOrEmpty(this.Synonyme)) writer.WriteElementString("Synonyme", this.Synonyme);
			if (!string.IsNullOrEmpty(this.CAS)) writer.WriteElementString("CAS", this.CAS);
			if (!string.IsNullOrEmpty(this.Smiles)) writer.WriteElementString("Smiles", this.Smiles);
			if (!string.IsNullOrEmpty(this.Inchy)) writer.WriteElementString("Inchy", this.Inchy);
			if (!string.IsNullOrEmpty(this.Formule)) writer.WriteElementString("Formule", this.Formule);
			if (!string.IsNullOrEmpty(this.Info)) writer.WriteElementString("Info", this.Info);
			if (!string.IsNullOrEmpty(this.Wikipedia)) writer.WriteElementString("Wikipedia", this.Wikipedia);
			writer.WriteElementString("Masse", this.Masse.ToString());
			writer.WriteElementString("TFusion", this.TFusion.ToString());
			writer.WriteElementString("TEbullition", this.TEbullition.ToString());
			writer.WriteElementString("DeltaHFusion", this.DeltaHFusion.ToString());
			writer.WriteElementString("DeltaHEbullition", this.DeltaHEbullition.ToString());
			writer.WriteElementString("nbGeometrie", this.Geometries.Count.ToString());
			foreach (Geometrie.Geometrie geom in this.Geometries)
			{
				XmlUtil.getSerializer("Geometrie", typeof(Geometrie.Geometrie)).Serialize(writer, geom);
			}
		}

		public virtual void ReadXml(System.Xml.XmlReader reader)
		{
			// Effacer leaves a placeholder geometry, and Clear removes it, so only geometries read
			// from the XML remain. With no "Geometrie" element, the list ends up empty.
			this.Effacer();
			this.Geometries.Clear();
			// The reader starts on the molecule's own element and stops on its end element, which
			// is consumed below, so that the members written after the molecule (a rotation
			// barrier's dihedral and curve) are left to their reader.
			int profondeur = reader.Depth;
			while (reader.Read() && !(reader.NodeType == System.Xml.XmlNodeType.EndElement && reader.Depth == profondeur))
			{
				if (reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					if (reader.Name == "Titre")
					{
						// Each text element is read by advancing one node. An empty element yields
						// no text node, so the field keeps its cleared value.
						if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
							base.Titre = reader.Value;
					}
					else if (reader.Name == "Dossier")
					{
						if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
							base.Dossier = reader.Value;
					}
					else if (reader.Name == "Name")
					{
						if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
							this.Name = reader.Value;
					}
					else if (reader.Name == "IUPAC")
					{
						if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
							this.IUPAC = reader.Value;
					}
					else if (reader.Name == "Synonyme")
					{
						if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
							this.Synonyme = reader.Value;
					}
					else if (reader.Name == "CAS")
					{
						if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
							this.CAS = reader.Value;
					}
					else if (reader.Name == "Smiles")
					{
						if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
							this.Smiles = reader.Value;
					}
					else if (reader.Name == "Inchy")
					{
						if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
							this.Inchy = reader.Value;
					}
					else if (reader.Name == "Formule")
					{
						if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
							this.Formule = reader.Value;
					}
					else if (reader.Name == "Info")
					{
						if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
							this.Info = reader.Value;
					}
					else if (reader.Name == "Wikipedia")
					{
						if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
							this.Wikipedia = reader.Value;
					}
					else if (reader.Name == "Masse")
					{
						if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
							this.Masse = double.Parse(reader.Value.Replace(".", ","));
					}
					else if (reader.Name == "TFusion")
					{
						if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
							this.TFusion = double.Parse(reader.Value.Replace(".", ","));
					}
					else if (reader.Name == "TEbullition")
					{
						if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
							this.TEbullition = double.Parse(reader.Value.Replace(".", ","));
					}
					else if (reader.Name == "DeltaHFusion")
					{
						if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
							this.DeltaHFusion = double.Parse(reader.Value.Replace(".", ","));
					}
					else if (reader.Name == "DeltaHEbullition")
					{
						if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
							this.DeltaHEbullition = double.Parse(reader.Value.Replace(".", ","));
					}
					else if (reader.Name == "nbGeometrie")
					{
						if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
						{
							// The count is parsed, so a non-numeric value throws, but the
							// geometries are added as they are found whatever the count says.
							int nbg = int.Parse(reader.Value);
						}
					}
					else if (reader.Name == "Geometrie")
					{
						Geometrie.Geometrie geom = (Geometrie.Geometrie)XmlUtil.getSerializer("Geometrie", typeof(Geometrie.Geometrie)).Deserialize(reader.ReadSubtree());
						this.Geometries.Add(geom);
					}
				}
			}
			reader.Read();
		}

		/// <summary>
		/// IXmlSerializable allows null here; the layout is defined by WriteXml and ReadXml.
		/// </summary>
		public virtual System.Xml.Schema.XmlSchema GetSchema() { return null; }

		#endregion

		#region Copie 3D dans le 2D pour reviens dans le 2D
		/// <summary>
		/// Transforme un molfile de la geometrie 3D en molFile pour la geometrie 2D
		/// </summary>
		/// <param name="mol2D">fonction de TelriTia</param>
		/// <returns></returns>
		public bool Update3DFrom(TelriTia.TelbeTra mol2D)
		{
			// The "_2D" geometry is built from the sketch each time (Update2D always leaves one), so
			// the sketch's edits reach the 3D geometry; it replaces the previous one in its place.
			Geometrie.Geometrie ancien2D = this.Geometrie2D;
			if (ancien2D == null)
			{
				Geometrie.Geometrie geom2D = new Geometrie.Geometrie(this.Geometrie.Identificateur + "_2D", mol2D);
				this.Geometries.Add(geom2D);
			}
			else
				this.Geometries[this.Geometries.IndexOf(ancien2D)] = new Geometrie.Geometrie(ancien2D.Identificateur, mol2D);
			// Geometrie is the geometry at IndiceGeometrie, so the update goes into the current
			// geometry, which is not necessarily index 0.
			return Geometrie.Update3DFrom(this.Geometrie2D);
		}

		public bool Update2D()
		{
			// When no "_2D" geometry exists, an empty one named after the current geometry is
			// added, so Geometrie2D is not null on the next line.
			if (this.Geometrie2D == null)
			{
				Geometrie.Geometrie geom2D = new Geometrie.Geometrie(this.Geometrie.Identificateur + "_2D");
				this.Geometries.Add(geom2D);
			}
			return this.Geometrie2D.Update2DFrom(Geometrie);

		}
		public TelriTia.TelbeTra ExctractMol2D()
		{
			// Returns null when there is no "_2D" geometry; otherwise it returns a sketch
			// converted from that geometry.
			TelriTia.TelbeTra mol = null;
			if (this.Geometrie2D == null)
			{
				return mol;
			}
			mol = this.Geometrie2D.Convert_to_mol2D();
			return mol;
		}
		#endregion

		#region Stereoisomerie
		public STEREOISOMERIE Stereoisomerie
		{
			get
			{
				// Computed lazily on the first read after construction or Effacer, then served
				// from the cache.
				if (this.stereoisomerie == STEREOISOMERIE.NONTRAITEE)
				{
					Geometrie.Geometrie geom1 = Geometrie;
					stereoisomerie = StereochimieHelper.TraiteRSZE(ref geom1);
				}
				return this.stereoisomerie;
			}
		}
		public int NbStereoisomere
		{
			// Recomputed by the helper on every read; nothing is cached.
			get { return StereochimieHelper.NbStereoisomeres(this); }
		}
		public Mol Stereoisomere(int indice)
		{
			// Wraps the helper's stereoisomer number indice in a new Mol that carries this
			// molecule's identifier.
			return new Mol(Identificateur, StereochimieHelper.Stereoisomere(this, indice));
		}
		#endregion
		public string Serialise()
		{
			try
			{
				// Serializes through WriteXml into memory and decodes the bytes as UTF-8. Any
				// exception gives null.
				using (MemoryStream memoryStream = new MemoryStream())
				{
					XmlSerializer _xmlSeria = new XmlSerializer(typeof(Mol));
					_xmlSeria.Serialize(memoryStream, this);
					return UTF8Encoding.UTF8.GetString(memoryStream.ToArray());
				}
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Create a Mol object using the XmlString
		/// </summary>
		/// <param name="_strXML"></param>
		/// <returns></returns>
		public static Mol DeSerialise(string _strXML)
		{
			// A null string returns null. Exceptions from Deserialize are not caught here.
			if (_strXML != null)
			{
				byte[] buffer = UTF8Encoding.UTF8.GetBytes(_strXML);
				using (MemoryStream memoryStream = new MemoryStream(buffer.Length))
				{
					memoryStream.Write(buffer, 0, buffer.Length); // Fill the memory stream with our serialized myObject
					XmlSerializer _xmlSeria = new XmlSerializer(typeof(Mol));
					// Write leaves the position at the end of the stream, so it must go back to
					// the start before Deserialize can read anything.
					memoryStream.Seek(0, SeekOrigin.Begin);
					Object obj = _xmlSeria.Deserialize(memoryStream);
					if (obj is Mol)
						return obj as Mol;
					else
						return null;
				}
			}
			else
				return null;
		}
	}
}
