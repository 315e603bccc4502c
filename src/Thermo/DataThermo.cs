/*
 * Holds one species' thermodynamic record: formation enthalpy, Gibbs energy, entropy and heat
 * capacity per phase, aqueous values, transition temperatures and latent heats. An integer
 * Tabulation uses its bits to mark the tabulated phases. GetEtat picks the phase at a temperature,
 * either fixed by a single-phase Tabulation or taken from Tfus and Tvap. The temperature-dependent
 * getters then extrapolate from 298 with constant Cp in that phase, chaining through transitions
 * with Lfus and Lvap when the phase's own columns are missing. A record can also be converted from
 * a DataBigThermo, which supplies its transition temperatures and latent heats.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using JalteNex;
using Classification;

namespace Thermo
{
	public class DataThermo
	{
		public int IDx { get; set; }
		public string Formule { get; set; }
		public string Atomes { get; set; }

		public BACTHERMO Bac { get; set; }
		public int Ligne { get; set; }
		public int Colonne { get; set; }

		/// <summary>
		/// Bit field: PossedeDataEtat decodes it with weights gas 8, liquid 4, solid 2 and solution
		/// 1, while GetEtat and the Flag properties compare it whole with TABULATION members.
		/// </summary>
		public int Tabulation { get; set; }

		public double DeltaFH0_s { get; set; }
		public double DeltaFG0_s { get; set; }
		public double S0_s { get; set; }
		public double Cp0_s { get; set; }

		public double DeltaFH0_l { get; set; }
		public double DeltaFG0_l { get; set; }
		public double S0_l { get; set; }
		public double Cp0_l { get; set; }

		public double DeltaFH0_g { get; set; }
		public double DeltaFG0_g { get; set; }
		public double S0_g { get; set; }
		public double Cp0_g { get; set; }

		public double DeltaFH0_sol { get; set; }
		public double DeltaFG0_sol { get; set; }
		public double S0_sol { get; set; }

		public double Densite { get; set; }
		public double Tfus { get; set; }
		public double Tvap { get; set; }

		public double Lfus { get; set; }
		public double Lvap { get; set; }

		public string Ellingham { get; set; }

		public DataThermo()
		{
			Effacer();
		}

		/// <summary>
		/// Atomes is derived from Formule by ClassificationUtil.Atomes rather than passed in; Tfus,
		/// Tvap, Lfus and Lvap are stored as given.
		/// </summary>
		public DataThermo(int _IDx, string _Formule, BACTHERMO _Bac, int _Ligne, int _Colonne, int _Tabulation,
				double _DeltaFH0_s, double _DeltaFG0_s, double _S0_s, double _Cp0_s,
				double _DeltaFH0_l, double _DeltaFG0_l, double _S0_l, double _Cp0_l,
				double _DeltaFH0_g, double _DeltaFG0_g, double _S0_g, double _Cp0_g,
				double _DeltaFH0_sol, double _DeltaFG0_sol, double _S0_sol,
				double _Densite, double _Tfus, double _Tvap, double _Lfus, double _Lvap, string _Ellingham = "")
		{
			IDx = _IDx;

			Formule = _Formule;
			Atomes = ClassificationUtil.Atomes(Formule);

			Bac = _Bac;
			Ligne = _Ligne;
			Colonne = _Colonne;

			Tabulation = _Tabulation;

			DeltaFH0_s = _DeltaFH0_s;
			DeltaFG0_s = _DeltaFG0_s;
			S0_s = _S0_s;
			Cp0_s = _Cp0_s;

			DeltaFH0_l = _DeltaFH0_l;
			DeltaFG0_l = _DeltaFG0_l;
			S0_l = _S0_l;
			Cp0_l = _Cp0_l;

			DeltaFH0_g = _DeltaFH0_g;
			DeltaFG0_g = _DeltaFG0_g;
			S0_g = _S0_g;
			Cp0_g = _Cp0_g;

			DeltaFH0_sol = _DeltaFH0_sol;
			DeltaFG0_sol = _DeltaFG0_sol;
			S0_sol = _S0_sol;

			Densite = _Densite;
			Tfus = _Tfus;
			Tvap = _Tvap;

			Lfus = _Lfus;
			Lvap = _Lvap;

			Ellingham = _Ellingham;
		}

		public DataThermo(DataThermo other)
		{
			IDx = other.IDx;

			Formule = other.Formule;
			Atomes = other.Atomes;

			Bac = other.Bac;
			Ligne = other.Ligne;
			Colonne = other.Colonne;

			Tabulation = other.Tabulation;

			DeltaFH0_s = other.DeltaFH0_s;
			DeltaFG0_s = other.DeltaFG0_s;
			S0_s = other.S0_s;
			Cp0_s = other.Cp0_s;

			DeltaFH0_l = other.DeltaFH0_l;
			DeltaFG0_l = other.DeltaFG0_l;
			S0_l = other.S0_l;
			Cp0_l = other.Cp0_l;

			DeltaFH0_g = other.DeltaFH0_g;
			DeltaFG0_g = other.DeltaFG0_g;
			S0_g = other.S0_g;
			Cp0_g = other.Cp0_g;

			DeltaFH0_sol = other.DeltaFH0_sol;
			DeltaFG0_sol = other.DeltaFG0_sol;
			S0_sol = other.S0_sol;

			Densite = other.Densite;
			Tfus = other.Tfus;
			Tvap = other.Tvap;

			Lfus = other.Lfus;
			Lvap = other.Lvap;

			Ellingham = other.Ellingham;
		}

		/// <summary>
		/// Only phases that pass both of their flags in the source (PossedeDataEtat with onlyH
		/// false) add to Tabulation; the aqueous columns and density start at 0, and Bac is DIVERS.
		/// </summary>
		public DataThermo(DataBigThermo bt)
		{
			IDx = bt.IDx;

			Formule = bt.Formule;
			Atomes = bt.Atomes;

			Bac = BACTHERMO.DIVERS;
			Ligne = 0;
			Colonne = 0;

			Tabulation = (bt.PossedeDataEtat(ETAT.SOLIDE, false) == true ? (int)TABULATION.SOLIDE : 0)
						 + (bt.PossedeDataEtat(ETAT.LIQUIDE, false) == true ? (int)TABULATION.LIQUIDE : 0)
						 + (bt.PossedeDataEtat(ETAT.GAZ, false) == true ? (int)TABULATION.GAZ : 0);

			DeltaFH0_s = bt.DeltaFH0_s;
			DeltaFG0_s = bt.DeltaFG0_s;
			S0_s = bt.S0_s;
			Cp0_s = bt.Cp0_s;

			DeltaFH0_l = bt.DeltaFH0_l;
			DeltaFG0_l = bt.DeltaFG0_l;
			S0_l = bt.S0_l;
			Cp0_l = bt.Cp0_l;

			DeltaFH0_g = bt.DeltaFH0_g;
			DeltaFG0_g = bt.DeltaFG0_g;
			S0_g = bt.S0_g;
			Cp0_g = bt.Cp0_g;

			DeltaFH0_sol = 0;
			DeltaFG0_sol = 0;
			S0_sol = 0;

			Densite = 0;
			// A solid that sublimes (solid and gas data, no liquid data) turns to gas at TSub, so
			// TSub is both thresholds.
			var sublime = Tabulation == (int)TABULATION.SOLIDEGAZ && bt.TSub > 0;
			Tfus = sublime ? bt.TSub : bt.TFus;
			Tvap = sublime ? bt.TSub : bt.TEb;

			// Latent heats come from the source's computed TFus and TEb, so they are 0 when those
			// stayed at -1. A solid that sublimes has the gas enthalpy minus the solid one at TSub
			// as Lvap.
			Lfus = bt.CalculLFus();
			Lvap = sublime ? bt.CalculLSub() : bt.CalculLVap();

			Ellingham = "";
		}

		/// <summary>
		/// With Tfus and Tvap at 0, GetEtat's threshold branch gives GAZ for every positive T until
		/// they are set.
		/// </summary>
		public void Effacer()
		{
			IDx = -1;

			Bac = BACTHERMO.DIVERS;
			Ligne = 0;
			Colonne = 0;

			Formule = "";
			Atomes = "";
			Tabulation = 0;

			DeltaFH0_g = DeltaFH0_sol = DeltaFH0_l = DeltaFH0_s = 0;
			DeltaFG0_g = DeltaFG0_sol = DeltaFG0_l = DeltaFG0_s = 0;
			S0_g = S0_l = S0_s = S0_sol = 0;
			Cp0_g = Cp0_l = Cp0_s = 0;

			Tfus = Tvap = 0;
			Lfus = Lvap = 0;

			Ellingham = "";
		}

		/// <summary>
		/// Peels the weights off from the highest down. Example: 14 gives nGaz 1 (remainder 6),
		/// nLiq 1 (remainder 2), nSol 1 (remainder 0) and nSolution 0, so GAZ, LIQUIDE and SOLIDE
		/// are true and SOLUTION is false. Values of 16 and up still count as gas, and INCONNU
		/// gives false.
		/// </summary>
		public bool PossedeDataEtat(ETAT etat)
		{
			var ret = false;

			var n = Tabulation;
			int nGaz = n / 8; n %= 8;
			int nLiq = n / 4; n %= 4;
			int nSol = n / 2; n %= 2;
			int nSolution = n;

			switch (etat)
			{
				case ETAT.GAZ:
					ret = (nGaz > 0);
					break;
				case ETAT.LIQUIDE:
					ret = (nLiq > 0);
					break;
				case ETAT.SOLIDE:
					ret = (nSol > 0);
					break;
				case ETAT.SOLUTION:
					ret = (nSolution > 0);
					break;
			}
			return ret;
		}

		public bool RienDAutreQue(string atome1, string atome2, string atome3)
		{
			string atome1_prim = atome1;
			string atome2_prim = atome2;
			string atome3_prim = atome3;
			if (atome1.Contains(":")) atome1_prim = atome1.Split(':')[0];
			if (atome2.Contains(":")) atome2_prim = atome2.Split(':')[0];
			if (atome3.Contains(":")) atome3_prim = atome3.Split(':')[0];

			var stringcollection = GetSymbols();
			stringcollection.Remove(atome1_prim);
			stringcollection.Remove(atome2_prim);
			stringcollection.Remove(atome3_prim);
			return (stringcollection.Count == 0);
		}

		/// <summary>
		/// The suffix follows GetEtat(T), so one species prints as (s) or (l) depending on T;
		/// INCONNU adds no suffix.
		/// </summary>
		public string GetFormule(double T, bool withEtat)
		{
			string s = Formule;
			if (withEtat)
			{
				switch (GetEtat(T))
				{
					case ETAT.SOLUTION: s += "(aq)"; break;
					case ETAT.SOLIDE: s += "(s)"; break;
					case ETAT.LIQUIDE: s += "(l)"; break;
					case ETAT.GAZ: s += "(g)"; break;
				}
			}
			return s;
		}

		/// <summary>
		/// A Tabulation equal to a single-phase member fixes the phase for every T. Any other value
		/// uses the thresholds, with inclusive upper bounds: with Tfus 273 and Tvap 373, T 273 is
		/// SOLIDE, 300 is LIQUIDE and 400 is GAZ. When Tfus equals Tvap, as for a sublimed solid
		/// converted from DataBigThermo, LIQUIDE is never returned.
		/// </summary>
		public ETAT GetEtat(double T = 298)
		{
			ETAT ret;
			switch ((TABULATION)Tabulation)
			{
				case TABULATION.RIEN: ret = ETAT.INCONNU; break;
				case TABULATION.SOLUTION: ret = ETAT.SOLUTION; break;
				case TABULATION.LIQUIDE: ret = ETAT.LIQUIDE; break;
				case TABULATION.SOLIDE: ret = ETAT.SOLIDE; break;
				case TABULATION.GAZ: ret = ETAT.GAZ; break;
				default:
					if (T <= Tfus) ret = ETAT.SOLIDE;
					else if (T <= Tvap) ret = ETAT.LIQUIDE;
					else ret = ETAT.GAZ;
					break;
			};
			return ret;
		}

		public double DeltaFH0
		{
			get => GetDeltaFH0(GetEtat(298));
		}

		public double GetDeltaFH0(ETAT phase)
		{
			double ret = 0;
			switch (phase)
			{
				case ETAT.SOLIDE: ret = DeltaFH0_s; break;
				case ETAT.LIQUIDE: ret = DeltaFH0_l; break;
				case ETAT.GAZ: ret = DeltaFH0_g; break;
				case ETAT.SOLUTION: ret = DeltaFH0_sol; break;
			}
			return ret;
		}

		public double DeltaFG0
		{
			get => GetDeltaFG0(GetEtat(298));
		}

		public double GetDeltaFG0(ETAT phase)
		{
			var ret = 0.0d;
			switch (phase)
			{
				case ETAT.SOLIDE: ret = DeltaFG0_s; break;
				case ETAT.LIQUIDE: ret = DeltaFG0_l; break;
				case ETAT.GAZ: ret = DeltaFG0_g; break;
				case ETAT.SOLUTION: ret = DeltaFG0_sol; break;
			}
			return ret;
		}

		/// <summary>
		/// Treats G as linear in T through the 298 values: (h - d)/298 is the implied entropy term,
		/// so the result is h - T(h - d)/298. Example: h -100 and d -80 at T 596 give -100 + 40 =
		/// -60, and at T 298 the result equals d. A d of exactly 0 returns h for every T.
		/// </summary>
		public double GetDeltaFG0(double T)
		{
			var phase = GetEtat(T);
			var h = GetDeltaFH0(phase);
			var d = GetDeltaFG0(phase);
			if (d != 0) return h - T * (h - d) / 298.0;
			return h;
		}

		public double S0
		{
			get => GetS0(GetEtat(298));
		}

		public double GetS0(ETAT phase)
		{
			var ret = 0.0d;
			switch (phase)
			{
				case ETAT.SOLIDE: ret = S0_s; break;
				case ETAT.LIQUIDE: ret = S0_l; break;
				case ETAT.GAZ: ret = S0_g; break;
				case ETAT.SOLUTION: ret = S0_sol; break;
			}
			return ret;
		}

		/// <summary>
		/// SOLUTION has no heat-capacity column and gives 0, as GetCp0(double) does.
		/// </summary>
		public double GetCp0(ETAT phase)
		{
			var ret = 0.0d;
			switch (phase)
			{
				case ETAT.SOLIDE: ret = Cp0_s; break;
				case ETAT.LIQUIDE: ret = Cp0_l; break;
				case ETAT.GAZ: ret = Cp0_g; break;
				case ETAT.SOLUTION: ret = 0.0d; break;
			}
			return ret;
		}

		/// <summary>
		/// Integrates constant Cp from 298 in the phase that GetEtat picks. If that phase has no
		/// columns, it starts from the nearest lower tabulated phase, heats to Tfus and/or Tvap,
		/// adds Lfus and/or Lvap, and continues with the next phase's Cp. Example, LIQUIDE with
		/// only solid data: DeltaFH0_s 0, Cp0_s 10, Tfus 398, Lfus 1500 and Cp0_l 20 at T 448 give
		/// 1000 + 1500 + 1000 = 3500. A solid without solid data gives 0.
		/// </summary>
		public double GetDeltaFH0(double T)
		{
			var _etat = GetEtat(T);
			var ret = 0.0d;
			switch (_etat)
			{
				case ETAT.SOLUTION: ret = DeltaFH0_sol; break;
				case ETAT.SOLIDE:
					if (FlagDataSolide) ret = DeltaFH0_s + Cp0_s * (T - 298);
					break;
				case ETAT.LIQUIDE:
					if (FlagDataLiquide) ret = DeltaFH0_l + Cp0_l * (T - 298);
					else if (FlagDataSolide) ret = DeltaFH0_s + Cp0_s * (Tfus - 298) + Lfus + Cp0_l * (T - Tfus);
					break;
				case ETAT.GAZ:
					if (FlagDataGaz) ret = DeltaFH0_g + Cp0_g * (T - 298);
					else if (FlagDataLiquide) ret = DeltaFH0_l + Cp0_l * (Tvap - 298) + Lvap + Cp0_g * (T - Tvap);
					else if (FlagDataSolide) ret = DeltaFH0_s + Cp0_s * (Tfus - 298) + Lfus + Cp0_l * (Tvap - Tfus) + Lvap + Cp0_g * (T - Tvap);
					break;
				default:
					break;
			}
			return ret;
		}

		/// <summary>
		/// Uses the same chaining as GetDeltaFH0(double) but for entropy: each constant-Cp stretch
		/// adds Cp ln(T2/T1), and each transition adds L/T at its temperature. Example: S0_s 50 and
		/// Cp0_s 10 at T 596 in SOLIDE give 50 + 10 ln 2 ≈ 56.9.
		/// </summary>
		public double GetS0(double T)
		{
			var _etat = GetEtat(T);
			var ret = 0.0d;
			switch (_etat)
			{
				case ETAT.SOLUTION: ret = S0_sol; break;
				case ETAT.SOLIDE:
					if (FlagDataSolide) ret = S0_s + Cp0_s * Math.Log(T / 298);
					break;
				case ETAT.LIQUIDE:
					if (FlagDataLiquide) ret = S0_l + Cp0_l * Math.Log(T / 298);
					else if (FlagDataSolide) ret = S0_s + Cp0_s * Math.Log(Tfus / 298) + Lfus / Tfus + Cp0_l * Math.Log(T / Tfus);
					break;
				case ETAT.GAZ:
					if (FlagDataGaz) ret = S0_g + Cp0_g * Math.Log(T / 298);
					else if (FlagDataLiquide) ret = S0_l + Cp0_l * Math.Log(Tvap / 298) + Lvap / Tvap + Cp0_g * Math.Log(T / Tvap);
					else if (FlagDataSolide) ret = S0_s + Cp0_s * Math.Log(Tfus / 298) + Lfus / Tfus + Cp0_l * Math.Log(Tvap / Tfus) + Lvap / Tvap + Cp0_g * Math.Log(T / Tvap);
					break;
				default:
					break;
			}
			return ret;
		}

		public double GetCp0(double T)
		{
			var _etat = GetEtat(T);
			var ret = 0.0d;
			switch (_etat)
			{
				case ETAT.SOLUTION: ret = 0.0d; break;
				case ETAT.SOLIDE: ret = Cp0_s; break;
				case ETAT.LIQUIDE: ret = Cp0_l; break;
				case ETAT.GAZ: ret = Cp0_g; break;
				default:
					break;
			}
			return ret;
		}
		/// <summary>
		/// Subtracts ThermoUtil.R from the Cp of whatever phase GetEtat picks, solid and liquid
		/// included.
		/// </summary>
		public double GetCv0(double T)
		{
			return GetCp0(T) - ThermoUtil.R;
		}

		public bool FlagDataSolution { get => Tabulation == (int)TABULATION.SOLUTION; }
		/// <summary>
		/// Each flag is true only when Tabulation equals one of the listed TABULATION members; any
		/// other value, including a combination not listed, gives false.
		/// </summary>
		public bool FlagDataSolide { get => ((Tabulation == (int)TABULATION.SOLIDE) || (Tabulation == (int)TABULATION.SOLIDELIQUIDE) || (Tabulation == (int)TABULATION.SOLIDEGAZ) || (Tabulation == (int)TABULATION.SOLIDELIQUIDEGAZ)); }
		public bool FlagDataLiquide { get => ((Tabulation == (int)TABULATION.LIQUIDE) || (Tabulation == (int)TABULATION.SOLIDELIQUIDE) || (Tabulation == (int)TABULATION.LIQUIDEGAZ) || (Tabulation == (int)TABULATION.SOLIDELIQUIDEGAZ)); }
		public bool FlagDataGaz { get => ((Tabulation == (int)TABULATION.GAZ) || (Tabulation == (int)TABULATION.SOLIDEGAZ) || (Tabulation == (int)TABULATION.LIQUIDEGAZ) || (Tabulation == (int)TABULATION.SOLIDELIQUIDEGAZ)); }

		/// <summary>
		/// Returns the count after ':' for the entry whose symbol matches case-insensitively; the
		/// last match wins, and a missing symbol gives 0. A matching entry without ':' throws
		/// IndexOutOfRangeException on ls[1].
		/// </summary>
		public double Stoechiometrie(string symbol)
		{
			var ret = 0.0d;
			foreach (string x in Atomes.Split('#'))
			{
				string[] ls = x.Split(':');
				if (ls[0].ToUpper() == symbol.ToUpper())
				{
					ret = double.Parse(ls[1].Replace(".", ","));
				}
			}
			return ret;
		}

		public StringCollection GetSymbols()
		{
			System.Collections.Specialized.StringCollection liste = new System.Collections.Specialized.StringCollection();
			foreach (string x in Atomes.Split('#'))
			{
				string[] ls = x.Split(':');
				liste.Add(ls[0]);
			}
			return liste;
		}

		/// <summary>
		/// Matches the arguments whole, unlike RienDAutreQue, which first strips a ':count' suffix.
		/// </summary>
		public bool FiltreForStability(string atome1, string atome2, string atome3)
		{
			var stringcollection = GetSymbols();
			stringcollection.Remove(atome1);
			stringcollection.Remove(atome2);
			stringcollection.Remove(atome3);
			return (stringcollection.Count == 0);
		}
	}
}
