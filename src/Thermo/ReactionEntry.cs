/*
 * Holds a chemical reaction's equilibrium constant K0 and reaction enthalpy DrH0 at temperature
 * T0, and the amount of one species in a mixture. Validation compiles the equation, looks up each
 * species in ThermoDB and derives K0 and DrH0 from formation data. Recalcul then moves K0 to a new
 * temperature, either by the van 't Hoff relation or by a full revalidation. QuantiteEspece keeps
 * Composition in step with Espece and reads per-element coefficients from it.
 */
using System;
using System.Collections.Generic;
using Simulation;
using System.Data.SQLite;
using System.Collections.Specialized;
using JalteNex;

namespace Thermo
{
  public class ReactionEntry
  {
    public string EquationReaction { get; set; }
    public double K0 { get; set; }
    public double T0 { get; set; }
    public double DrH0 { get; set; }
    /// <summary>
    /// Species formulas in the order the equation compiler returns them.
    /// </summary>
    public StringCollection EspeceListe { get; set; }
    /// <summary>
    /// Lines up index for index with EspeceListe only when every species was found in ThermoDB.
    /// </summary>
    public List<JalteNex.ETAT> EtatListe { get; set; }
    public bool Valide { get; set; }

    public ReactionEntry()
    {
      EquationReaction = "";
      K0 = 1;
      T0 = 298;
      DrH0 = 100;
      Valide = false;
      EspeceListe = new StringCollection();
      EtatListe = new List<JalteNex.ETAT>();
    }

    public ReactionEntry(ReactionEntry other)
    {
      EquationReaction = other.EquationReaction;
      K0 = other.K0;
      DrH0 = other.DrH0;
      T0 = other.T0;
      Valide = other.Valide;
      EspeceListe = new StringCollection();
      foreach (string v in other.EspeceListe)
        EspeceListe.Add(v);
      // Both lists are copied, so editing the copy leaves the source entry unchanged.
      EtatListe = new List<JalteNex.ETAT>(other.EtatListe);
    }

    /// <summary>
    /// Resets both lists and sets T0 to T on every path except a compile error. K0 and DrH0 are
    /// kept unchanged unless every species has data.
    /// </summary>
    public JalteNex.ERREUR_EQUATION_REACTION Validation(double T)
    {
      bool isValid = true;
      EspeceListe = new StringCollection();
      EtatListe = new List<JalteNex.ETAT>();

      // On repère la formule chimique de chaque espèce ayant participée à la réaction
      StringCollection speciesRecognized;
      List<double> stechCoef;
      List<JalteNex.ETAT> stateList;

      // la validation est réalisée dans la fonction suivante
      JalteNex.ERREUR_EQUATION_REACTION res = JalteNex.EquationDeReaction.CompileEquationReaction(EquationReaction, out speciesRecognized, out stechCoef, out stateList);
      if (res != JalteNex.ERREUR_EQUATION_REACTION.aucune)
        return res;
      foreach (string s in speciesRecognized)
        EspeceListe.Add(s);

      // On regarde si on peut trouver toutes les données thermodynamiques pour ces espèces
      List<DataThermo> dataThermoList = new List<DataThermo>();
      foreach (string f in EspeceListe)
      {
        DataThermo d = ThermoDB.GetDataThermoByFormule(f);
        if (d != null)
        {
          dataThermoList.Add(d);
          EtatListe.Add(d.GetEtat(T));
        }
        else
          isValid = false;
      }

      if (isValid)
      {
        // On peut calculer K0 et DrH0, sinon on met une valeur par défaut
        double DrGT = 0, DrHT = 0;
        // Only runs when no lookup failed, so dataThermoList[i] and stechCoef[i] refer to the same
        // species.
        for (int i = 0; i < dataThermoList.Count; i++)
        {
          DrGT += dataThermoList[i].GetDeltaFG0(T) * stechCoef[i];
          DrHT += dataThermoList[i].GetDeltaFH0(T) * stechCoef[i];
        }
        // K0 = exp(-ΔrG/(R·T)). For example, ΔrG = 0 gives K0 = 1.
        K0 = Math.Exp(-DrGT / (ThermoUtil.R * T));
        // DrH0 is stored divided by 1000, which Recalcul undoes with its factor of 1000.
        DrH0 = DrHT / 1000;
      }
      // on retiendra la température utilisée
      T0 = T;

      if (!isValid)
        return JalteNex.ERREUR_EQUATION_REACTION.erreurDonnees;
      return JalteNex.ERREUR_EQUATION_REACTION.aucune;
    }

    public void Recalcul(double newT, bool verifChangementEtat)
    {
      bool changementEtat = false;
      if (verifChangementEtat)
      {
        int i = 0;
        foreach (string f in EspeceListe)
        {
          // Expects EtatListe to be aligned with EspeceListe, as left by a successful Validation.
          if (ThermoDB.GetDataThermoByFormule(f).GetEtat(newT) != EtatListe[i++])
            changementEtat = true;
        }
      }
      if (changementEtat)
        Validation(newT);
      else
        K0 *= Math.Exp(-1000 * DrH0 / ThermoUtil.R * (1/newT - 1/T0));

      T0 = newT;
    }
  }

  public class QuantiteEspece
  {
    private string espece;
    public double N { get; set; }            // A partageur
    public double NFinal { get; set; }       // En sortie
    public double NMin { get; set; }         // Flexibilité minimale
    public double NMax { get; set; }         // Flexbilité maximale
    public JalteNex.ETAT Etat { get; set; }       // Etat
    public string Composition { get; set; }     // Composition de la molécule
    /// <summary>
    /// Forces this species to be used even when the database has no entry for it.
    /// </summary>
    public bool ImposeUse { get; set; }         // Forcer l'utilisation de cette espèce même si la base n'en dispose pas
    public int IsomereIdx { get; set; }         // Une molécule peut avoir plusieurs isomères, 
                                                // cet index permettra de supporter aussi les formules brutes

    public QuantiteEspece()
    {
      Espece = "";
      N = NMin = NMax = 0.1;
      Composition = "";
      Etat = JalteNex.ETAT.GAZ;
      NFinal = 0;
      ImposeUse = false;
      IsomereIdx = -1;
    }

    public QuantiteEspece(string espece, JalteNex.ETAT etat, double n)
    {
      Espece = espece;
      N = NMin = NMax = n;
      Composition = "";
      Etat = etat;
      NFinal = 0;
      ImposeUse = false;
      IsomereIdx = -1;
    }

    public QuantiteEspece(QuantiteEspece other)
    {
      // Writes the field directly, so the setter's recomputation of Composition is skipped;
      // Composition is copied on its own line below.
      espece = other.Espece ;
      N = other.N ;       
      NMin = other.NMin;
      NMax = other.NMax;
      Composition = other.Composition;
      Etat = other.Etat;
      NFinal = other.NFinal;
      ImposeUse = other.ImposeUse;
      IsomereIdx = other.IsomereIdx;
    }

    public string Espece
    {
      get
      {
	return espece;
      }
      // Each assignment resets Composition and rebuilds it from the new formula, leaving it empty
      // for a null or empty formula.
      set
      {
	espece = value;
	Composition = "";

	if (!String.IsNullOrEmpty(espece))
	  Composition = Classification.ClassificationUtil.Composition(espece);
      }
    }

    // returns the composition of this molecule
    public StringCollection Symbols
    {
      get
      {
	return Classification.ClassificationUtil.Symbols(espece);
      }
    }

    // returns the stoech coef
    public double Stoechiometrie(string symbol)
    {
      // Builds Composition lazily if it is still empty.
      if (String.IsNullOrEmpty(Composition) && !String.IsNullOrEmpty(Espece))
	  Composition = Classification.ClassificationUtil.Composition(espece);
	
      double stoechFinal = 0;
      // Reads entries split by '#', each being a symbol and a value separated by ':'. The symbol
      // match ignores case, a later match overwrites an earlier one, and an absent symbol gives 0.
      string[] comp = Composition.Split('#');
      foreach (string elt in comp)
      {
        string[] spl = elt.Split(':');
        if (spl[0].ToUpper() == symbol.ToUpper())
          stoechFinal = Double.Parse(spl[1].Replace(".", ","));
      }
      return stoechFinal;
    }
  }
}
