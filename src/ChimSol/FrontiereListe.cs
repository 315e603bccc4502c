/*
 * A list of Frontiere segments that can copy another list segment by segment, add segments clipped
 * against a moving pX limit, and write its segments out as text lines. AddSupLimite builds a chain
 * toward higher pX and AddInfLimite builds one toward lower pX. Each call moves the caller's
 * limite to the far end of the accepted segment, so segments must come in that order.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
namespace ChimSol
{
	public class FrontiereListe : List<Frontiere>
	{
		public FrontiereListe()
		{
		}

		public FrontiereListe(FrontiereListe other)
		{
            foreach (var f in other)
			{
				this.Add(new Frontiere(f));
			}
		}

		/// <summary>
		/// Adds one "upper/lower#a.aa &lt; pStr &lt; b.bb#DemiCouple#E = c.ccc ± d.ddd" line per
		/// segment, with pStr joined straight to the slope. It skips lines already in data, and
		/// leaves the slope out when it is within 1E-06 of zero.
		/// </summary>
		public void CollecteResultats(ref StringCollection data, string pStr)
		{
			if (base.Count == 0)
			{
				return;
			}
			int i = 0;
			while (i < base.Count)
			{
				Frontiere frontiere = base[i];
				string couple = frontiere.EspeceHaut + "/" + frontiere.EspeceBas;
				string demiCouple = frontiere.DemiCouple;
				string domaine = "";
				string temp = domaine;
				domaine = string.Concat(new string[]
				{
					temp,
					frontiere.PXDebut.ToString("0.00"),
					" < ",
					pStr,
					" < ",
					frontiere.PXFin.ToString("0.00")
				});
				if (domaine == pStr)
				{
					domaine = "partout";
				}
				string equation = "E = ";
				temp = equation;
				equation = temp + frontiere.OrdonneeOrigine.ToString("0.000");
				if (Math.Abs(frontiere.Pente) > 1E-06)
				{
					equation += ((frontiere.Pente > 0.0) ? " + " : " - ");
					temp = equation;
					equation = temp + Math.Abs(frontiere.Pente).ToString("0.000") + pStr;
				}
				string ligne = couple;
				temp = ligne;
				ligne = temp + "#" + domaine + "#" + demiCouple + "#" + equation;
				bool nouveau = true;
				for (int j = 0; j < data.Count; j++)
				{
					if (ligne == data[j])
					{
						nouveau = false;
					}
				}
				if (nouveau)
				{
					data.Add(ligne);
				}
				i++;
			}
		}

		/// <summary>
		/// Drops segments with zero or negative width and those ending at or before limite. A
		/// segment starting at or before limite is copied and cut to start at limite; if its line
		/// matches the last segment's within 0.0001 in slope and intercept, the last segment is
		/// stretched instead. Example: limite 3 and segment 2..5 give 3..5, and limite becomes 5. A
		/// segment starting past limite is added as the same object, leaving a gap.
		/// </summary>
		public void AddSupLimite(Frontiere aFrontiere, ref double limite)
		{
			if (aFrontiere.PXDebut >= aFrontiere.PXFin || aFrontiere.PXFin <= limite)
			{
				return;
			}
			if (aFrontiere.PXDebut <= limite)
			{
				Frontiere frontiere = new Frontiere(aFrontiere);
				frontiere.PXDebut = limite;
				frontiere.EDebut = aFrontiere.GetE(limite);
				if (base.Count > 0)
				{
					double ordDernier;
					double penteDernier;
					base[base.Count - 1].GetEquation(out ordDernier, out penteDernier);
					double ordNouveau;
					double penteNouveau;
					frontiere.GetEquation(out ordNouveau, out penteNouveau);
					if (Math.Abs(penteNouveau - penteDernier) < 0.0001 && Math.Abs(ordNouveau - ordDernier) < 0.0001)
					{
						base[base.Count - 1].PXFin = aFrontiere.PXFin;
						base[base.Count - 1].EFin = aFrontiere.EFin;
					}
					else
					{
						this.Add(frontiere);
					}
				}
				else
				{
					this.Add(frontiere);
				}
				limite = aFrontiere.PXFin;
			}
			else
			{
				this.Add(aFrontiere);
				limite = aFrontiere.PXFin;
			}
		}

		/// <summary>
		/// Mirrors AddSupLimite toward lower pX: it cuts the segment's end at limite, merges by
		/// moving the last segment's start back, then sets limite to PXDebut.
		/// </summary>
		public void AddInfLimite(Frontiere aFrontiere, ref double limite)
		{
			if (aFrontiere.PXDebut >= aFrontiere.PXFin || aFrontiere.PXDebut >= limite)
			{
				return;
			}
			if (aFrontiere.PXFin >= limite)
			{
				Frontiere frontiere = new Frontiere(aFrontiere);
				frontiere.PXFin = limite;
				frontiere.EFin = aFrontiere.GetE(limite);
				if (base.Count > 0)
				{
					double ordDernier;
					double penteDernier;
					base[base.Count - 1].GetEquation(out ordDernier, out penteDernier);
					double ordNouveau;
					double penteNouveau;
					frontiere.GetEquation(out ordNouveau, out penteNouveau);
					if (Math.Abs(penteNouveau - penteDernier) < 0.0001 && Math.Abs(ordNouveau - ordDernier) < 0.0001)
					{
						base[base.Count - 1].PXDebut = aFrontiere.PXDebut;
						base[base.Count - 1].EDebut = aFrontiere.EDebut;
					}
					else
					{
						this.Add(frontiere);
					}
				}
				else
				{
					this.Add(frontiere);
				}
				limite = aFrontiere.PXDebut;
			}
			else
			{
				this.Add(aFrontiere);
				limite = aFrontiere.PXDebut;
			}
		}
	}
}
