namespace TelbeTra
{
  using System.Collections.Generic;
  using System.Linq;
  using global::System;
  using global::JalteNex;
    /// <summary>
    /// Holds a list of Slater orbitals and the normalisation constants used to scale them.
    /// </summary>
    abstract public class SlaterReader
  {
    /// <summary>
    /// This value is 1/(4π).
    /// </summary>
    static double _1_4pi = 0.07957747154594767;
    /// <summary>
    /// fact indexes this table by n, so n must lie in 0..6.
    /// </summary>
    static double[] fact1 = new double[] { 1, 2, 24, 720, 40320, 3628800, 479001600 };//(2n+1)
    /// <summary>
    /// This table is indexed up to el + 1, so el may be at most 3.
    /// </summary>
    static double[] dfact2 = new double[] { 1, 1, 3, 15, 105 }; //(2n-1)
    protected List<SlaterData> slaters;

    public SlaterReader()
    {
      slaters = new List<SlaterData>();
    }

    /// <summary>
    /// The copy gets a new list with the same entries, so adding to one reader does not change the
    /// other.
    /// </summary>
    public SlaterReader(SlaterReader other)
    {
      slaters = new List<SlaterData>(other.slaters);
    }

    protected void addSlater(int iAtom, int a, int b, int c, int d, double zeta, double coef)
    {
      slaters.Add(new SlaterData(iAtom, a, b, c, d, zeta, coef));
    }

    /// <summary>
    /// For l = 0 or 1, ez = -1 selects the plain dfact2[l + 1] factor: 1 for s, 3 for p. With er =
    /// 0, a p orbital gets n = 2.
    /// </summary>
    protected double scaleSlater(int ex, int ey, int ez, int er, double zeta)
    {
      int l = ex + ey + ez;
      if (l >= 0 && l <= 1)
        ez = -1;
      return getSlaterConstCartesian(l + er + 1, Math.Abs(zeta), l, ex, ey, ez);
    }

    static double fact(double f, double zeta, int n)
    {
      // (2ζ)^(n+½)·√(f/(4π)/fact1[n]).
      return Math.Pow(2 * zeta, n + 0.5) * Math.Sqrt(f * _1_4pi / fact1[n]);
    }

    protected static double getSlaterConstCartesian(int n, double zeta, int el, int ex, int ey, int ez)
    {
      //    PUZYREV & BELTYUKOV Opt. Spect. 4, 201-206 (1957)
      ////k(n, l, m, zeta) = (2*zeta) ** (n + 0.5) / sqrt((2*n + 1) * factorial(n))  *  sqrt((2*l + 1) * factorial(l - m) / factorial(l + m))
      //    and not
      //    <l,m|l,m:n,zeta> = <0,0|0,0:n,zeta> ((2l-1)!!/(2lx-1)!!/(2ly-1)!!/(2lz-1)!!)
      //
      return fact(ez < 0 ? dfact2[el + 1] : dfact2[el + 1] / dfact2[ex] / dfact2[ey] / dfact2[ez], zeta, n);
    }

    protected static double getSlaterConstDSpherical(int n, double zeta, int ex, int ey)
    {
      //    let PQ = Jx^2 - Jy^2, then
      //      <xy|xy> = 3 
      //      <xy|yz> = <xy|xz> = 3
      //      <xy|PQ> = 12
      //      <yz|yz> = <yz|xz> = <xz|xz> = 11
      //      <yz|PQ> = <xz|PQ> = 12
      //      <PQ|PQ> = 16
      //    see D. Liotard, Int. J. of Quant. Chem., VOL 8, 285-298 (1974)

      return fact(15.0 / (ex < 0 ? 12 : ey < 0 ? 4 : 1), zeta, n);
    }

  }

  public class MopacSlaterReader : SlaterReader
  {
    protected int[] atomicNumbers;

    public MopacSlaterReader() { }

    public MopacSlaterReader(MopacSlaterReader other) : base(other) { }

    //   Don't know about coherence with k_norm (float)
    //https://fr.wikipedia.org/wiki/Orbitales_atomiques
    protected static double MIN_COEF = 9.999999747378752e-05;


    //integers monsieur!
    static int[] sphericalDValues = new int[] {  0, -2, 0, 1
                                                , 0,  1,-2, 0
                                                , 0,  0, 1, 1
                                                , 1,  1, 0 };
    //  VALUES PRINCIPAL QUANTUM NUMBER FOR ATOMS 
    static int[] principalQuantumNumber = new int[] {                       //NPQ REAL
          0, 1, 1, 2, 2, 2, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3, 3, 3, 3, 4, 4,   //   0 -  20
          4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 5, 5, 5, 5,      //  21 -  40
          5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 6, 6, 6, 6, 6, 6,      //  41 -  60
          6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6,      //  61 -  80
          6, 6, 6, 6, 6, 6};                                               //  81 -  86

    //  VALUES PRINCIPAL QUANTUM NUMBER FOR d ELEMENTS 
    static int[] npqd = new int[]{0, 0, 3, 0, 0, 0, 0, 0, 0, 0, 3, 3, 3, 3, 3, 3, 3, 3, 4, 3, 3, //  1 -  20
                               3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 4, 4, 4, 4, 4, 4, 5, 4, 4, 4, 4,
                               4, 4, 4, 4, 4, 4, 4, 5, 5, 5, 5, 5, 5, 6, 5, 5, 5, 5, 5, 5, 5,
                               5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 6, 6, 6, 6, 6, 6, 7};

    internal static int getNPQ(int atomicNumber)
    {
      // The table covers atomic numbers 0..86. Anything above returns 0.
      return (atomicNumber >= principalQuantumNumber.Count() ? 0 : principalQuantumNumber[atomicNumber]);
    }

    internal static int getNPQs(int atomicNumber)
    {
      int nPQ = getNPQ(atomicNumber);

      switch (atomicNumber)
      {
        case 10: // neon
        case 18: // argon
        case 36: // krypton
        case 54: // xenon
        case 86: // radon
          // For these five atoms the s shell uses one more than the table value.
          return nPQ + 1;
        default:
          return nPQ;
      }
    }

    internal static int getNPQp(int atomicNumber)
    {
      int nPQ = getNPQ(atomicNumber);

      switch (atomicNumber)
      {
        case 2: // helium
          // For helium the p shell uses one more than the table value.
          return nPQ + 1;
        default:
          return nPQ;
      }
    }

    internal static int getNPQd(int atomicNumber)
    {
      // Atomic numbers past the end of npqd return 0.
      return atomicNumber >= npqd.Count() ? 0 : npqd[atomicNumber];
    }

    public double Psi(int index, double x, double y, double z)
    {
      double value = 0;
      // An index past the end gives 0; a negative index throws.
      if (index < slaters.Count())
      {
        SlaterData slater = slaters[index];
        double r = Math.Sqrt(x * x + y * y + z * z);
        value = slater.coef * Math.Pow(x, slater.x) * Math.Pow(y, slater.y) * Math.Pow(z, slater.z) * Math.Pow(r, slater.r) * Math.Exp(-slater.zeta * r);
      }
      return value;
    }

    /**
     * Create a slater orbital given an atomicNumber, an orbital type, and given
     * a zeta exponent and a coefficient, provides an Orbital in Cartesian terms,
     * where S = 0,0,0,NP; Px = 1,0,0,NP; Py = 0,1,0,NP; PZ = 0,0,1,NP; DXX = 2,0,0,ND,
     * etc. 
     *   
     * @param iAtom
     * @param atomicNumber
     * @param type
     * @param zeta
     * @param coef
     * @return SlaterData
     */
    protected SlaterData createSphericalSlaterByType(int iAtom, int atomicNumber, string type, double zeta, double coef)
    {
      // Type names are found by their position in this string: S 0, Px 2, Py 5, Pz 8, then Dx2-y2
      // 12, Dxz 18, Dz2 22, Dyz 26, Dxy 30. Any other name gives -1 and an index that throws.
      int iT = "S Px Py Pz  Dx2-y2Dxz Dz2 Dyz Dxy".IndexOf(type);
      switch (iT)
      {
        case 0: //"s"
          // The last integer is the power of r: nPQ − 1 for s, nPQ − 2 for p, nPQ − 3 for d.
          return new SlaterData(iAtom, 0, 0, 0, getNPQs(atomicNumber) - 1, zeta, coef);
        case 2: //"px"
        case 5: //"py"
        case 8: //"pz"
          return new SlaterData(iAtom, iT == 2 ? 1 : 0, iT == 5 ? 1 : 0, iT == 8 ? 1 : 0, getNPQp(atomicNumber) - 2, zeta, coef);
        default:
          // Positions 12, 18, 22, 26, 30 map to 0, 3, 6, 9, 12 (for example, (18 >> 2)·3 − 9 = 3),
          // each the start of a triple.
          iT = (iT >> 2) * 3 - 9; // will compute index into sphericalDValues
          return new SlaterData(iAtom, sphericalDValues[iT++], sphericalDValues[iT++], sphericalDValues[iT], getNPQd(atomicNumber) - 3, zeta, coef);
      }
    }

    protected double scaleSlater(int ex, int ey, int ez, int er, double zeta)
    {
      // A negative ex or ey sends the orbital to the spherical d normalisation.
      if (ex >= 0 && ey >= 0)
        return base.scaleSlater(ex, ey, ez, er, zeta);
      int l = Math.Abs(ex + ey + ez);
      // When the exponents sum to ±3, the factor is 0.
      if (l == 3)
        return 0;
      return getSlaterConstDSpherical(l + er + 1, Math.Abs(zeta), ex, ey);
    }

    /**
     * Read a set of six slater constants for a specific atomic orbital and 
     * convert to cartesian orbital equivalents.
     * 
     * See BASOPT.f and handbook/Basis_Sets.htm
     * 
     * The format is      2F11.7, 24X, F11.7, 1X, 63X
     * http://www.cplusplus.com/forum/general/37142/
     * @param iAtom 
     * @param atomicNumber 
     * @param ligne (string) set of slater constants
   */
   public List<SlaterData> Parse(int iAtom, int atomicNumber, string ligne)
    {
      List<SlaterData> specs = new List<SlaterData>();
      // Dots become commas, so Double.Parse expects a culture whose decimal separator is a comma.
      ligne = ligne.Replace(".", ",");
      // The exponents sit in fixed 11-character columns 0, 11 and 22. A line shorter than 33
      // characters throws.
      double coef1 = Double.Parse(ligne.Substring(0, 11));
      double coef2 = Double.Parse(ligne.Substring(11, 11));
      double coef3 = Double.Parse(ligne.Substring(22, 11));

      // An exponent of 0 means the shell is absent, and no orbital is created for it.
      if (coef1 != 0) 
      {
        //s
        specs.Add(createSphericalSlaterByType(iAtom, atomicNumber, "S", coef1, 1));
      }
      if (coef2 != 0) 
      {
        //px
        specs.Add(createSphericalSlaterByType(iAtom, atomicNumber, "Px", coef2, 1));
        specs.Add(createSphericalSlaterByType(iAtom, atomicNumber, "Py", coef2, 1));
        specs.Add(createSphericalSlaterByType(iAtom, atomicNumber, "Pz", coef2, 1));
      }
      if (coef3 != 0) 
      {
        //dx2-y2
        specs.Add(createSphericalSlaterByType(iAtom, atomicNumber, "Dx2-y2", coef3, 1));
        specs.Add(createSphericalSlaterByType(iAtom, atomicNumber, "Dxz", coef3, 1));
        specs.Add(createSphericalSlaterByType(iAtom, atomicNumber, "Dz2", coef3, 1));
        specs.Add(createSphericalSlaterByType(iAtom, atomicNumber, "Dyz", coef3, 1));
        specs.Add(createSphericalSlaterByType(iAtom, atomicNumber, "Dxy", coef3, 1));
      }
      return specs;
    }

  }

  /// <summary>
  /// Fonction de Slater cartésienne coef·x^a·y^b·z^c·r^d·exp(-zeta·r) de l'atome iAtom : l'OA des orbitales
  /// (mêmes exposants, même Psi), avec l'atome en plus.
  /// </summary>
  public class SlaterData : Orbitales.OA
  {
    public int iAtom;
    public new int x { get { return base.x; } }
    public new int y { get { return base.y; } }
    public new int z { get { return base.z; } }
    public new int r { get { return base.r; } }
    public new double zeta { get { return base.zeta; } }
    public double coef { get { return coeff; } }

    public SlaterData(int iAtom, int a, int b, int c, int d, double zeta, double coef) : base(a, b, c, d, zeta, coef)
    {
      this.iAtom = iAtom;
    }
  }

  /// <summary>
  /// Exposants des fonctions de Slater de valence d'un élément : puissance de r (nombre quantique principal
  /// de MOPAC moins l + 1, comme dans MopacSlaterReader.createSphericalSlaterByType) et exposant zeta donné
  /// par les règles de Slater.
  /// </summary>
  public static class SlaterUtil
  {
    public static int NPQS(int z) { return MopacSlaterReader.getNPQs(z) - 1; }
    public static int NPQP(int z) { return MopacSlaterReader.getNPQp(z) - 2; }
    public static int NPQD(int z) { return MopacSlaterReader.getNPQd(z) - 3; }

    public static double Zeta_S(int z) { return zeta(z, MopacSlaterReader.getNPQs(z), 0); }
    public static double Zeta_P(int z) { return zeta(z, MopacSlaterReader.getNPQp(z), 1); }
    public static double Zeta_D(int z) { return zeta(z, MopacSlaterReader.getNPQd(z), 2); }

    // ordre de remplissage (Klechkowski) des sous-couches (n, l)
    static readonly int[,] sousCouches = { { 1, 0 }, { 2, 0 }, { 2, 1 }, { 3, 0 }, { 3, 1 }, { 4, 0 }, { 3, 2 }, { 4, 1 }, { 5, 0 }, { 4, 2 }, { 5, 1 },
                                           { 6, 0 }, { 4, 3 }, { 5, 2 }, { 6, 1 }, { 7, 0 }, { 5, 3 }, { 6, 2 }, { 7, 1 } };
    static readonly double[] nEffectif = { 0, 1, 2, 3, 3.7, 4.0, 4.2, 4.2 };

    /// <summary>
    /// zeta = (Z - écran) / n* d'un électron (n, l) : l'atome à l'état fondamental perd un électron de sa
    /// dernière sous-couche, qui est placé en (n, l) ; écran par les règles de Slater.
    /// </summary>
    static double zeta(int z, int n, int l)
    {
      if (z < 1 || n < 1) return 0;
      var occupation = new int[sousCouches.GetLength(0)];
      int reste = z, derniere = 0;
      for (int i = 0; i < occupation.Length && reste > 0; i++)
      {
        occupation[i] = Math.Min(reste, 2 * (2 * sousCouches[i, 1] + 1));
        reste -= occupation[i];
        derniere = i;
      }
      occupation[derniere]--;
      double ecran = 0;
      for (int i = 0; i < occupation.Length; i++)
      {
        int ni = sousCouches[i, 0], li = sousCouches[i, 1];
        if (occupation[i] == 0) continue;
        // groupes de Slater : (1s) (2s 2p) (3s 3p) (3d) (4s 4p) (4d) (4f) …
        bool memeGroupe = l <= 1 ? (ni == n && li <= 1) : (ni == n && li == l);
        if (memeGroupe) ecran += occupation[i] * (n == 1 ? 0.30 : 0.35);
        else if (l <= 1)
        {
          if (ni == n - 1) ecran += occupation[i] * 0.85;
          else if (ni < n - 1) ecran += occupation[i];
          else if (ni == n && li > 1) ecran += 0;
        }
        else if (ni < n || (ni == n && li < l)) ecran += occupation[i];
      }
      return (z - ecran) / nEffectif[Math.Min(n, 7)];
    }
  }
}
