/*
 * Models one species of an E–pH diagram: its formula, the counts NbU and NbX, its state, the
 * constant K and a pX range. It also keeps lists of Frontiere segments that bound its domain from
 * above and below. The copy constructor copies every list segment by segment, so a copy can be
 * clipped on its own. The query methods read only FrontiereListeHaut and FrontiereListeBas: they
 * take E from segment endpoints, or from a segment's line at a given pX, to give E ranges and a
 * point's distance to the nearer boundary.
 */
using System;
using JalteNex;
namespace ChimSol
{
	public class EspeceEpH
	{
		public int ID { get; set;}
		public string Formule { get; set;}
		public int    NbU { get; set;}
		public int    NbX { get; set;}
		public ETAT Etat { get; set;}
		public double   K { get; set;}
		/// <summary>
		/// Both constructors that are not copies set the pX range to 0 through 14.
		/// </summary>
		public double PXMin { get; set;}
		public double PXMax { get; set;}

        public FrontiereListe FrontiereListeHaut { get; set; }
        public FrontiereListe FrontiereListeBas { get; set; }
		/// <summary>
		/// The Dismutation and _avant lists are only created and copied here; no method of this
		/// class reads them.
		/// </summary>
		public FrontiereListe FrontiereListeHautDismutation { get; set;}
		public FrontiereListe FrontiereListeBasDismutation { get; set;}
		public FrontiereListe FrontiereListeHaut_avant { get; set;}
		public FrontiereListe FrontiereListeBas_avant { get; set;}

		public EspeceEpH()
		{
			ID  = 0;
			Formule = "";
			NbU     = 1;
			NbX     = 1;
			Etat    = ETAT.SOLUTION;
			K       = 1.0;
			PXMin   = 0.0;
			PXMax   = 14.0;
			FrontiereListeHaut = new FrontiereListe();
			FrontiereListeBas = new FrontiereListe();
			FrontiereListeHautDismutation = new FrontiereListe();
			FrontiereListeBasDismutation = new FrontiereListe();
			FrontiereListeHaut_avant = new FrontiereListe();
			FrontiereListeBas_avant = new FrontiereListe();
		}

		public EspeceEpH(EspeceEpH other)
		{
			ID  = other.ID;
			Formule = other.Formule;
			NbU     = other.NbU;
			NbX     = other.NbX;
			Etat    = other.Etat;
			K       = other.K;
			PXMin   = other.PXMin;
			PXMax   = other.PXMax;
			FrontiereListeHaut = new FrontiereListe(other.FrontiereListeHaut);
			FrontiereListeBas = new FrontiereListe(other.FrontiereListeBas);
			FrontiereListeHautDismutation = new FrontiereListe(other.FrontiereListeHautDismutation);
			FrontiereListeBasDismutation = new FrontiereListe(other.FrontiereListeBasDismutation);
			FrontiereListeHaut_avant = new FrontiereListe(other.FrontiereListeHaut_avant);
			FrontiereListeBas_avant = new FrontiereListe(other.FrontiereListeBas_avant);
		}

		/// <summary>
		/// k is an int and is stored as a double in K.
		/// </summary>
		public EspeceEpH(int   id,
		                  string formule,
		                  int   nbU,
		                  int   nbX,
		                  ETAT etat,
		                  int    k)
		{
			ID     = id;
			Formule    = formule;
			NbU    = nbU;
			NbX    = nbX;
			Etat   = etat;
			K      = k;
			PXMin  = 0.0;
			PXMax  = 14.0;
			FrontiereListeHaut = new FrontiereListe();
			FrontiereListeBas = new FrontiereListe();
			FrontiereListeHautDismutation = new FrontiereListe();
			FrontiereListeBasDismutation = new FrontiereListe();
			FrontiereListeHaut_avant = new FrontiereListe();
			FrontiereListeBas_avant = new FrontiereListe();
		}

		/// <summary>
		/// Takes the lowest and highest EDebut or EFin over the lower segments, then the upper
		/// ones. With no segments the results stay at 100 and -100, so min is greater than max.
		/// </summary>
		public void GetMinMaxE(out double minE, out double maxE)
		{
			double min = 100.0;
			double max = -100.0;
			int i = 0;
			while (i < this.FrontiereListeBas.Count)
			{
				double eDebut = this.FrontiereListeBas[i].EDebut;
				double eFin = this.FrontiereListeBas[i].EFin;
				if (eDebut < min)
				{
					min = eDebut;
				}
				if (eDebut > max)
				{
					max = eDebut;
				}
				if (eFin < min)
				{
					min = eFin;
				}
				if (eFin > max)
				{
					max = eFin;
				}
				i++;
			}
			i = 0;
			while (i < this.FrontiereListeHaut.Count)
			{
				double eDebut = this.FrontiereListeHaut[i].EDebut;
				double eFin = this.FrontiereListeHaut[i].EFin;
				if (eDebut < min)
				{
					min = eDebut;
				}
				if (eDebut > max)
				{
					max = eDebut;
				}
				if (eFin < min)
				{
					min = eFin;
				}
				if (eFin > max)
				{
					max = eFin;
				}
				i++;
			}
			minE = min;
			maxE = max;
		}

		// IN: pX
		//OUT: minE, maxE
		//OUT: bool
		public bool GetMinMaxE(double pX, out double minE, out double maxE)
		{
			bool result1 = false;
			bool result2 = false;
			minE = -10.0;
			maxE = 10.0;
			for (int i = 0; i < this.FrontiereListeBas.Count; i++)
			{
				double pXDebut = this.FrontiereListeBas[i].PXDebut;
				double pXFin = this.FrontiereListeBas[i].PXFin;
				if (pXDebut <= pX && pX <= pXFin)
				{
					result2 = true;
					minE = this.FrontiereListeBas[i].GetE(pX);
				}
			}
			for (int i = 0; i < this.FrontiereListeHaut.Count; i++)
			{
				double pXDebut = this.FrontiereListeHaut[i].PXDebut;
				double pXFin = this.FrontiereListeHaut[i].PXFin;
				if (pXDebut <= pX && pX <= pXFin)
				{
					result1 = true;
					maxE = this.FrontiereListeHaut[i].GetE(pX);
				}
			}
			return result1 && result2;
		}

		// INPUT: pH, E
		// OUT  : frontiereStr
		// OUT  : indice
		public double GetDistanceAFrontiere(double pH, double E, out string frontiereStr, out int indice)
		{
			indice = -1;
			frontiereStr = "";
			double result;
			int i;
			int indiceBas = 0;
			int indiceHaut = 0;
			double pXFin;
			bool trouve = true;
			double distanceHaut = 1000.0;
			double distanceBas = 1000.0;
			for (i = 0; i < this.FrontiereListeBas.Count; i++)
			{
				double pXDebut = this.FrontiereListeBas[i].PXDebut;
				pXFin = this.FrontiereListeBas[i].PXFin;
				if (pXDebut <= pH && pH <= pXFin)
				{
					indiceBas = i;
					distanceBas = Math.Abs(this.FrontiereListeBas[i].GetE(pH) - E);
				}
			}
			for (i = 0; i < this.FrontiereListeHaut.Count; i++)
			{
				double pXDebut = this.FrontiereListeHaut[i].PXDebut;
				pXFin = this.FrontiereListeHaut[i].PXFin;
				if (pXDebut <= pH && pH <= pXFin)
				{
					indiceHaut = i;
					distanceHaut = Math.Abs(this.FrontiereListeHaut[i].GetE(pH) - E);
				}
			}
			double pente = 0.0;
			double ordOrigine = 0.0;
			// When neither distance is 100 or less, nothing counts as found: the result is 100,
			// indice is 0 and the string is empty.
			if (distanceBas > 100.0 && distanceHaut > 100.0)
			{
				result = 100.0;
				indice = 0;
				trouve = false;
			}
			else
			{
				// A tie goes to the lower boundary (indice 1); the upper boundary gives indice 2.
				// Example: lower E 0.40, upper E 0.90 and point E 0.55 give distances 0.15 and
				// 0.35, so the result is 0.15 with indice 1.
				if (distanceBas <= distanceHaut)
				{
					result = distanceBas;
					this.FrontiereListeBas[indiceBas].GetEquation(out ordOrigine, out pente);
					indice = 1;
				}
				else
				{
					result = distanceHaut;
					this.FrontiereListeHaut[indiceHaut].GetEquation(out ordOrigine, out pente);
					indice = 2;
				}
			}
			if (trouve)
			{
				// Builds " E = a + b pH" with default ToString formatting. The slope part is left
				// out when |b| <= 0.001, and a negative slope gets no " + " and shows only its own
				// minus sign.
				frontiereStr = " E = ";
			    frontiereStr += ordOrigine.ToString();
				if (Math.Abs(pente) > 0.001)
				{
					if (pente > 0.0)
					{
						frontiereStr += " + ";
					}
					frontiereStr += pente.ToString();
				    frontiereStr += " pH";
				}
			}
			else
			{
				frontiereStr = "";
			}
			return result;
		}
	}
}
