/*
 * Holds one chemical element record as a plain set of public properties: identity fields, text
 * descriptions and a run of numeric values. The default constructor leaves every string empty and
 * every number at zero, and the copy constructor builds an independent duplicate of another
 * record.
 */
using System.Data.SqlClient;

public class ElementDB
{
    #region DATA

    //-------------------
    // Variables internes
    //-------------------

    public int Idx { get; set; }
    public int Z { get; set; }
    public string Symbole { get; set; }
    public string Nom { get; set; }
    public string Name { get; set; }
    public string Configuration { get; set; }
    public string Decouverte { get; set; }
    /// <summary>
    /// Etat is free text, not the ETAT enum below, so any string can be stored here.
    /// </summary>
    public string Etat { get; set; }
    public double Abondance { get; set; }
    public double Masse { get; set; }
    public double VolumeMolaire { get; set; }
    public double Rayon_atomique { get; set; }
    public double Rayon_covalent { get; set; }
    public double Rayon_vdw { get; set; }
    public double Rayon_M4 { get; set; }
    public double Rayon_M3 { get; set; }
    public double Rayon_M2 { get; set; }
    public double Rayon_M1 { get; set; }
    public double Rayon_P4 { get; set; }
    public double Rayon_P3 { get; set; }
    public double Rayon_P2 { get; set; }
    public double Rayon_P1 { get; set; }
    public double PI { get; set; }
    public double AE { get; set; }
    public double Electroneg { get; set; }
    public double Densite { get; set; }
    public double TEb { get; set; }
    public double TFus { get; set; }
    public double Conduc_elect { get; set; }
    public double Conduc_therm { get; set; }
    public double Cp { get; set; }
    public string Formule { get; set; }
    #endregion


    #region CONSTRUCTEURS

    /// <summary>
    /// Each string starts empty rather than null, so callers can read or compare these fields
    /// without null checks. Numeric properties keep their default of 0.
    /// </summary>
    public ElementDB()
    {
        Symbole = "";
        Nom = "";
        Name = "";
        Configuration = "";
        Decouverte = "";
        Etat = "";
        Formule = "";
    }
    //=============================================
    public ElementDB(ElementDB other)
    {
        // Every property is copied one by one. Strings are immutable and the rest are value types,
        // so later changes to either object never affect the other. A null other throws a
        // NullReferenceException on this first line.
        Idx = other.Idx;
        Z = other.Z;
        Symbole = other.Symbole;
        Nom = other.Nom;
        Name = other.Name;
        Configuration = other.Configuration;
        Decouverte = other.Decouverte;
        Etat = other.Etat;
        Abondance = other.Abondance;
        Masse = other.Masse;
        VolumeMolaire = other.VolumeMolaire;
        Rayon_atomique = other.Rayon_atomique;
        Rayon_covalent = other.Rayon_covalent;
        Rayon_vdw = other.Rayon_vdw;
        Rayon_M4 = other.Rayon_M4;
        Rayon_M3 = other.Rayon_M3;
        Rayon_M2 = other.Rayon_M2;
        Rayon_M1 = other.Rayon_M1;
        // The P radii are copied in the reverse of their declared order, which has no effect
        // because each assignment is independent.
        Rayon_P1 = other.Rayon_P1;
        Rayon_P2 = other.Rayon_P2;
        Rayon_P3 = other.Rayon_P3;
        Rayon_P4 = other.Rayon_P4;
        PI = other.PI;
        AE = other.AE;
        Electroneg = other.Electroneg;
        Densite = other.Densite;
        TEb = other.TEb;
        TFus = other.TFus;
        Conduc_elect = other.Conduc_elect;
        Conduc_therm = other.Conduc_therm;
        Cp = other.Cp;
        Formule = other.Formule;
    }
    #endregion
    #region Enumerations
    /// <summary>
    /// The underlying values follow the declaration order, from solide = 0 to radioactif = 3.
    /// </summary>
    public enum ETAT { solide, liquide, gaz, radioactif };
    #endregion



}
