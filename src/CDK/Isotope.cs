using System;
using System.Windows.Media;


namespace CDK
{
	/// <summary>
	/// A class that represents the existence of an isotope.
	/// </summary>
	public class Isotope : Element
	{
		#region Variables
		/// <summary>
		/// The value -1 marks the exact mass and natural abundance as unknown. Only the
		/// constructors that take these values replace it.
		/// </summary>
		protected double exactMass=-1;
		protected double naturalAbundance=-1;
		protected int massNumber;
		protected double masse;//masse moyenne entre les Isotopes
		protected double rayonCovalent;
		protected double rayonVderW;
		protected System.Windows.Media.Color couleur;
		#endregion

		#region Accesseurs
		/// <summary>
		/// Returns exact mass of the isotope.
		/// </summary>
		public double ExactMass
		{
			get {return(exactMass);}
			set {exactMass=value;}
		}
		/// <summary>
		/// Returns natural abundance of the current isotope.
		/// </summary>
		public double NaturalAbundance
		{
			get {return(naturalAbundance);}
			set {naturalAbundance=value;}
		}
		/// <summary>
		/// Returns mass number of the current isotope.
		/// </summary>
		public int MassNumber
		{
			get {return(massNumber);}
			set {massNumber=value;}
		}
		/// <summary>
		/// Returns average mass of the isotope.
		/// </summary>
		public double Mass
		{
			get {return(masse);}
			set {masse=value;}
		}
		/// <summary>
		/// Returns color of the isotope.
		/// </summary>
		public System.Windows.Media.Color Couleur
		{
			get {return(couleur);}
			set {couleur=value;}
		}
		/// <summary>
		/// Returns covalentRadius Radius of the isotope.
		/// </summary>
		public double RayonCovalent
		{
			get {return(rayonCovalent);}
			set {rayonCovalent=value;}
		}
		/// <summary>
		/// Returns vanderWaalsRadius Radius of the isotope.
		/// </summary>
		public double RayonVderW
		{
			get {return(rayonVderW);}
			set {rayonVderW=value;}
		}
		#endregion

		#region Constructeurs
		/// <summary>
		/// Default constructor for an isotope.
		/// </summary>
		public Isotope(): base()
		{
			ExactMass = -1;
			naturalAbundance = -1;
			massNumber = 0;
			masse = -1;
			rayonCovalent = 1;
			rayonVderW = 1;
			couleur = System.Windows.Media.Color.FromArgb(255, 190, 190, 190);
		}

		/// <summary>
		/// Constructor for an isotope. Only a symbol is specified.
		/// </summary>
		public Isotope(string symbol) : base(symbol)
		{
			ExactMass = -1;
			naturalAbundance = -1;
			massNumber = 0;
			masse = -1;
			rayonCovalent = 1;
			rayonVderW = 1;
			couleur = System.Windows.Media.Color.FromArgb(255, 190, 190, 190);
		}

		/// <summary>
		/// Constructor for an isotope. An atomic number is specified altogether with a symbol,
		/// the exact mass and the natural abundance. This functions assumes that the exact mass 
		/// is equal to the average mass of the isotope.
		/// </summary>
		public Isotope(int atomicNumber, string symbol, int massNumber, double exactMass, double nA) : base(symbol, atomicNumber)
		{
			ExactMass = exactMass;
			naturalAbundance = nA;
			this.massNumber = massNumber;
			// No average mass is given here, so the exact mass stands in for it.
			masse = exactMass;
			rayonCovalent = 1;
			rayonVderW = 1;
			couleur = System.Windows.Media.Color.FromArgb(255, 190, 190, 190);
		}

		/// <summary>
		/// Constructor for an isotope. An atomic number is specified altogether with a symbol,
		/// the exact mass and the natural abundance. This functions assumes that the exact mass 
		/// is equal to the average mass of the isotope.
		/// </summary>
		public Isotope(string symbol, int atomicNumber, int massNumber, double exactMass, double nA) : base(symbol, atomicNumber)
		{
			ExactMass = exactMass;
			naturalAbundance = nA;
			this.massNumber = massNumber;
			masse = exactMass;
			rayonCovalent = 1;
			rayonVderW = 1;
			couleur = System.Windows.Media.Color.FromArgb(255, 190, 190, 190);
		}

		/// <summary>
		/// Constructor de l'isotope à partir de ses informations primaires
		/// </summary>
		public Isotope(string symbol, int atomicNumber, int massNumber, double exactMass, double nA, double masseMoy,
			double rVdW, double rC, int r, int g, int b) : base(symbol, atomicNumber)
		{
			ExactMass = exactMass;
			naturalAbundance = nA;
			this.massNumber = massNumber;
			masse = masseMoy;
			rayonCovalent = rC;
			rayonVderW = rVdW;
			// Channel values outside 0 to 255 wrap when cast to byte, so 256 becomes 0. Alpha is
			// always fully opaque.
			couleur = System.Windows.Media.Color.FromArgb(255, (byte)r, (byte)g, (byte)b);
		}
		
		/// <summary>
		/// Constructor für an isotope. An atomic number is specified altogether with a symbol,
		/// the exact mass and the natural abundance -- the mass number is set to 0.
		/// </summary>
		public Isotope(int atomicNumber, string symbol, double exactMass, double nA)
			: base(symbol, atomicNumber)
		{
			// This constructor and the one taking only a symbol and mass number leave mass and
			// both radii at 0 and the colour at its default. GetRayon then returns 0 for every
			// listed representation.
			ExactMass = exactMass;
			naturalAbundance = nA;
			massNumber = 0;
		}

		public Isotope(string symbol, int massNumber) : base(symbol)
		{
			ExactMass = -1;
			naturalAbundance = -1;
			this.massNumber = massNumber;
		}
		#endregion
		#region "Methodes"
		/// <summary>
		/// Retourne le rayon correspondant a la représentation désirée
		/// </summary>
		public Double GetRayon(Mol3D.REPRESENTATION representation)
		{
			// Any representation not handled below gets a radius of 1.
			Double r = 1;

			switch (representation)
			{
				case Mol3D.REPRESENTATION.CPK:
					r = this.rayonVderW;
					break;

				case Mol3D.REPRESENTATION.COVALENT:
					r = this.rayonCovalent;
					break;

				// Tube uses half the covalent radius and wireframe a tenth, so a covalent radius
				// of 1.5 gives 0.75 and 0.15.
				case Mol3D.REPRESENTATION.TUBE:
					r = this.rayonCovalent;
					r = r * .5;
					break;

				case Mol3D.REPRESENTATION.WIREFRAME:
					r = this.rayonCovalent;
					r = r * .1;
					break;

			}
			return r;

		}


		#endregion

		public override string ToString()
		{
            return "" + "Isotope("
                + MassNumber + ", EM:"
                + ExactMass + ", AB:"
                + NaturalAbundance + ", "
                + base.ToString() + ")";
		}

		/// <summary>
		/// Evaluates two isotopes to be equal if the elements, exact masses,
		/// natural abundances and mass numbers are equal.
		/// </summary>
		/// <param name="obj">Isotope to be compared with the current one</param>
		/// <returns>bool true if the isotopes are equal</returns>
		public override bool Equals(object obj)
		{
			// Equals returns false for a null argument or any other runtime type,
			// including subclasses.
			if (obj == null)
			{
				return false;
			}
			// Vérification du type de l'objet
			if (obj.GetType() != this.GetType())
			{
				return false;
			}
			// Doubles are compared exactly. Average mass, radii and colour take no part in
			// equality.
			return ((base.Equals((Element)obj))
			&& (((Isotope)obj).ExactMass == this.ExactMass)
			&& (((Isotope)obj).NaturalAbundance == this.NaturalAbundance)
			&& (((Isotope)obj).MassNumber == this.MassNumber));
		}
        // Method to overcome the compiler warning for overriding the Equals() method
        public override int GetHashCode()
        {
            // Equal isotopes always have equal Element parts, so a hash taken from the base alone
            // agrees with Equals. Isotopes of one element that differ only in mass share a hash
            // code.
            return base.GetHashCode();
        }
	}
}
