/*
 * Holds the scale of one axis: a mode, automatic or imposed, and the limits Min and Max. Setting
 * Min or Max also overwrites CurrentMin or CurrentMax, so the current limits return to the set
 * limits on every assignment. Initialise switches to automatic mode and Impose switches to imposed
 * mode. EchelleMin and EchelleMax take a limit computed from the data and return the stored limit
 * instead when the mode is imposed.
 */
using System;

namespace EvroZa
{
    /// <summary>
    /// Paramètres de l'échelle d'un axe
    /// </summary>
    public class EchelleParam : CommonParam
    {
        private double min;
        private double max;
        #region Properties

        /// <summary>
        /// Type d'échelle
        /// </summary>
        public ECHELLE Echelle { get; set; }

        public double Min
        {
            get
            {
                return min;
            }
            set
            {
                // Writing Min resets CurrentMin as well; CurrentMin differs from Min only after a
                // direct assignment to CurrentMin.
                min = value;
                CurrentMin = value;
            }
        }

        public double CurrentMin { get; set; }

        public double Max
        {
            get
            {
                return max;
            }
            set
            {
                max = value;
                CurrentMax = value;
            }
        }

        public double CurrentMax { get; set; }
        #endregion

        /// <summary>
        /// Constructeur
        /// </summary>
        public EchelleParam()
        {
            Initialise();
        }

        public EchelleParam( EchelleParam other )
        {
            Echelle = other.Echelle;
            Min = other.Min;
            // Must come after Min, because the Min setter overwrites CurrentMin; the same order
            // holds for CurrentMax.
            CurrentMin = other.CurrentMin;
            Max = other.Max;
            CurrentMax = other.CurrentMax;
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public EchelleParam( double min, double max )
        {
            Initialise( min, max );
        }

        /// <summary>
        /// Initialisation automatique
        /// </summary>
        public void Initialise( double min = 0, double max = 10 )
        {
            this.Echelle = ECHELLE.AUTOMATIQUE;
            this.Min = min;
            this.Max = max;

        }

        /// <summary>
        /// Imporse les valeurs
        /// </summary>
        public void Impose( double min, double max )
        {
            this.Echelle = ECHELLE.IMPOSE;
            this.Min = min;
            this.Max = max;
        }

        public double EchelleMin( double valeur )
        {
            // With an imposed scale of 0..10 and a data minimum of -3, the result is 0; in
            // automatic mode -3 is returned unchanged.
            return (Echelle == ECHELLE.IMPOSE) ? Min : valeur;
        }
        public double EchelleMax( double valeur )
        {
            return (Echelle == ECHELLE.IMPOSE) ? Max : valeur;
        }

    }
}
