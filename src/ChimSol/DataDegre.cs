/*
 * Holds the EspeceEpH species that share one DOx value. The copy constructor copies each species
 * in turn. The class can find the species whose boundary covers a pX value, and it reports the E
 * range over all boundaries.
 */
using System;
using System.Collections.Generic;
namespace ChimSol
{
	public class DataDegre : List<EspeceEpH>
	{
        public double DOx { get; set; }
        public DataDegre()
		{
			this.DOx = 0.0;
		}

		public DataDegre(DataDegre other)
		{
			this.DOx = other.DOx;
		    foreach (var e in other)
			{
				this.Add(new EspeceEpH(e));
			}
		}

		/// <summary>
		/// Scans the species in list order and returns the first one whose upper (frontiereSup
		/// true) or lower boundary list has a segment with PXDebut &lt;= valeur &lt;= PXFin. If no
		/// species matches, or the list is empty, the indexer throws ArgumentOutOfRangeException.
		/// </summary>
		public EspeceEpH GetEspeceWithValeur(double valeur, bool frontiereSup)
		{
			bool trouve = false;
			int index = -1;
			while (!trouve)
			{
				index++;
				EspeceEpH espece = base[index];
				int i = 0;
				int count = (frontiereSup ? espece.FrontiereListeHaut.Count : espece.FrontiereListeBas.Count);
				while (!trouve && i < count)
				{
					Frontiere frontiere = frontiereSup ? espece.FrontiereListeHaut[i] : espece.FrontiereListeBas[i];
					if (frontiere.PXDebut <= valeur && frontiere.PXFin >= valeur)
					{
						trouve = true;
					}
					i++;
				}
			}
			return base[index];
		}

		/// <summary>
		/// Merges the E range of each species; with no species the results stay at 100 and -100.
		/// </summary>
		public void GetMinMaxE(out double minE, out double maxE)
		{
			double min = 100.0;
			double max = -100.0;
			int i = 0;
			while (i < base.Count)
			{
				EspeceEpH espece = base[i];
				double minEspece;
				double maxEspece;
				espece.GetMinMaxE(out minEspece, out maxEspece);
				if (minEspece < min)
				{
					min = minEspece;
				}
				if (maxEspece > max)
				{
					max = maxEspece;
				}
				i++;
			}
			minE = min;
			maxE = max;
		}
	}
}
