/*
 * Holds shared numeric constants and the two-way mapping between BACTHERMO and its integer code.
 */
namespace Thermo
{
  public static class ThermoUtil
  {
    public static double R { get { return 8.314; } }
    public static double TABSOLUE { get { return 273.15; } }

    // Sert à la conversion avec la base de donnée
    public static int kNbDataEspece = 6;
    /// <summary>
    /// kNbDataEspece and this count equal DATA_ESPECE.ALL and DATA_REACTION.ALL; both are writable
    /// statics.
    /// </summary>
    public static int kNbDataReaction = 9;
    public static double TEMPERATURE_MAX = 100000;
    public static double TEMPERATURE_MIN = 0;
    public static double S0_02 = 205;
    public static double S0_Cl2 = 223;


    /// <summary>
    /// Each of the five values maps to its declared number; any other value falls through to 0.
    /// </summary>
    public static int BacToInt(BACTHERMO bac)
    {
      int i = 0;
      switch (bac)
      {
        case BACTHERMO.NONMETAL: i = 0; break;
        case BACTHERMO.METAL: i = 1; break;
        case BACTHERMO.SOLUTION: i = 2; break;
        case BACTHERMO.ORGA: i = 3; break;
        case BACTHERMO.DIVERS: i = 4; break;
      }
      return i;
    }

    /// <summary>
    /// Inverse mapping: 0..4 map back to their values, and any other integer yields NONMETAL.
    /// </summary>
    public static BACTHERMO IntToBac(int b)
    {
      BACTHERMO bac = BACTHERMO.NONMETAL;
      switch (b)
      {
        case 0: bac = BACTHERMO.NONMETAL; break;
        case 1: bac = BACTHERMO.METAL; break;
        case 2: bac = BACTHERMO.SOLUTION; break;
        case 3: bac = BACTHERMO.ORGA; break;
        case 4: bac = BACTHERMO.DIVERS; break;
      }
      return bac;
    }

  }
}
