/*
 * Represents one segment of an Ellingham line, DeltaRG0(T) = DeltaRH0 - T·DeltaRS0, over the
 * domain TDebut to TFin, with intercept DeltaRH0 and slope -DeltaRS0.
 */
using JalteNex;

namespace Thermo
{
	public class DroiteEllingham
	{
		public double TDebut { get; set; }
		public double TFin { get; set; }

		public double DeltaRH0 { get; set; }
		public double DeltaRS0 { get; set; }

		public DroiteEllingham()
		{
			TDebut = TFin = 0;
			DeltaRH0 = DeltaRS0 = 0;
		}

		public DroiteEllingham(DroiteEllingham other)
		{
			TDebut = other.TDebut;
			TFin = other.TFin;

			DeltaRH0 = other.DeltaRH0;
			DeltaRS0 = other.DeltaRS0;
		}

		public DroiteEllingham(double tDebut, double tFin, double deltaRH0, double deltaRS0)
		{
			TDebut = tDebut;
			TFin = tFin;
			DeltaRH0 = deltaRH0;
			DeltaRS0 = deltaRS0;
		}

		public bool IsTInDomaine(double T)
		{
			return MathUtil.Entre(T, TDebut, TFin);
		}

		public void GetEquation(out double ordOrigine, out double pente)
		{
			ordOrigine = DeltaRH0;
			pente = -DeltaRS0;
		}

		/// <summary>
		/// Example: DeltaRH0 -500 and DeltaRS0 -0.1 give -500 + 100 = -400 at T 1000.
		/// </summary>
		public double GetDeltaRG0(double T)
		{
			return DeltaRH0 - DeltaRS0 * T;
		}
	}
}
