using System;

namespace Cinetique
{
    // classe pour stocker les constantes de vitesse utilisées dans l'expression de la vitesse de réaction
    public class ConstanteVitesse
    {
        public string Name
        {
            get;
            set;
        }
        // valeur de la constante pour T=T0
        public double K0
        {
            get;
            set;
        }
        // Température de référence = 298K par défaut
        public double T0
        {
            get;
            set;
        }
        // Energie d'activation
        public double EnergieActivation
        {
            get;
            set;
        }
        // valeur calculée pour T != T0
        public double K
        {
            get;
            set;
        }

        /// <summary>
        /// With the defaults, K0 = K = 1 and Ea = 0, so the constant does not depend on temperature
        /// until Initialise is called.
        /// </summary>
        public ConstanteVitesse()
        {
            Name = "";
            K0 = 1;
            T0 = 298;
            K = 1;
            EnergieActivation = 0;
        }

        public ConstanteVitesse(ConstanteVitesse other)
        {
            Name = other.Name;
            K0 = other.K0;
            K = other.K;
            T0 = other.T0;
            EnergieActivation = other.EnergieActivation;
        }

        public void Initialise(double k,double T,double EA)
        {
            K0 = k;
            T0 = T;
            K = k;
            EnergieActivation = EA;
        }
        /// <summary>
        /// Arrhenius: K = K0·exp(−1000·Ea·(1/T − 1/T0)/R), with Ea in kJ/mol. For example, Ea = 50
        /// from 298 K to 308 K gives K ≈ 1.93·K0.
        /// </summary>
        public double RecalculConstante(double T)
        {
            // Exact equality skips the exponential and returns K0 unchanged at the reference
            // temperature.
            K = T == T0 ? K0 : K0 * Math.Exp(-1000 * EnergieActivation * (1.0 / T - 1.0 / T0) / 8.314);
            return K;
        }
    }
}
