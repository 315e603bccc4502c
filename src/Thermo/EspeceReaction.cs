/*
 * Represents one species in a reaction. Its stoichiometric coefficient Nu and initial amount N0
 * give its amount N = N0 + Nu·ξ. A set of editable thermodynamic values (ΔfH°, S°, ΔfG°, Cp, gas
 * Cp, vaporization heat) start as copies of the inherited data and can be overridden. Each
 * editable value has a FLAG_IMPOSE entry indexed by DATA_ESPECE, and the H and S setters keep ΔfG°
 * in step and mark it as calculated. The remaining methods use these values for heat-capacity
 * contributions, enthalpy, internal-energy and entropy changes across phase changes, and
 * activities or partial pressures at the stored N.
 */
using System;
using JalteNex;

namespace Thermo
{
	public class EspeceReaction : DataThermo
	{
		#region INIT
		/// <summary>
		/// N0 keeps its default of 0 here. ResetData fills the editable values from the inherited
		/// data.
		/// </summary>
		public EspeceReaction()
		{
			Nu = 0.0;
			N = 0.0;
			ResetData();
		}

		/// <summary>
		/// Copies every editable value and flag into a new array instead of calling ResetData, so
		/// overrides made on the source carry over.
		/// </summary>
		public EspeceReaction(EspeceReaction other) : base(other)
		{
			Nu = other.Nu;
			N0 = other.N0;
			N = other.N;
			FlagChauffe = other.FlagChauffe;
			DfH0_impose = other.DfH0_impose;
			Cp_impose = other.Cp_impose;
			LVap_impose = other.LVap_impose;
			Cpgaz_impose = other.Cpgaz_impose;
			S0_impose = other.S0_impose;
			DfG0_impose = other.DfG0_impose;
			FlagImpose = new FLAG_IMPOSE[ThermoUtil.kNbDataEspece];
			for (int j = 0; j < ThermoUtil.kNbDataEspece; j++)
				FlagImpose[j] = other.FlagImpose[j];
		}

		public EspeceReaction(DataThermo aDataThermo) : base(aDataThermo)
		{
			Nu = 0.0;
			N = 0.0;
			ResetData();
		}

		public EspeceReaction(DataBigThermo aDataThermo) : base(aDataThermo)
		{
			Nu = 0.0;
			N = 0.0;
			ResetData();
		}

		/// <summary>
		/// Enthalpy, entropy, Gibbs energy and condensed Cp are taken at 298 K, in the state found
		/// at 298 K. Gas Cp is read at 1000 K. Every flag returns to BASE.
		/// </summary>
		public void ResetData()
		{
			FlagChauffe = true;
			DfH0_impose = GetDeltaFH0(GetEtat(298.0));
			Cp_impose = GetCp0(298.0);
			LVap_impose = Lvap;
			Cpgaz_impose = GetCp0(1000.0);
			S0_impose = GetS0(298.0);
			DfG0_impose = GetDeltaFG0(GetEtat(298.0));
			FlagImpose = new FLAG_IMPOSE[ThermoUtil.kNbDataEspece];
			for (int j = 0; j < ThermoUtil.kNbDataEspece; j++)
				FlagImpose[j] = FLAG_IMPOSE.BASE;
		}
		#endregion

		#region PROPERTIES
		public double Nu { get; set; }
		public double N0 { get; set; }
		public double N { get; set; }
		public bool FlagChauffe { get; set; }

		public double DfH0_impose { get; set; }
		public double Cp_impose { get; set; }
		public double LVap_impose { get; set; }
		public double Cpgaz_impose { get; set; }

		public double S0_impose { get; set; }
		public double DfG0_impose { get; set; }
		public FLAG_IMPOSE[] FlagImpose { get; set; }
		#endregion PROPERTIES

		#region LES BIG METHODES
		/// <summary>
		/// H, G and vaporization heat are divided by 1000 before formatting with one decimal; S and
		/// both Cp are not. DfH0_impose = -241800 gives "-241.8", with the decimal separator of the
		/// current culture. A BAD flag shows "---", and types with no case give an empty string.
		/// </summary>
		public string GetGrandeurStr(DATA_ESPECE type)
		{
			string resultat = "";
			if (FlagImpose[(int)type] == FLAG_IMPOSE.BAD)
				resultat = "---";
			else
			{
				switch (type)
				{
					case DATA_ESPECE.H0:
						resultat = (DfH0_impose / 1000.0).ToString("0.0");
						break;
					case DATA_ESPECE.S0:
						resultat = S0_impose.ToString("0.0");
						break;
					case DATA_ESPECE.G0:
						resultat = (DfG0_impose / 1000.0).ToString("0.0");
						break;
					case DATA_ESPECE.CP:
						resultat = Cp_impose.ToString("0.0");
						break;
					case DATA_ESPECE.CPG:
						resultat = Cpgaz_impose.ToString("0.0");
						break;
					case DATA_ESPECE.LV:
						resultat = (LVap_impose / 1000.0).ToString("0.0");
						break;
					default:
						break;
				}
			}
			return resultat;
		}

		/// <summary>
		/// ALL sets every flag. Any other index outside 0 to kNbDataEspece-1 is ignored.
		/// </summary>
		public void SetFlagImpose(DATA_ESPECE type, FLAG_IMPOSE flag)
		{
			if (type == DATA_ESPECE.ALL)
				for (int j = 0; j < ThermoUtil.kNbDataEspece; j++)
					FlagImpose[j] = flag;
			else
			{
				if ((int)type >= 0 && (int)type < ThermoUtil.kNbDataEspece)
					FlagImpose[(int)type] = flag;
			}
		}

		public FLAG_IMPOSE GetFlagImpose(DATA_ESPECE type)
		{
			return FlagImpose[(int)type];
		}

		/// <summary>
		/// ΔfG° is shifted by the same change as ΔfH°, and G is then flagged CALCUL. Going from
		/// -100000 to -110000 lowers DfG0_impose by 10000.
		/// </summary>
		public void SetDfH0_impose(double valeur, FLAG_IMPOSE flagImpose)
		{
			double deltafH0 = DfH0_impose;
			DfH0_impose = valeur;
			FlagImpose[(int)DATA_ESPECE.H0] = flagImpose;
			DfG0_impose += (DfH0_impose - deltafH0);
			FlagImpose[(int)DATA_ESPECE.G0] = FLAG_IMPOSE.CALCUL;
		}

		public void SetCp_impose(double valeur, FLAG_IMPOSE flagImpose)
		{
			Cp_impose = valeur;
			FlagImpose[(int)DATA_ESPECE.CP] = flagImpose;
		}

		public void SetLVap_impose(double valeur, FLAG_IMPOSE flagImpose)
		{
			LVap_impose = valeur;
			FlagImpose[(int)DATA_ESPECE.LV] = flagImpose;
		}

		public void SetCpgaz_impose(double valeur, FLAG_IMPOSE flagImpose)
		{
			Cpgaz_impose = valeur;
			FlagImpose[(int)DATA_ESPECE.CPG] = flagImpose;
		}

		/// <summary>
		/// Applies ΔG = -T·ΔS at 298 K, then flags G as CALCUL. Raising S0 from 50 to 60 lowers
		/// DfG0_impose by 2980.
		/// </summary>
		public void SetS0_impose(double valeur, FLAG_IMPOSE flagImpose)
		{
			double deltafS0 = S0_impose;
			S0_impose = valeur;
			FlagImpose[(int)DATA_ESPECE.S0] = flagImpose;
			DfG0_impose -= (298.0 * (S0_impose - deltafS0));
			FlagImpose[(int)DATA_ESPECE.G0] = FLAG_IMPOSE.CALCUL;
		}

		/// <summary>
		/// Setting G directly marks H and S as BAD, so GetGrandeurStr shows "---" for both. G's own
		/// flag is left as it was.
		/// </summary>
		public void SetDfG0_impose(double valeur, FLAG_IMPOSE flagImpose)
		{
			DfG0_impose = valeur;
			FlagImpose[(int)DATA_ESPECE.H0] = FLAG_IMPOSE.BAD;
			FlagImpose[(int)DATA_ESPECE.S0] = FLAG_IMPOSE.BAD;
		}

		/// <summary>
		/// Heat-capacity contributions are zero for a species that is not heated. Otherwise they
		/// scale the imposed Cp by the amount at ξ, after GetNDeKsi snaps tiny amounts to zero.
		/// </summary>
		public double GetContributionCp_impose(double ksi)
		{
			if (!FlagChauffe)
				return 0.0;
			double N = GetNDeKsi(ksi);
			return N * Cp_impose;
		}

		public double GetContributionCpgaz_impose(double ksi)
		{
			if (!FlagChauffe)
				return 0.0;
			double N = GetNDeKsi(ksi);
			return N * Cpgaz_impose;
		}

		/// <summary>
		/// R is subtracted only when the species is a gas at 298 K. The gas variant below always
		/// subtracts it.
		/// </summary>
		public double GetContributionCv_impose(double ksi)
		{
			if (!FlagChauffe)
				return 0.0;
			double num = GetNDeKsi(ksi);
			return num * (Cp_impose - ((GetEtat(298.0) == ETAT.GAZ) ? ThermoUtil.R : 0.0));
		}

		public double GetContributionCvgaz_impose(double ksi)
		{
			if (!FlagChauffe)
				return 0.0;
			double N = GetNDeKsi(ksi);
			return N * (Cpgaz_impose - ThermoUtil.R);
		}

		/// <summary>
		/// Without approxEllingham, sensible heat uses gas Cp in the gas and condensed Cp
		/// otherwise, splitting at Tvap; approxEllingham keeps only latent heats. Only
		/// solid→liquid, solid→gas and liquid→gas add latent terms, inherited Lfus and LVap_impose;
		/// other state pairs give 0. Solid→liquid uses condensed Cp from Ti to Tf. Example, liquid
		/// at Ti = 300 to gas at Tf = 400 with Tvap = 373, Cp = 75, Cpgaz = 34, LVap = 40700: 34·27
		/// + 75·73 + 40700 = 47093.
		/// </summary>
		public double GetContributionDeltaRHO(double Tf, double Ti, bool approxEllingham)
		{
			double contributionDeltaRHO = 0.0;
			ETAT etat = GetEtat(Ti);
			ETAT etatf = GetEtat(Tf);
			if (etat == etatf)
			{
				if (!approxEllingham)
				{
					if (etat == ETAT.GAZ)
						contributionDeltaRHO = Cpgaz_impose * (Tf - Ti);
					else
						contributionDeltaRHO = Cp_impose * (Tf - Ti);
				}
			}
			else
			{
				switch (etat)
				{
					case ETAT.SOLIDE:
						{
							switch (etatf)
							{
								case ETAT.LIQUIDE:
									if (!approxEllingham)
										contributionDeltaRHO = Cp_impose * (Tf - Ti);
									contributionDeltaRHO = contributionDeltaRHO + Lfus;
									break;
								case ETAT.GAZ:
									if (!approxEllingham)
									{
										contributionDeltaRHO = Cpgaz_impose * (Tf - Tvap);
										contributionDeltaRHO += Cp_impose * (Tvap - Ti);
									}
									contributionDeltaRHO = contributionDeltaRHO + Lfus;
									contributionDeltaRHO = contributionDeltaRHO + LVap_impose;
									break;
								default:
									break;
							}
							break;
						}
					case ETAT.LIQUIDE:
						if (etatf == ETAT.GAZ)
						{
							if (!approxEllingham)
							{
								contributionDeltaRHO = Cpgaz_impose * (Tf - Tvap);
								contributionDeltaRHO += Cp_impose * (Tvap - Ti);
							}
							contributionDeltaRHO += LVap_impose;
						}
						break;
					default:
						break;
				}
			}
			return contributionDeltaRHO;
		}

		/// <summary>
		/// Same structure as the enthalpy version, but gas heat capacity becomes Cpgaz − R and
		/// vaporization adds LVap − R·Tvap. That is ΔU = ΔH − RT for one mole of gas formed.
		/// </summary>
		public double GetContributionDeltaRUO(double Tf, double Ti, bool approxEllingham)
		{
			double contributionDeltaRUO = 0.0;
			ETAT etat = GetEtat(Ti);
			ETAT etatf = GetEtat(Tf);
			if (etat == etatf)
			{
				if (!approxEllingham)
				{
					if (etat == ETAT.GAZ)
						contributionDeltaRUO = (Cpgaz_impose - ThermoUtil.R) * (Tf - Ti);
					else
						contributionDeltaRUO = Cp_impose * (Tf - Ti);
				}
			}
			else
			{
				switch (etat)
				{
					case ETAT.SOLIDE:
						{
							switch (etatf)
							{
								case ETAT.LIQUIDE:
									if (!approxEllingham)
										contributionDeltaRUO = Cp_impose * (Tf - Ti);
									contributionDeltaRUO = contributionDeltaRUO + Lfus;
									break;
								case ETAT.GAZ:
									if (!approxEllingham)
									{
										contributionDeltaRUO = (Cpgaz_impose - ThermoUtil.R) * (Tf - Tvap);
										contributionDeltaRUO += Cp_impose * (Tvap - Ti);
									}
									contributionDeltaRUO = contributionDeltaRUO + Lfus;
									contributionDeltaRUO = contributionDeltaRUO + (LVap_impose - ThermoUtil.R * Tvap);
									break;
								default:
									break;
							}
							break;
						}
					case ETAT.LIQUIDE:
						if (etatf == ETAT.GAZ)
						{
							if (!approxEllingham)
							{
								contributionDeltaRUO = (Cpgaz_impose - ThermoUtil.R) * (Tf - Tvap);
								contributionDeltaRUO += Cp_impose * (Tvap - Ti);
							}
							contributionDeltaRUO += (LVap_impose - ThermoUtil.R * Tvap);
						}
						break;
					default:
						break;
				}
			}
			return contributionDeltaRUO;
		}

		/// <summary>
		/// Sensible terms integrate Cp/T as Cp·ln(Tf/Ti). Each latent heat is divided by its
		/// transition temperature, giving Lfus/Tfus and LVap/Tvap.
		/// </summary>
		public double GetContributionDeltaRSO(double Tf, double Ti, bool approxEllingham)
		{
			double contributionDeltaRSO = 0.0;
			ETAT etat = GetEtat(Ti);
			ETAT etatf = GetEtat(Tf);
			if (etat == etatf)
			{
				if (!approxEllingham)
				{
					if (etat == ETAT.GAZ)
						contributionDeltaRSO = Cpgaz_impose * Math.Log(Tf / Ti);
					else
						contributionDeltaRSO = Cp_impose * Math.Log(Tf / Ti);
				}
			}
			else
			{
				switch (etat)
				{
					case ETAT.SOLIDE:
						switch (etatf)
						{
							case ETAT.LIQUIDE:
								if (!approxEllingham)
									contributionDeltaRSO = Cp_impose * Math.Log(Tf / Ti);
								contributionDeltaRSO = contributionDeltaRSO + Lfus / Tfus;
								break;
							case ETAT.GAZ:
								if (!approxEllingham)
								{
									contributionDeltaRSO = Cpgaz_impose * Math.Log(Tf / Tvap);
									contributionDeltaRSO += Cp_impose * Math.Log(Tvap / Ti);
								}
								contributionDeltaRSO = contributionDeltaRSO + Lfus / Tfus;
								contributionDeltaRSO = contributionDeltaRSO + LVap_impose / Tvap;
								break;
							default:
								break;
						}
						break;
					case ETAT.LIQUIDE:
						if (etatf == ETAT.GAZ)
						{
							if (!approxEllingham)
							{
								contributionDeltaRSO = Cpgaz_impose * Math.Log(Tf / Tvap);
								contributionDeltaRSO += Cp_impose * Math.Log(Tvap / Ti);
							}
							contributionDeltaRSO += LVap_impose / Tvap;
						}
						break;
					default:
						break;
				}
			}
			return contributionDeltaRSO;
		}

		/// <summary>
		/// Also stores the result in N, which GetNGaz, GetNLiquide, CalculActivite and GetP read.
		/// </summary>
		public double CalculN(double ksi)
		{
			N = N0 + Nu * ksi;
			return N;
		}

		/// <summary>
		/// Amounts below a millionth of N0 count as exhausted. With N0 = 2, Nu = -1 and ξ =
		/// 1.9999995, N = 5e-7, and the ratio 2.5e-7 gives 0. Any negative N also returns 0 when N0
		/// &gt; 0, but the stored N keeps the unsnapped value.
		/// </summary>
		public double GetNDeKsi(double ksi, double nulPourRapport = 1e-6)
		{
			double N = CalculN(ksi);
			double N0 = this.N0;
			if (N0 > 0 && (N / N0) < nulPourRapport) N = 0.0;
			return N;
		}

		/// <summary>
		/// Updates N, then returns it only when the species is a gas at T, otherwise 0. GetNLiquide
		/// does the same for liquids.
		/// </summary>
		public double GetNGaz(double T, double ksi)
		{
			double res = 0.0;
			CalculN(ksi);
			if (GetEtat(T) == ETAT.GAZ)
				res = N;
			return res;
		}

		public double GetNLiquide(double T, double ksi)
		{
			double res = 0.0;
			CalculN(ksi);
			if (GetEtat(T) == ETAT.LIQUIDE)
				res = N;
			return res;
		}

		/// <summary>
		/// Reads the stored N, so CalculN must already have run for the current ξ. A near-zero N is
		/// replaced in place by 0 for a product (Nu &gt; 0) or by 1e-100 otherwise, and the solid
		/// test against 2e-100 turns that floor into activity 0. Liquids use the mole fraction in
		/// the liquid. Gases use N·P0/nGaz at constant pressure, or N·R·T0/100/V0 otherwise.
		/// Solutions use N/V0, and other states keep 1.
		/// </summary>
		public double CalculActivite(bool flagIsoP, double P0, double V0, double T0, double nGaz, double nLiquide)
		{
			double activite = 1;
			if (N < 1e-10) N = Nu > 0 ? 0 : 1e-100;	// correction 2015
			switch (GetEtat(T0))
			{
				case ETAT.SOLUTION:
					activite = N / V0;
					break;
				case ETAT.SOLIDE:
					activite = N > 2e-100 ? 1 : 0;
					break;
				case ETAT.LIQUIDE:
					activite = nLiquide == 0 ? (N == 0 ? 0 : 1) : N / nLiquide;
					break;
				case ETAT.GAZ:
					if (flagIsoP)
						activite = nGaz == 0 ? 0 : (N * P0 / nGaz);
					else
						activite = N * ThermoUtil.R * T0 / 100 / V0;
					break;
				default:
					break;
			}
			return activite;
		}

		/// <summary>
		/// Same partial-pressure expressions as the gas activity, using the stored N. Non-gas
		/// species give 0.
		/// </summary>
		public double GetP(bool flagIsoP, double P0, double V0, double T0, double nGaz)
		{
			double pression = 0.0;
			if (GetEtat(T0) == ETAT.GAZ)
			{
				if (flagIsoP)
					pression = N * P0 / nGaz;
				else
					pression = N * ThermoUtil.R * T0 / 100 / V0;
			}
			return pression;
		}
		#endregion LES BIG METHODES
	}
}
