using System;

namespace TelbeTra.Cristal
{
    /// <summary>
    /// Classe contenant les caracteristiques d'un système cristallin :
    ///             Paramètres de maille : A,B,C,alpha,beta,gamma
    ///             système cristallin : cubique, hexagonal, quadratique, rhomboedrique, orthorhombique, monoclinique, triclinique
    /// </summary>
    public class SystemeCristallin
    {
        /// <summary>
        /// distance a
        /// </summary>
        public double A { get; private set; }

        /// <summary>
        /// distance b
        /// </summary>
        public double B { get; private set; }

        /// <summary>
        /// distance c
        /// </summary>
        public double C { get; private set; }

        /// <summary>
        /// angle alpha
        /// </summary>
        public double Alpha { get; private set; }

        /// <summary>
        /// angle beta
        /// </summary>
        public double Beta { get; private set; }

        /// <summary>
        /// angle Gamma
        /// </summary>
        public double Gamma { get; private set; }

        /// <summary>
        /// Structure cristalline
        /// </summary>
        public STRUCTURE Structure { get; protected set; }

        /// <summary>
        /// Créer un système cristallin
        /// </summary>
        public SystemeCristallin()
        {
            Effacer();
        }

        /// <summary>
        /// Copies the cell parameters and the structure type as plain values.
        /// </summary>
        public SystemeCristallin(SystemeCristallin other)
        {
            A = other.A;
            B = other.B;
            C = other.C;
            Alpha = other.Alpha;
            Beta = other.Beta;
            Gamma = other.Gamma;
            Structure = other.Structure;
        }

        /// <summary>
        /// Efface le système cristallin 
        /// </summary>
        public virtual void Effacer()
        {
            // Neutral state: a 100 x 100 x 100 cell with right angles and no defined structure.
            // The Volume of this cell is 1 000 000.
            A = B = C = 100.0;
            Alpha = Beta = Gamma = 90;
            Structure = STRUCTURE.NONDEFINI;
        }

        /// <summary>
        /// Fixe les distances des systemes cristallins
        /// </summary>
        /// <param name="a">La grandeur de a</param>
        /// <param name="b">La grandeur de b</param>
        /// <param name="c">La grandeur de c</param>
        public void SetDistances(double a, double b, double c)
        {
            // SetDistances and SetAngles change the values without touching Structure, so they can
            // leave values that do not match the declared system.
            A = a;
            B = b;
            C = c;
        }

        /// <summary>
        /// Fixe les angles des systemes cristallins
        /// </summary>
        /// <param name="alpha">Valeur de l'angle alpha</param>
        /// <param name="beta">Valeur de l'angle beta</param>
        /// <param name="gamma">Valeur de l'angle gamma</param>
        public void SetAngles(double alpha, double beta, double gamma)
        {
            Alpha = alpha;
            Beta = beta;
            Gamma = gamma;
        }

        /// <summary>
        /// Définit un système cubique
        /// </summary>
        /// <param name="a">La grandeur de a</param>
        public void SetCubique(double a)
        {
            Structure = STRUCTURE.CUBIQUE;
            SetDistances(a, a, a);
            SetAngles(90.0, 90.0, 90.0);
        }

        /// <summary>
        /// Définit un système hexagonal
        /// </summary>
        /// <param name="a">La grandeur de a</param>
        /// <param name="c">La grandeur de c</param>
        public void SetHexagonal(double a, double c)
        {
            Structure = STRUCTURE.HEXAGONAL;
            SetDistances(a, a, c);
            // Gamma is set to 60 degrees here. Volume uses the same value, so the cell gets sin 60
            // times a·a·c.
            SetAngles(90.0, 90.0, 60.0);
        }

        /// <summary>
        /// Définit un système quadratique
        /// </summary>
        /// <param name="a">La grandeur de a</param>
        /// <param name="c">La grandeur de c</param>
        public void SetQuadratique(double a, double c)
        {
            Structure = STRUCTURE.QUADRATIQUE;
            SetDistances(a, a, c);
            SetAngles(90.0, 90.0, 90.0);
        }

        /// <summary>
        /// Définit un système rhomboedrique
        /// </summary>
        /// <param name="a">La grandeur de a</param>
        /// <param name="alpha">Valeur de l'angle alpha</param>
        public void SetRhomboedrique(double a, double alpha)
        {
            Structure = STRUCTURE.RHOMBOEDRIQUE;
            SetDistances(a, a, a);
            SetAngles(alpha, alpha, alpha);
        }

        /// <summary>
        /// Définit un système orthorhombique
        /// </summary>
        /// <param name="a">La grandeur de a</param>
        /// <param name="b">La grandeur de b</param>
        /// <param name="c">La grandeur de c</param>
        public void SetOrthorhombique(double a, double b, double c)
        {
            Structure = STRUCTURE.ORTHORHOMBIQUE;
            SetDistances(a, b, c);
            SetAngles(90.0, 90.0, 90.0);
        }

        /// <summary>
        /// Définit un système monoclinique
        /// </summary>
        /// <param name="a">La grandeur de a</param>
        /// <param name="b">La grandeur de b</param>
        /// <param name="c">La grandeur de c</param>
        /// <param name="beta">Valeur de l'angle beta</param>
        public void SetMonoclinique(double a, double b, double c, double beta)
        {
            Structure = STRUCTURE.MONOCLINIQUE;
            SetDistances(a, b, c);
            // Only beta is free; alpha and gamma stay at 90 degrees.
            SetAngles(90.0, beta, 90.0);
        }

        /// <summary>
        /// Définit un système triclinique
        /// </summary>
        /// <param name="a">La grandeur de a</param>
        /// <param name="b">La grandeur de b</param>
        /// <param name="c">La grandeur de c</param>
        /// /// <param name="alpha">Valeur de l'angle alpha</param>
        /// <param name="beta">Valeur de l'angle beta</param>
        /// <param name="gamma">Valeur de l'angle gamma</param>
        public void SetTriclinique(double a, double b, double c, double alpha, double beta, double gamma)
        {
            Structure = STRUCTURE.TRICLINIQUE;
            SetDistances(a, b, c);
            SetAngles(alpha, beta, gamma);
        }

        /// <summary>
        /// Retourne le nom du systeme cristallin
        /// </summary>
        public string StructureName
        {
            get
            {
                // NONDEFINI, or any value that is not listed, gives an empty string.
                string nom = "";
                switch (Structure)
                {
                    case STRUCTURE.CUBIQUE:
                        nom = "cubique";
                        break;
                    case STRUCTURE.HEXAGONAL:
                        nom = "hexagonal";
                        break;
                    case STRUCTURE.QUADRATIQUE:
                        nom = "quadratique";
                        break;
                    case STRUCTURE.RHOMBOEDRIQUE:
                        nom = "rhomboedrique";
                        break;
                    case STRUCTURE.ORTHORHOMBIQUE:
                        nom = "orthorhombique";
                        break;
                    case STRUCTURE.MONOCLINIQUE:
                        nom = "monoclinique";
                        break;
                    case STRUCTURE.TRICLINIQUE:
                        nom = "triclinique";
                        break;
                }
                return nom;
            }
        }

        /// <summary>
        /// retourne les valeurs de a, b, et c
        /// </summary>
        /// <param name="a">La grandeur de a</param>
        /// <param name="b">La grandeur de b</param>
        /// <param name="c">La grandeur de c</param>
        public void GetDistances(out double a, out double b, out double c)
        {
            a = A;
            b = B;
            c = C;
        }

        /// <summary>
        /// retourne les angles alpha, beta et gamma
        /// </summary>
        /// <param name="alpha">Valeur de l'angle alpha</param>
        /// <param name="beta">Valeur de l'angle beta</param>
        /// <param name="gamma">Valeur de l'angle gamma</param>
        public void GetAngle(out double alpha, out double beta, out double gamma)
        {
            alpha = Alpha;
            beta = Beta;
            gamma = Gamma;
        }

        /// <summary>
        /// Retourne les paramètres du systeme cubique
        /// </summary>
        /// <param name="a">La grandeur de a</param>
        /// <returns>oui s'il s'agit d'un système cubique</returns>
        public bool GetCubique(out double a)
        {
            // The values are filled in even when the structure does not match; only the return
            // value tells the caller whether they apply. The other Get... methods follow the same
            // rule.
            bool ok = (Structure == STRUCTURE.CUBIQUE);
            a = A;
            return ok;
        }

        /// <summary>
        /// Retourne les paramètres du systeme hexagonal
        /// </summary>
        /// <param name="a">La grandeur de a</param>
        /// <param name="c">La grandeur de c</param>
        /// <returns>oui s'il s'agit d'un système hexagonal</returns>
        public bool GetHexagonal(out double a, out double c)
        {
            bool ok = (Structure == STRUCTURE.HEXAGONAL);
            a = A;
            c = C;
            return ok;
        }

        /// <summary>
        /// Retourne les paramètres du systeme quadratique
        /// </summary>
        /// <param name="a">La grandeur de a</param>
        /// <param name="c">La grandeur de c</param>
        /// <returns>oui s'il s'agit d'un système quadratique</returns>
        public bool GetQuadratique(out double a, out double c)
        {
            bool ok = (Structure == STRUCTURE.QUADRATIQUE);
            a = A;
            c = C;
            return ok;
        }

        /// <summary>
        /// Retourne les paramètres du systeme rhomboedrique
        /// </summary>
        /// <param name="a">La grandeur de a</param>
        /// <param name="alpha">Valeur de l'angle alpha</param>
        /// <returns>oui s'il s'agit d'un système rhomboedrique</returns>
        public bool GetRhomboedrique(out double a, out double alpha)
        {
            bool ok = (Structure == STRUCTURE.RHOMBOEDRIQUE);
            a = A;
            alpha = Alpha;
            return ok;
        }

        /// <summary>
        /// Retourne les paramètres du systeme orthorhombique
        /// </summary>
        /// <param name="a">La grandeur de a</param>
        /// <param name="b">La grandeur de b</param>
        /// <param name="c">La grandeur de c</param>
        /// <returns>oui s'il s'agit d'un système orthorhombique</returns>
        public bool GetOrthorhombique(out double a, out double b, out double c)
        {
            bool ok = (Structure == STRUCTURE.ORTHORHOMBIQUE);
            a = A;
            b = B;
            c = C;
            return ok;
        }

        /// <summary>
        /// Retourne les paramètres du systeme monoclinique
        /// </summary>
        /// <param name="a">La grandeur de a</param>
        /// <param name="b">La grandeur de b</param>
        /// <param name="c">La grandeur de c</param>
        /// <param name="beta">Valeur de l'angle beta</param>
        /// <returns>oui s'il s'agit d'un système monoclinique</returns>
        public bool GetMonoclinique(out double a, out double b, out double c, out double beta)
        {
            bool ok = (Structure == STRUCTURE.MONOCLINIQUE);
            a = A;
            b = B;
            c = C;
            beta = Beta;
            return ok;
        }

        /// <summary>
        /// Retourne les paramètres du systeme triclinique
        /// </summary>
        /// <param name="a">La grandeur de a</param>
        /// <param name="b">La grandeur de b</param>
        /// <param name="c">La grandeur de c</param>
        /// <param name="alpha">Valeur de l'angle alpha</param>
        /// <param name="beta">Valeur de l'angle beta</param>
        /// <param name="gamma">Valeur de l'angle gamma</param>
        /// <returns>oui s'il s'agit d'un système triclinique</returns>
        public bool GetTriclinique(out double a, out double b, out double c, out double alpha, out double beta, out double gamma)
        {
            bool ok = (Structure == STRUCTURE.TRICLINIQUE);
            a = A;
            b = B;
            c = C;
            alpha = Alpha;
            beta = Beta;
            gamma = Gamma;
            return ok;
        }

        /// <summary>
        /// Retourne le volume de la maille
        /// </summary>
        public double Volume
        {
            get
            {
                // Angles are stored in degrees and turned into radians below. The result is a·b·c
                // times a factor that depends only on the angles. When all three angles are 90
                // degrees, val = (0 - 0)(0 - 0)... is not used that way: val = 1·1 = 1, the
                // denominator is 0 + 0 + 1 = 1, and the volume is exactly a·b·c.
                double volume = A * B * C;
                double alpha;
                double beta;
                double gamma;
                GetAngle(out alpha, out beta, out gamma);
                alpha *= Math.PI / 180;
                beta *= Math.PI / 180;
                gamma *= Math.PI / 180;
                // A gamma of 0 or 180 degrees makes the cell flat, and the volume is set to 0 so
                // that the code never divides by sin gamma.
                if (Math.Sin(gamma) != 0)
                {
                    // If the angles cannot form a real cell, val or the whole ratio can be
                    // negative, and Math.Sqrt then returns NaN rather than raising an error.
                    double val = (Math.Cos(beta - gamma) - Math.Cos(alpha)) * (Math.Cos(alpha) - Math.Cos(beta + gamma));
                    volume *= Math.Sqrt(val /
                                        (Math.Pow(Math.Cos(beta), 2) + Math.Pow((Math.Cos(alpha) - Math.Cos(beta) * Math.Cos(gamma)) / Math.Sin(gamma), 2) + val / Math.Pow(Math.Sin(gamma), 2)));
                }
                else
                {
                    volume = 0.0;
                }
                return volume;
            }
        }
    }


}
