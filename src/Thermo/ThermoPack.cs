/*
 * Gathers species candidates from three sources into one ThermoPackEntryList for choosing
 * compositions or species: the AD table through ThermoDB, NASA data through ThermoDataDB and BIG
 * data through BigThermoDB. Each entry keeps only its source base, row index, display formula,
 * atoms, state and temperature range. GetDataByEntry later uses base and index to reload the full
 * record from the matching source. The search methods append results source by source, in AD,
 * NASA, BIG order. Suffixes such as (s), (l), (g) or (aq) are added to the display formula.
 */
using System.Collections.Generic;

namespace Thermo
{
  // Sert a restituer les infos pour les compositions ou choix des especes dans stability diagram ou equilibre
  //==========================================================================
  public class ThermoPackEntry
  {
    /// <summary>
    /// Chooses which source GetDataByEntry queries with Idx; INCONNU matches no case there and
    /// yields null.
    /// </summary>
    public THERMO_BASE ThermoBase { get; set; }
    public int Idx { get; set; }
    public string Formule { get; set; }
    public string Name { get; set; } // pour Big base
    public string Atoms { get; set; }
    public JalteNex.ETAT Etat { get; set; }
    /// <summary>
    /// The full constructor sets the range to 0..6000; in the search methods only NASA entries get
    /// narrower limits through SetLimites.
    /// </summary>
    public double TMin { get; set; }
    public double TMax { get; set; }



    //======================================================================
    public ThermoPackEntry()
    {
    }

    //----------------------------------------------------------------------
    public ThermoPackEntry(THERMO_BASE tb, int id, string formule, string name, string atoms, JalteNex.ETAT etat)
    {
      // Every entry built here starts with the range 0..6000; callers narrow it with SetLimites
      // when the source provides limits.
      ThermoBase = tb;
      Idx = id;
      Formule = formule;
      Name = name;
      Atoms = atoms;
      Etat = etat;
      TMin = 0;
      TMax = 6000;
    }

    //----------------------------------------------------------------------
    public ThermoPackEntry(ThermoPackEntry other)
    {
      ThermoBase = other.ThermoBase;
      Idx = other.Idx;
      Formule = other.Formule;
      Name = other.Name;
      Atoms = other.Atoms;
      Etat = other.Etat;
      TMin = other.TMin;
      TMax = other.TMax;
    }

    //----------------------------------------------------------------------
    public bool PossedeDataFor(double T)
    {
      // Delegates the range test to MathUtil.Entre with the stored TMin and TMax; whether the
      // bounds themselves count is decided there.
      return JalteNex.MathUtil.Entre(T, TMin, TMax);
    }

    //----------------------------------------------------------------------
    public void SetLimites(double min, double max)
    {
      // Stored as given, with no check that min is at most max.
      TMin = min;
      TMax = max;
    }
  }

  //==========================================================================
  public class ThermoPackEntryList : List<ThermoPackEntry>
  {
    /// <summary>
    /// Free-text label carried with the list. It starts empty and is copied by the copy
    /// constructor, but none of the search methods here fill it.
    /// </summary>
    public string Systeme { get; set; }

    //======================================================================
    public ThermoPackEntryList()
    {
      Systeme = "";
    }

    //----------------------------------------------------------------------
    public ThermoPackEntryList(ThermoPackEntryList other)
      : base(other)
    {
      // base(other) copies the entry references into a new list, so both lists share the same
      // ThermoPackEntry objects.
      Systeme = other.Systeme;
    }
  }

  //==========================================================================
  public static class ThermoPack
  {
    /// <summary>
    /// Stability search over the enabled sources. AD rows give one entry each, with the plain
    /// formula and default ETAT. NASA rows keep their own temperature limits. BIG rows give one
    /// entry per state for which PossedeDataEtat(state, false) holds. The temperature is only
    /// forwarded to the per-source queries.
    /// </summary>
    public static ThermoPackEntryList GetDataThermoForStability(bool adBase, bool nasaBase, bool bigBase, string s1, string s2, string s3, double temperature)
    {
      ThermoPackEntryList list = new ThermoPackEntryList();

      if (adBase)
      {
        List<DataThermo> lst1 = ThermoDB.GetDataThermoForStability(s1, s2, s3, temperature);
        foreach (DataThermo data in lst1)
        {
          list.Add(new ThermoPackEntry(THERMO_BASE.AD, data.IDx, data.Formule, "", data.Atomes, default(JalteNex.ETAT)));
        }
      }

      if (nasaBase)
      {
        List<ThermoData> lst2 = ThermoDataDB.GetDataThermoForStability(s1, s2, s3, temperature);
        foreach (ThermoData data in lst2)
        {
          string name = data.Name;
          // Only gaseous NASA names get a suffix; other states are shown under the bare name.
          if (data.Etat == JalteNex.ETAT.GAZ)
            name += "(g)";

          double tMin, tMax;
          data.GetLimites(out tMin, out tMax);
          ThermoPackEntry entry = new ThermoPackEntry(THERMO_BASE.NASA, data.IDx, name, "", data.Atomes, data.Etat);
          entry.SetLimites(tMin, tMax);
          list.Add(entry);
        }
      }

      if (bigBase)
      {
        List<DataBigThermo> lst3 = BigThermoDB.GetDataThermoForStability(s1, s2, s3, temperature);
        foreach (DataBigThermo data in lst3)
        {
          if (data.PossedeDataEtat(JalteNex.ETAT.SOLIDE, false))
            list.Add(new ThermoPackEntry(THERMO_BASE.BIG, data.IDx, data.Formule + "(s)", "", data.Atomes, JalteNex.ETAT.SOLIDE));
          if (data.PossedeDataEtat(JalteNex.ETAT.LIQUIDE, false))
            list.Add(new ThermoPackEntry(THERMO_BASE.BIG, data.IDx, data.Formule + "(l)", "", data.Atomes, JalteNex.ETAT.LIQUIDE));
          if (data.PossedeDataEtat(JalteNex.ETAT.GAZ, false))
            list.Add(new ThermoPackEntry(THERMO_BASE.BIG, data.IDx, data.Formule + "(g)", "", data.Atomes, JalteNex.ETAT.GAZ));
        }
      }

      return list;
    }



    //----------------------------------------------------------------------
    public static ThermoPackEntryList GetDataThermoWithAtomes(bool adBase, bool nasaBase, bool bigBase, string s1, string s2, string s3, bool strict)
    {
      // Same merge as GetDataThermoForStability, except that AD rows are split per state: a
      // compound with solid and aqueous data yields two entries, "formula(s)" and "formula(aq)",
      // sharing one Idx. strict is forwarded to every source.
      ThermoPackEntryList list = new ThermoPackEntryList();

      if (adBase)
      {
        List<DataThermo> lst1 = ThermoDB.GetDataThermoWithAtomes(s1, s2, s3, strict);
        foreach (DataThermo data in lst1)
        {
          if (data.PossedeDataEtat(JalteNex.ETAT.SOLIDE))
            list.Add(new ThermoPackEntry(THERMO_BASE.AD, data.IDx, data.Formule + "(s)", "", data.Atomes, JalteNex.ETAT.SOLIDE));
          if (data.PossedeDataEtat(JalteNex.ETAT.LIQUIDE))
            list.Add(new ThermoPackEntry(THERMO_BASE.AD, data.IDx, data.Formule + "(l)", "", data.Atomes, JalteNex.ETAT.LIQUIDE));
          if (data.PossedeDataEtat(JalteNex.ETAT.GAZ))
            list.Add(new ThermoPackEntry(THERMO_BASE.AD, data.IDx, data.Formule + "(g)", "", data.Atomes, JalteNex.ETAT.GAZ));
          if (data.PossedeDataEtat(JalteNex.ETAT.SOLUTION))
            list.Add(new ThermoPackEntry(THERMO_BASE.AD, data.IDx, data.Formule + "(aq)", "", data.Atomes, JalteNex.ETAT.SOLUTION));
        }
      }

      if (nasaBase)
      {
        List<ThermoData> lst2 = ThermoDataDB.GetThermoDataWithAtomes(s1, s2, s3, strict);
        foreach (ThermoData data in lst2)
        {
          string name = data.Name;
          if (data.Etat == JalteNex.ETAT.GAZ)
            name += "(g)";

          double tMin, tMax;
          data.GetLimites(out tMin, out tMax);
          ThermoPackEntry entry = new ThermoPackEntry(THERMO_BASE.NASA, data.IDx, name, "", data.Atomes, data.Etat);
          entry.SetLimites(tMin, tMax);
          list.Add(entry);
        }
      }

      if (bigBase)
      {
        List<DataBigThermo> lst3 = BigThermoDB.GetDataThermoWithAtomes(s1, s2, s3, strict);
        foreach (DataBigThermo data in lst3)
        {
          if (data.PossedeDataEtat(JalteNex.ETAT.SOLIDE, false))
            list.Add(new ThermoPackEntry(THERMO_BASE.BIG, data.IDx, data.Formule + "(s)", "", data.Atomes, JalteNex.ETAT.SOLIDE));
          if (data.PossedeDataEtat(JalteNex.ETAT.LIQUIDE, false))
            list.Add(new ThermoPackEntry(THERMO_BASE.BIG, data.IDx, data.Formule + "(l)", "", data.Atomes, JalteNex.ETAT.LIQUIDE));
          if (data.PossedeDataEtat(JalteNex.ETAT.GAZ, false))
            list.Add(new ThermoPackEntry(THERMO_BASE.BIG, data.IDx, data.Formule + "(g)", "", data.Atomes, JalteNex.ETAT.GAZ));
        }
      }

      return list;
    }

    //----------------------------------------------------------------------
    public static object GetDataByEntry(ThermoPackEntry entry)
    {
      // Returns the full record as object, a DataThermo, ThermoData or DataBigThermo depending on
      // ThermoBase, so callers must type-test the result. Null comes back for a null entry or
      // INCONNU, and for AD also when no row has that index.
      if (entry == null)
        return null;

      object data = null;
      switch (entry.ThermoBase)
      {
        case THERMO_BASE.AD:
          data = ThermoDB.GetDataThermoByIdx(entry.Idx);
          break;

        case THERMO_BASE.NASA:
          data = ThermoDataDB.GetThermoDataByIdx(entry.Idx);
          break;

        case THERMO_BASE.BIG:
          data = BigThermoDB.GetDataThermoByIdx(entry.Idx);
          break;

        default:
          break;
      }
      return data;
    }

    //----------------------------------------------------------------------
    public static ThermoPackEntry GetDataThermoByName(bool adBase, bool nasaBase, bool bigBase, string name)
    {
      // Only the first enabled source in AD, NASA, BIG order is queried; if it has no match, the
      // result is null and later sources are not tried. For AD and BIG the state comes from
      // GetEtat(298), and no phase suffix is added to the formula.
      ThermoPackEntry entry = null;
      if (adBase)
      {
        DataThermo data = ThermoDB.GetDataThermoByFormule(name);
        if (data != null)
          entry = new ThermoPackEntry(THERMO_BASE.AD, data.IDx, data.Formule, "", data.Atomes, data.GetEtat(298));
      }
      else if (nasaBase)
      {
        ThermoData data = ThermoDataDB.GetThermoDataByName(name);
        if (data != null)
          entry = new ThermoPackEntry(THERMO_BASE.NASA, data.IDx, data.Name, "", data.Atomes, data.Etat);
      }
      else if (bigBase)
      {
        DataBigThermo data = BigThermoDB.GetDataBigThermoByName(name);
        if (data != null)
          entry = new ThermoPackEntry(THERMO_BASE.BIG, data.IDx, data.Formule, data.Name, data.Atomes, data.GetEtat(298));
      }
      return entry;
    }
  }
}
