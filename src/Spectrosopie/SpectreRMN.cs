/*
 * Builds proton NMR spectra from groups of equivalent hydrogens and their couplings, and samples
 * them as signal and integration curves. SimulatedRMNSpectrum turns each group of a TypeHVector
 * into one Massif, made from its nonzero couplings, and sums the intensities of all massifs or of
 * one selected massif. It keeps a reference to the last vector it was given, so the MiseAJour
 * methods change that vector and recompute from it. TabulatedRMNSpectrum holds a spectrum entered
 * as numbers, with its coupling matrix flattened. SpectreRMN joins these to a spectrometer
 * frequency and a peak shape, and adds XML for the frequency, the peak shape and the table.
 */
using System;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Media;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

using JalteNex;
using Simulation;

namespace Spectrosopie
{
    /// <summary>
    /// Classe contenant la liste des massifs représentant un spectre RMN simulé
    /// </summary>
    public class SimulatedRMNSpectrum : List<Massif>
    {
        /// <summary>
        /// Set by CalculSpectre and used by all MiseAJour methods, which therefore require
        /// CalculSpectre to have run first. It is the caller's vector, not a copy, so updates
        /// change it too.
        /// </summary>
        TypeHVector typeHVectorReserve = null;
        public CouplageMatrix Couplages { get; set; }

        #region constructeurs

        public SimulatedRMNSpectrum() : base()
        {
            Couplages = new CouplageMatrix(1);
        }
        #endregion

        #region méthodes

        /// <summary>
        /// méthode simulant le spectre 1H RMN d'une molécule.
        /// On entre en x le déplacement chimique par rapport au TMS.
        /// On en sort l'intensité du spectre à ce déplacement chimique
        /// </summary>
        /// <param name="delta"></param>
        /// <returns></returns>
        public double GetIntensite(double delta, PIC typePic = PIC.LORENTZ,
            double frequence = 100, int select = -1, double deltappm=0.01, double coeffD2O=1.0)
        {
            double intensite = 0;

            // With select negative all massifs are summed; otherwise only massif select counts,
            // and an index of Count or more gives 0.
            for (int i = 0; i < Count; i++)
                if ((select < 0) || (i == select))
                    intensite += this[i].GetIntensite(delta, typePic, deltappm,coeffD2O);

            return intensite;
        }

        public void CalculSpectre(TypeHVector typeHVector, double frequence)
        {
            typeHVectorReserve = typeHVector;
            // Clearing first makes each call replace the massifs instead of adding to them.
            Clear();
            Couplages = new CouplageMatrix(typeHVector.Count);
            // Couplages ends up as the vector's own matrix, shared with typeHVector.
            Couplages = typeHVector.Couplages;

            if (typeHVector.Count > 0)
            {
                for (int i = 0; i < typeHVector.Count; i++)//parcourir les TypeH
                {
                    TypeH tph = typeHVector[i];
                    List<int> nbh = new List<int>();
                    List<double> vj = new List<double>();
                    // Collects row i of the coupling matrix: for example, group 1 with three
                    // hydrogens and J = 7 gives nbh [3] and vj [7]; null entries and J = 0 entries
                    // add nothing.
                    for (int j = 0; j < typeHVector.Count; j++)//parcourir les TypeH
                    {
                        Couplage ctmp = typeHVector.Couplages[i, j];
                        if (ctmp != null)
                        {
                            if (ctmp.J != 0)
                            {
                                nbh.Add(ctmp.NbHcouple);
                                vj.Add(ctmp.J);
                            }
                        }
                    }
                    Massif massif = new Massif(tph.hIDVector.Count, tph.delta, tph.hIDVector, nbh, vj,
                        tph.atomeZ == 7 || tph.atomeZ == 8);
                    // The frequency goes to every massif, so the same couplings give a different
                    // pattern on the shift scale at another frequency.
                    massif.CalculMassif(frequence);
                    Add(massif);
                }
            }
        }

        public void MiseAJourSansCouplage(double frequence)
        {
            // Sets every J in the stored vector to zero for good, so later recomputations stay
            // uncoupled; every matrix entry must be non-null here.
            for (int i = 0; i < typeHVectorReserve.Count; i++)
                for (int j = 0; j < typeHVectorReserve.Count; j++)
                    typeHVectorReserve.Couplages[i, j].J = 0;

            CalculSpectre(typeHVectorReserve, frequence);
        }

        public void MiseAJour(double[] delta, double[,] couplage, double frequence)
        {
            // delta needs at least Count values and couplage at least Count × Count entries, or
            // the indexing throws.
            for (int i = 0; i < typeHVectorReserve.Count; i++)
            {
                typeHVectorReserve[i].delta = delta[i];
                for (int j = 0; j < typeHVectorReserve.Count; j++)
                    typeHVectorReserve.Couplages[i, j].J = couplage[i,j];
            }
            CalculSpectre(typeHVectorReserve, frequence);
        }

        public void MiseAJour( double newFrequence)
        {
            CalculSpectre(typeHVectorReserve, newFrequence);
        }


        /// <summary>
        /// Permet de renvoyer le déplacement chimqiue maximal afin de pourvoir
        /// adapter l'écran y compris lors des phases d'exercice
        /// </summary>
        /// <returns></returns>
        public double getDeltaMax()
        {
            // Starts from 0, so an empty spectrum, or one with only negative shifts, returns 0.
            double d = 0;
            for (int i = 0; i < this.Count; i++)
            {
                double d2 = this[i].Delta;
                if (d2 > d)
                    d = d2;
            }
            return d;
        }

        public int nbProtonsEnTout()
        {
            int nb = 0;
            // Each massif's NbH is cast to int before adding, which truncates any fractional part.
            foreach (Massif m in this) { nb += (int)m.NbH; }
            return nb;
        }

        #endregion
    }


    public class TabulatedRMNSpectrum
    {
        public int NbMassif { get; set; }
        public List<int> NbHInMassif { get; set; }
        public List<double> DeltaInMassif { get; set; }
        /// <summary>
        /// The coupling matrix is stored row by row: entry (i, j) is at i × NbMassif + j, so two
        /// massifs give [c00, c01, c10, c11].
        /// </summary>
        public List<double> Couplages { get; set; }

        #region constructeurs
        public TabulatedRMNSpectrum()
        {
            NbHInMassif = new List<int>();
            DeltaInMassif = new List<double>();
            Couplages = new List<double>();
        }

        public TabulatedRMNSpectrum(TabulatedRMNSpectrum other)
        {
            NbMassif = other.NbMassif;
            NbHInMassif = new List<int>();
            DeltaInMassif = new List<double>();
            Couplages = new List<double>();
            // The lists are copied element by element, so the copy and the source can be edited
            // apart.
            foreach (int n in other.NbHInMassif)
                NbHInMassif.Add(n);
            foreach (double d in other.DeltaInMassif)
                DeltaInMassif.Add(d);
            foreach (double c in other.Couplages)
                Couplages.Add(c);
        }

        public TabulatedRMNSpectrum(int nbMassif, int[] nbH, double[] delta, double[,] couplages)
        {
            NbMassif = nbMassif;
            NbHInMassif = new List<int>();
            DeltaInMassif = new List<double>();
            Couplages = new List<double>();
        //clone
            for (int i = 0; i < nbMassif; i++)
            {
                NbHInMassif.Add(nbH[i]);
                DeltaInMassif.Add(delta[i]);
                for (int j = 0; j < nbMassif; j++)
                    Couplages.Add(couplages[i, j]);
            }
        }
        #endregion

        #region méthodes
        /// <summary>
        /// Effacer les données
        /// </summary>
        public void effacer()
        {
            // NbMassif is not reset here; only the three lists are emptied.
            NbHInMassif.Clear();
            DeltaInMassif.Clear();
            Couplages.Clear();
        }

        /// <summary>
        /// Renverse le nombre de protons de la molécule
        /// </summary>
        /// <returns></returns>
        public int nbProtonsEnTout()
        {
            int nb = 0;
            foreach (int m in NbHInMassif)
                nb += m;

            return nb;
        }
        #endregion

    }

    /// <summary>
    /// classe décrivant un spectre RMN
    /// </summary>
    public class SpectreRMN : Spectre
    {
        #region members

        /// <summary>
        /// fréquence du spectromètre RMN
        /// </summary>
        public double Frequence { get; set; }

        /// <summary>
        /// fréquence par défaut du spectromètre RMN
        /// </summary>
        public double DefaultFrequence { get; private set; }

        /// <summary>
        /// choix du tracé des raies RMN
        /// </summary>
        public PIC TypePic { get; set; }

        /// <summary>
        /// spectre RMN simulé
        /// </summary>
        public SimulatedRMNSpectrum SimulatedSpectrum { get; set; }

        /// <summary>
        /// données tabulées d'un spectre RMN
        /// </summary>
        public TabulatedRMNSpectrum TabulatedSpectrum { get; set; }
        #endregion

        #region constructeurs

        public SpectreRMN() : base()
        {
            // The default is set only here, since its setter is private.
            DefaultFrequence = 100;
            Frequence = DefaultFrequence;
            TypePic = PIC.LORENTZ;
            SimulatedSpectrum = new SimulatedRMNSpectrum();
            TabulatedSpectrum = null;
        }

        /// <summary>
        /// constructeur par copie
        /// </summary>
        /// <param name="other"></param>
        public SpectreRMN(SpectreRMN other) : base(other)
        {
            Frequence = other.Frequence;
            TypePic = other.TypePic;
            SimulatedSpectrum = new SimulatedRMNSpectrum();
            // The copy ends up sharing the source's simulated spectrum object, so recomputing
            // either one changes both.
            SimulatedSpectrum = other.SimulatedSpectrum;
            if (other.TabulatedSpectrum!=null)
                TabulatedSpectrum = new TabulatedRMNSpectrum(other.TabulatedSpectrum);
        }
        #endregion

        #region méthodes

        public void Modelise(double freq, double deltaRef, int nbB, double jAB)
        {
            ModeleurRMN rmn = new ModeleurRMN(deltaRef, nbB, jAB);
            // The frequency is set before CalculSpectre because the massifs are computed with it.
            Frequence = freq;
            // The name "couplage" is stored as MoleculeName and ShowMol becomes true.
            this.CalculSpectre(rmn.TypeHVector, "couplage");
        }

        public void Modelise(double freq, double deltaRef, int nbM, double jAM, int nbX, double jAX)
        {
            ModeleurRMN rmn = new ModeleurRMN(deltaRef, nbM, jAM, nbX, jAX);
            Frequence = freq;
            this.CalculSpectre(rmn.TypeHVector, "couplage");
        }

        public void CalculSpectre(TypeHVector typeHVector, string name)
        {
            // A null or empty name leaves the current molecule name and ShowMol unchanged.
            if (!string.IsNullOrEmpty(name))
            {
                MoleculeName = name;
                ShowMol = true;
            }
            SimulatedSpectrum.CalculSpectre(typeHVector, Frequence);
        }

        public void CalculSpectre(int nbMassif, int[] nbH, double[] delta, double[,] couplages)
        {
            // The table is kept so that it can be written to XML and rebuilt later by
            // CalculSpectreFromTabulated.
            TabulatedSpectrum = new TabulatedRMNSpectrum(nbMassif, nbH, delta, couplages);
            OrigineSpectre = ORIGINE_SPECTRE.TABLEAU;
            MoleculeName = "";
            ShowMol = false;
            ModeleurRMN rmn = new ModeleurRMN(nbMassif, nbH, delta, couplages);
            SimulatedSpectrum.CalculSpectre(rmn.TypeHVector, Frequence);
        }
        /// <summary>
        /// Needs TabulatedSpectrum to be set, either by the other table overload or by ReadXml,
        /// since the simulated massifs are not saved in XML.
        /// </summary>
        public void CalculSpectreFromTabulated()
        {
            OrigineSpectre = ORIGINE_SPECTRE.TABLEAU;
            MoleculeName = "";
            ShowMol = false;
            ModeleurRMN rmn = new ModeleurRMN(TabulatedSpectrum);
            SimulatedSpectrum.CalculSpectre(rmn.TypeHVector, Frequence);
        }


        /// <summary>
        /// fonction donnant l'intensité du spectre pour un déplacement chimique (positif) donné.
        /// </summary>
        /// <param name="delta"></param>
        /// <returns></returns>
        public double GetIntensite(double delta, int select, double coeffD2O)
        {
            // Uses a default peak width parameter of 0.01 ppm.
            return SimulatedSpectrum.GetIntensite(delta, TypePic, Frequence, select, 0.01,coeffD2O);
        }
        public double GetIntensite(double delta, double deltappm,int select, double coeffD2O)
        {
            return SimulatedSpectrum.GetIntensite(delta, TypePic, Frequence, select, deltappm,coeffD2O);
        }

        public void MiseAJourSansCouplage()
        {
            SimulatedSpectrum.MiseAJourSansCouplage(Frequence);
        }

        public void MiseAJour(double[] delta, double[,] couplage)
        {
            SimulatedSpectrum.MiseAJour(delta, couplage, Frequence);
        }

        public void MiseAJour(double newFrequence)
        {
            SimulatedSpectrum.MiseAJour(newFrequence);
        }

        /// <summary>
        /// Permet de renvoyer le déplacement chimqiue maximal afin de pourvoir
        /// adapter l'écran y compris lors des phases d'exercice
        /// </summary>
        /// <returns></returns>
        public double getDeltaMax()
        {
            return SimulatedSpectrum.getDeltaMax();
        }

        /// <summary>
        /// Renverse le nombre de protons de la molécule soit dans le tableau soit dans le spectre simulé
        /// </summary>
        /// <returns></returns>
        public int nbProtonsEnTout()
        {
            // The table's count is used when the origin is TABLEAU and a table is present;
            // otherwise the simulated count. The value 1 remains only when SimulatedSpectrum is
            // null.
            int nb = 1;
            if ((OrigineSpectre == ORIGINE_SPECTRE.TABLEAU) && (TabulatedSpectrum != null)) 
                nb = TabulatedSpectrum.nbProtonsEnTout();
            else if (SimulatedSpectrum != null)
                nb = SimulatedSpectrum.nbProtonsEnTout();
            return nb;
        }

        /// <summary>
        /// le PointCollection représentant le signal avec l'alignement sur un massif
        /// </summary>
        /// <param name="selectMassif">Si -1 la totalité des massifs</param>
        /// <param name="coeffD2O"></param>
        /// <returns></returns>
        public PointCollection GetSignal(int selectMassif, double coeffD2O)
        {
            // Samples from 0.5 ppm above the largest shift down to 0 in steps of 0.001 ppm: a
            // largest shift of 7.3 gives about 7,801 points starting at 7.8.
            double deltaPas = 0.001;
            double limiteMin = 0;
            double limiteMax = getDeltaMax() + 0.5;
            PointCollection pts = new PointCollection();

            for (double x = limiteMax; x >= limiteMin; x -= deltaPas)
                pts.Add(new Point(x, GetIntensite(x, deltaPas, selectMassif, coeffD2O)));

            return pts;
        }

        /// <summary>
        /// le PointCollection représentant l'intégration
        /// </summary>
        /// <param name="coeffD2O"></param>
        /// <returns></returns>
        public PointCollection GetIntegration(double coeffD2O)
        {
            double deltaPas = 0.001;
            double limiteMin = 0.0;
            double limiteMax = getDeltaMax() + 0.5;
            double aire = 0.0;
            PointCollection pts = new PointCollection();

            // dessin de la ligne
            for (double x = limiteMax; x >= limiteMin; x -= deltaPas)
            {
                // Running rectangle sum taken from high to low shift, so each point holds the area
                // collected so far and the last point holds the total over all massifs.
                aire += GetIntensite(x, deltaPas, -1, coeffD2O) * deltaPas;
                pts.Add(new Point(x, aire));
            }

            return pts;
        }
        #endregion

        #region XML methods
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            // Frequence is written with the current culture, and ReadXml parses it with the
            // current culture too.
            writer.WriteElementString("Frequence", Frequence.ToString());
            writer.WriteElementString("TypePic", TypePic.ToString());
            if (TabulatedSpectrum != null)
                XmlUtil.getSerializer("TabulatedSpectrum", typeof(TabulatedRMNSpectrum)).Serialize(writer, TabulatedSpectrum);
        }


        public override void ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            // The element is read once into memory and the reader moved past its end tag; the base
            // and this loop then each read their own elements from a reader over that copy.
            System.Xml.Linq.XElement element = System.Xml.Linq.XElement.Load(reader.ReadSubtree());
            reader.Read();
            // The base loop also meets the Frequence, TypePic and TabulatedSpectrum elements,
            // skips them because it does not recognise them, and this loop reads them from a
            // second reader.
            base.ReadXml(element.CreateReader());
            reader = element.CreateReader();

            while (reader.Read())
            {
                if (reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (reader.Name == "Frequence")
                    {
                        if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
                            Frequence = double.Parse(reader.Value);
                    }
                    else if (reader.Name == "TypePic")
                    {
                        if (reader.Read() && reader.NodeType == System.Xml.XmlNodeType.Text)
                        {
                            // An unrecognised name leaves TypePic at its current value.
                            switch (reader.Value)
                            {
                                case "LORENTZ": TypePic = PIC.LORENTZ; 
                                    break;
                                case "GAUSS": TypePic = PIC.GAUSS; 
                                    break;
                                case "DELTA": TypePic = PIC.DELTA; 
                                    break;
                            }
                        }
                    }
                    else if (reader.Name == "TabulatedSpectrum")
                    {
                        // The table is read from a subtree reader, so the serializer sees only
                        // that element.
                        TabulatedSpectrum = (TabulatedRMNSpectrum)XmlUtil.getSerializer("TabulatedSpectrum", typeof(TabulatedRMNSpectrum)).
                            Deserialize(reader.ReadSubtree());
                    }
                }
            }
        }
        #endregion
    }
}
