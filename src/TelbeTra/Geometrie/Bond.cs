namespace TelbeTra.Geometrie
{
    /// <summary>
    /// designe un lien (entre deux atomes)
    /// </summary>
    public class Bond : BaseGeometrie
    {
        //***************** attributs

        /// <summary>
        /// indice du premier atome du lien
        /// </summary>
        public int Idx1 { get; set; }

        /// <summary>
        /// indice du second atome du lien
        /// </summary>
        public int Idx2 { get; set; }

        /// <summary>
        /// indice de liaison 
        /// </summary>
        public LIAISON Liaison { get; set; }

        /// <summary>
        /// ordre de liaison (0.5, 1.5 , ..) utilisé pour le rmn
        /// </summary>
        public double Indice { get; set; }


        /// <summary>
        /// le premier atome est-il un dummy ?
        /// </summary>
        public bool Dummy1 { get; set; }
        /// <summary>
        /// Dummy2 marks the second end as a dummy, as Dummy1 does for the first.
        /// </summary>
        public bool Dummy2 { get; set; }


        /// <summary>
        /// fourni un constructeur par defaut
        /// </summary>
        public Bond() : base()
        {
            Dummy1 = false;
            Dummy2 = false;
        }


        /// <summary>
        /// constructeur à partir de l'identificateur uniquement
        /// </summary>
        /// <param name="identificateur"></param>
        public Bond(string identificateur) : base(identificateur)
        {
            Dummy1 = false;
            Dummy2 = false;
        }


        /// <summary>
        /// crée un lien à partir des indices des atomes
        /// </summary>
        public Bond(string identificateur, int idx, int id1, int id2, int ordre) : base(identificateur, idx)
        {
            this.Idx1 = id1;
            this.Idx2 = id2;

            Dummy1 = false;
            Dummy2 = false;

            // Integer code: -11 means both ends are dummies, -10 only the first, -1 only the
            // second. 1, 2 and 3 are single, double and triple. Any other value, 0 included,
            // becomes a single bond.
            switch (ordre)
            {
                case -11:
                    Liaison = LIAISON.DUMMY;
                    Dummy1 = true;
                    Dummy2 = true;
                    break;
                case -10:
                    Liaison = LIAISON.DUMMY;
                    Dummy1 = true;
                    break;
                case -1:
                    Liaison = LIAISON.DUMMY;
                    Dummy2 = true;
                    break;
                case 1:
                    Liaison = LIAISON.SIMPLE;
                    break;
                case 2:
                    Liaison = LIAISON.DOUBLE;
                    break;
                case 3:
                    Liaison = LIAISON.TRIPLE;
                    break;
                default:
                    Liaison = LIAISON.SIMPLE;
                    break;
            }

            // -1 means no fractional order has been set yet; SetMopacBondOrder fills it in.
            this.Indice = -1;
        }

        /// <summary>
        /// crée un lien à partir des indices des atomes
        /// </summary>
        public Bond(string identificateur, int idx, int id1, int id2, LIAISON ordre) : base(identificateur, idx)
        {
            Idx1 = id1;
            Idx2 = id2;
            Dummy1 = false;
            Dummy2 = false;

            Liaison = ordre;
            Indice = -1;

        }


        /// <summary>
        /// constructeur avec dummys
        /// </summary>
        /// <param name="identificateur"></param>
        /// <param name="idx"></param>
        /// <param name="id1"></param>
        /// <param name="dum1"></param>
        /// <param name="id2"></param>
        /// <param name="dum2"></param>
        public Bond(string identificateur, int idx, int id1, bool dum1, int id2, bool dum2) : base(identificateur, idx)
        {
            Idx1 = id1;
            Dummy1 = dum1;
            Idx2 = id2;
            Dummy2 = dum2;


            // Always a dummy bond, even when both flags are false.
            Liaison = LIAISON.DUMMY;

            Indice = -1;
        }

        /// <summary>
        /// constructeur par recopie
        /// </summary>
        /// <param name="other"></param>
        public Bond(Bond other) : base(other)
        {
            this.Idx1 = other.Idx1;
            this.Idx2 = other.Idx2;
            this.Liaison = other.Liaison;
            this.Indice = other.Indice;
            this.Dummy1 = other.Dummy1;
            this.Dummy2 = other.Dummy2;
        }

        /// <summary>
        /// transforme la liaison en dummy
        /// </summary>
        /// <param name="idx1"></param>
        /// <param name="dum1"></param>
        /// <param name="idx2"></param>
        /// <param name="dum2"></param>
        public void MakeDummy(int idx1, bool dum1, int idx2, bool dum2)
        {
            this.Liaison = LIAISON.DUMMY;
            this.Idx1 = idx1;
            this.Idx2 = idx2;
            this.Dummy1 = dum1;
            this.Dummy2 = dum2;

        }


        /// <summary>
        /// entier representant la liaison
        /// </summary>
        public int BondOrder
        {
            get
            {
                int bond_order = 1;
                switch (Liaison)
                {
                    case LIAISON.SIMPLE:
                        bond_order = 1;
                        break;
                    case LIAISON.DOUBLE:
                        bond_order = 2;
                        break;
                    case LIAISON.TRIPLE:
                        bond_order = 3;
                        break;
                    case LIAISON.DUMMY:
                        // Encodes the dummy ends as a negative number: first end 10, second end 1.
                        // Both ends give -11, the first alone -10, neither 0. The setter decodes
                        // the same codes, except 0.
                        bond_order = -((Dummy1 ? 10 : 0) + (Dummy2 ? 1 : 0));
                        break;
                }
                return bond_order;
            }
            set
            {
                // Both flags are cleared first, so a non-dummy value never keeps old dummy flags.
                this.Dummy1 = this.Dummy2 = false;
                switch (value)
                {
                    case -11:
                        this.Liaison = LIAISON.DUMMY;
                        this.Dummy1 = true;
                        this.Dummy2 = true;
                        break;
                    case -10:
                        this.Liaison = LIAISON.DUMMY;
                        this.Dummy1 = true;
                        break;
                    case -1:
                        this.Liaison = LIAISON.DUMMY;
                        this.Dummy2 = true;
                        break;
                    case 1:
                        this.Liaison = LIAISON.SIMPLE;
                        break;
                    case 2:
                        this.Liaison = LIAISON.DOUBLE;
                        break;
                    case 3:
                        this.Liaison = LIAISON.TRIPLE;
                        break;
                    default:
                        this.Liaison = LIAISON.SIMPLE;
                        break;

                }
            }

        }

        /// <summary>
        /// passage à un lien superieur
        /// </summary>
        public void incremente()
        {
            // Stops at triple. A dummy bond is left unchanged.
            switch (Liaison)
            {
                case LIAISON.SIMPLE:
                    Liaison = LIAISON.DOUBLE;
                    break;
                case LIAISON.DOUBLE:
                    Liaison = LIAISON.TRIPLE;
                    break;

            }
        }


        /// <summary>
        /// passage à un lien inferieur
        /// </summary>
        public void decremente()
        {
            // Stops at single. A dummy bond is left unchanged.
            switch (Liaison)
            {
                case LIAISON.DOUBLE:
                    Liaison = LIAISON.SIMPLE;
                    break;
                case LIAISON.TRIPLE:
                    Liaison = LIAISON.DOUBLE;
                    break;

            }
        }

        /// <summary>
        /// donner le deuxiemme atome d'un lien
        /// </summary>
        /// <param name="idRef"></param>
        /// <returns></returns>
        public int IdAutreQue(int idRef)
        {
            // If idRef is not an end of this bond, Idx1 is returned.
            if (Idx1 != idRef)
                return Idx1;
            else
                return Idx2;
        }


    }
}
