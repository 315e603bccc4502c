/*
 * A straight boundary segment in the pX–E plane from (PXDebut, EDebut) to (PXFin, EFin). It names
 * the species above and below it, its DemiCouple and NEchange. Slope, intercept and E at any pX
 * are computed from the endpoints each time they are read.
 */
using System;
using JalteNex;

namespace ChimSol
{
	public class Frontiere
	{
		public  bool    FlagVertical { get; set; }
		public  double  PXDebut { get; set; }
		public  double  PXFin { get; set; }
		public  double  EDebut { get; set; }
		public  double  EFin { get; set; }
		public  string  EspeceHaut { get; set; }
		public  string  EspeceBas { get; set; }
		public  string  DemiCouple { get; set; }
		public  int     NEchange { get; set; }

		public Frontiere()
		{
			this.FlagVertical = false;
			this.PXDebut = 0.0;
			this.PXFin = 0.0;
			this.EDebut = 0.0;
			this.EFin = 0.0;
			this.EspeceHaut = "";
			this.EspeceBas = "";
			this.DemiCouple = "";
			this.NEchange = 0;
		}

		public Frontiere(Frontiere other)
		{
			this.FlagVertical = other.FlagVertical;
			this.PXDebut = other.PXDebut;
			this.PXFin = other.PXFin;
			this.EDebut = other.EDebut;
			this.EFin = other.EFin;
			this.EspeceHaut = other.EspeceHaut;
			this.EspeceBas = other.EspeceBas;
			this.DemiCouple = other.DemiCouple;
			this.NEchange = other.NEchange;
		}

		public Frontiere(bool vertical, double pXDebut, double pXFin, double eDebut, double eFin, string especeHaut, string especeBas, string demiCouple, int nEchange)
		{
			this.FlagVertical = vertical;
			this.PXDebut = pXDebut;
			this.PXFin = pXFin;
			this.EDebut = eDebut;
			this.EFin = eFin;
			this.EspeceHaut = especeHaut;
			this.EspeceBas = especeBas;
			this.DemiCouple = demiCouple;
			this.NEchange = nEchange;
		}

		public double Pente
		{
			get
			{
				double result;
				// A vertical or zero-width segment reports 1E+100 as its slope, and slopes smaller
				// than 1E-06 in size become 0. Example: (0, 1.20) to (14, 0.36) gives (0.36 -
				// 1.20) / 14 = -0.06.
				if (this.FlagVertical || this.PXDebut == this.PXFin)
				{
					result = 1E+100;
				}
				else
				{
					result = (this.EFin - this.EDebut) / (this.PXFin - this.PXDebut);
					if (Math.Abs(result) < 1E-06)
					{
						result = 0;
					}
				}
				return result;
			}
		}

		public double OrdonneeOrigine
		{
			get
			{
				double result;
				// Uses the same 1E+100 marker as Pente for vertical segments; otherwise gives the
				// line's E at pX = 0.
				if (this.FlagVertical || this.PXDebut == this.PXFin)
				{
					result = 1E+100;
				}
				else
				{
					result = this.EDebut - this.Pente * this.PXDebut;
				}
				return result;
			}
		}

		public void GetEquation(out double ordOrigine, out double pente)
		{
			ordOrigine = this.OrdonneeOrigine;
			pente = this.Pente;
		}

		/// <summary>
		/// Follows the line past the segment's ends too; with the example above, GetE(7) = 1.20 -
		/// 0.42 = 0.78. For a vertical segment the result is around 1E+100 or larger.
		/// </summary>
		public double GetE(double pX)
		{
			return this.OrdonneeOrigine + this.Pente * pX;
		}
	}
}
