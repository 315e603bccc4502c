/*
 * Stores one species' standard formation enthalpy, formation Gibbs energy, entropy and heat
 * capacity for solid, liquid and gas. It also holds a '#'-separated element list and a 'Y'/'N'
 * Tabulation string that marks which columns exist. The full constructor stores the columns and
 * then solves for the melting, boiling and sublimation temperatures, where two phases' constant-Cp
 * Gibbs energies cross. A temperature stays at -1 when the flags rule that transition out. The
 * latent-heat methods read those stored temperatures, and DataThermo's converting constructor
 * reads the temperatures, the latent heats and PossedeDataEtat.
 */
using JalteNex;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Thermo
{
	public class DataBigThermo
	{
		public int IDx { get; set; }
		public string Formule { get; set; }
		public string Name { get; set; }
		/// <summary>
		/// Read by position: PossedeDataEtat uses indices 0-1 for solid, 4-5 for liquid and 8-9 for
		/// gas, and the transition solvers also require 2, 6 and 10. Indexing is direct, so the
		/// string needs at least eleven characters; Effacer fills twelve 'N'.
		/// </summary>
		public string Tabulation;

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

		public string Atomes { get; set; }
		public double TFus { get; set; }
		public double TEb { get; set; }
		public double TSub { get; set; }

		public DataBigThermo()
		{
			Effacer();
		}

		/// <summary>
		/// The three temperature calls must stay after the assignments, because they read
		/// Tabulation and the phase columns set above.
		/// </summary>
		public DataBigThermo(string _Formule, string _Name, string _Tabulation,
				double _DeltaFH0_s, double _DeltaFG0_s, double _S0_s, double _Cp0_s,
				double _DeltaFH0_l, double _DeltaFG0_l, double _S0_l, double _Cp0_l,
				double _DeltaFH0_g, double _DeltaFG0_g, double _S0_g, double _Cp0_g,
				string _atomes)
		{
			Formule = _Formule;
			Name = _Name;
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

			Atomes = _atomes;

			TFus = CalculTFus();
			TEb = CalculTEb();
			TSub = CalculTSub();
		}

		public DataBigThermo(DataBigThermo other)
		{
			IDx = other.IDx;
			Formule = other.Formule;
			Name = other.Name;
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

			Atomes = other.Atomes;
			TFus = other.TFus;
			TEb = other.TEb;
			TSub = other.TSub;
		}

		/// <summary>
		/// -1 in IDx and in the temperatures marks them unset; the latent-heat methods return 0 for
		/// any temperature at or below 0.
		/// </summary>
		public void Effacer()
		{
			IDx = -1;

			Formule = "";
			Name = "";
			Tabulation = "NNNNNNNNNNNN";

			DeltaFH0_l = DeltaFH0_g = DeltaFH0_s = 0;
			DeltaFG0_l = DeltaFG0_g = DeltaFG0_s = 0;
			S0_l = S0_g = S0_s = 0;

			Atomes = "";

			TEb = TSub = TFus = -1;
		}

		/// <summary>
		/// Strips any ':count' suffix from the three arguments, then removes one occurrence of each
		/// from GetSymbols' list; the result is true when nothing is left. Example: Atomes
		/// "Fe:2#O:3" with ("Fe:1", "O", "C") leaves an empty list, so true; with ("Fe", "C", "N")
		/// the symbol "O" remains, so false.
		/// </summary>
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
		/// Unlike RienDAutreQue, the arguments are matched whole, so "O:2" never removes "O".
		/// </summary>
		public bool FiltreForStability(string atome1, string atome2, string atome3)
		{
			var stringcollection = GetSymbols();
			stringcollection.Remove(atome1);
			stringcollection.Remove(atome2);
			stringcollection.Remove(atome3);
			return (stringcollection.Count == 0);
		}

		/// <summary>
		/// An empty Atomes splits into one empty entry, so the list then holds one empty string
		/// rather than nothing.
		/// </summary>
		public System.Collections.Specialized.StringCollection GetSymbols()
		{
			System.Collections.Specialized.StringCollection liste = new System.Collections.Specialized.StringCollection();
			foreach (string x in Atomes.Split('#'))
			{
				string[] ls = x.Split(':');
				liste.Add(ls[0]);
			}
			return liste;
		}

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

		public ETAT GetEtat(double T = 298)
		{
			return ETAT.INCONNU;
		}

		public double DeltaFH0
		{
			get => GetDeltaFH0(GetEtat(298));
		}

		/// <summary>
		/// SOLUTION and INCONNU have no column here and give 0; the other by-phase getters follow
		/// the same pattern.
		/// </summary>
		public double GetDeltaFH0(ETAT phase)
		{
			var ret = 0.0d;
			switch (phase)
			{
				case ETAT.SOLIDE: ret = DeltaFH0_s; break;
				case ETAT.LIQUIDE: ret = DeltaFH0_l; break;
				case ETAT.GAZ: ret = DeltaFH0_g; break;
				default:
					break;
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
				default:
					break;
			}
			return ret;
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
				default:
					break;
			}
			return ret;
		}

		public double GetCp0(ETAT phase)
		{
			var ret = 0.0d;
			switch (phase)
			{
				case ETAT.SOLIDE: ret = Cp0_s; break;
				case ETAT.LIQUIDE: ret = Cp0_l; break;
				case ETAT.GAZ: ret = Cp0_g; break;
				default:
					break;
			}
			return ret;
		}


		public double GetDeltaFH0(double T)
		{
			var _etat = GetEtat(T);
			return 0.0d;
		}

		public double GetS0(double T)
		{
			var _etat = GetEtat(T);
			return 0.0d;
		}

		public double GetCp0(double T)
		{
			var _etat = GetEtat(T);
			var ret = 0.0d;
			switch (_etat)
			{
				case ETAT.SOLIDE: ret = Cp0_s; break;
				case ETAT.LIQUIDE: ret = Cp0_l; break;
				case ETAT.GAZ: ret = Cp0_g; break;
				default:
					break;
			}
			return ret;
		}
		public double GetCv0(double T)
		{
			return GetCp0(T) - ThermoUtil.R;
		}

		/// <summary>
		/// With onlyH the phase's first flag is enough; otherwise the next character must also be
		/// 'Y'. Any other phase gives false.
		/// </summary>
		public bool PossedeDataEtat(ETAT etat, bool onlyH)
		{
			var b = false;
			switch (etat)
			{
				case ETAT.SOLIDE:
					b = (Tabulation[0] == 'Y');
					if (!onlyH) b = (b==true) && (Tabulation[1] == 'Y');
					break;
				case ETAT.LIQUIDE:
					b = (Tabulation[4] == 'Y');
					if (!onlyH) b = (b==true) && (Tabulation[5] == 'Y');
					break;
				case ETAT.GAZ:
					b = (Tabulation[8] == 'Y');
					if (!onlyH) b = (b==true) && (Tabulation[9] == 'Y');
					break;
				default:
					break;
			}
			return b;
		}

		/// <summary>
		/// Needs solid flags 0 and 2 and liquid flags 4 and 6. The array holds a leading 0 and then
		/// H, S and Cp of each phase, matching f_changementEtat's seven parameters.
		/// </summary>
		public double CalculTFus()
		{
			var Tfus = -1.0d;
			if ((Tabulation[0] == 'Y') && (Tabulation[2] == 'Y') && (Tabulation[4] == 'Y') && (Tabulation[6] == 'Y'))
			{//s-l
				var sol = new double[] { 0, DeltaFH0_s, S0_s, Cp0_s, DeltaFH0_l, S0_l, Cp0_l };
				// Tfus keeps -1 when the guard above fails.
				MathUtil.Solve_dichotomie7(f_changementEtat, sol, 0, 0.0, 100, 4000, 0.5, out Tfus);
			}
			return Tfus;
		}

		public double CalculTEb()
		{
			var TFus = -1.0d;
			// Gas is passed as the first phase and liquid as the second; swapping the phases only
			// flips f_changementEtat's sign, so the root is the same.
			if ((Tabulation[8] == 'Y') && (Tabulation[10] == 'Y') && (Tabulation[4] == 'Y') && (Tabulation[6] == 'Y'))
			{//l-g
				var sol = new double[] { 0, DeltaFH0_g, S0_g, Cp0_g, DeltaFH0_l, S0_l, Cp0_l };
				MathUtil.Solve_dichotomie7(f_changementEtat, sol, 0, 0.0, 100, 4000, 0.5, out TFus);
			}
			return TFus;
		}

		public double CalculTSub()
		{
			var TFus = -1.0d;
			// Solved only when liquid flags 4 and 6 are both 'N', so a species with liquid data
			// gets -1 here even when it has solid and gas data.
			if ((Tabulation[0] == 'Y') && (Tabulation[2] == 'Y') && (Tabulation[4] == 'N') && (Tabulation[6] == 'N') && (Tabulation[8] == 'Y') && (Tabulation[10] == 'Y'))
			{//s-g
				var sol = new double[] { 0, DeltaFH0_s, S0_s, Cp0_s, DeltaFH0_g, S0_g, Cp0_g };
				MathUtil.Solve_dichotomie7(f_changementEtat, sol, 0, 0.0, 100, 4000, 0.5, out TFus);
			}
			return TFus;
		}

		/// <summary>
		/// Gibbs energy of phase 1 minus phase 2 at T, each taken from its 298 values with constant
		/// Cp: H + Cp(T-298) - T(S + Cp ln(T/298)). Its zero is the temperature where the two
		/// phases are equally stable. Example with equal Cp: h1-h2 = -6000 and s1-s2 = -22 give
		/// -6000 + 22T, which is zero at T ≈ 272.7.
		/// </summary>
		double f_changementEtat(double T, double h1, double s1, double cp1, double h2, double s2, double cp2)
		{
			return h1-h2 + (cp1-cp2)*(T-298.0) - T*(s1-s2+(cp1-cp2)*Math.Log(T/298.0));
		}

		/// <summary>
		/// Enthalpy of liquid minus solid at TFus, each extrapolated from 298 with constant Cp.
		/// Example: DeltaFH0_s 0, Cp0_s 10, DeltaFH0_l 500, Cp0_l 20 and TFus 398 give H_sol 1000
		/// and a result of 500 + 2000 - 1000 = 1500.
		/// </summary>
		public double CalculLFus()
		{
			var res = 0.0d;
			if (TFus <= 0) return res;
			var H_sol = DeltaFH0_s + Cp0_s * (TFus-298);
			res = DeltaFH0_l + Cp0_l * (TFus - 298) - H_sol;
			return res;
		}

		public double CalculLVap()
		{
			var res = 0.0d;
			if (TEb <= 0) return res;
			var H_liq = DeltaFH0_l + Cp0_l * (TEb - 298);
			res = DeltaFH0_g + Cp0_g * (TEb - 298) - H_liq;
			return res;
		}

		/// <summary>
		/// Same construction as CalculLFus, using solid and gas at TSub.
		/// </summary>
		public double CalculLSub()
		{
			var res = 0.0d;
			if (TSub <= 0) return res;
			var H_sol = DeltaFH0_s + Cp0_s * (TSub - 298);
			res = DeltaFH0_g + Cp0_g * (TSub - 298) - H_sol;
			return res;
		}
	}
}
