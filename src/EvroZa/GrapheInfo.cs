namespace EvroZa
{
    /// <summary>
    /// Réglages d'un graphe modifiables par l'utilisateur (titre et axes), échangés entre le modèle
    /// du graphe et le dialogue des options.
    /// </summary>
    public class GrapheInfo
    {
        public TitreInfo TitreInfo { get; set; }
        public AxeInfo AxeInfoX { get; set; }
        public AxeInfo AxeInfoY { get; set; }
        public AxeInfo AxeInfoYY { get; set; }

        public GrapheInfo()
        {
            TitreInfo = new TitreInfo();
            AxeInfoX = new AxeInfo();
            AxeInfoY = new AxeInfo();
            AxeInfoYY = new AxeInfo();
        }

        /// <summary>Copie complète : les échelles de la copie sont indépendantes</summary>
        public GrapheInfo(GrapheInfo other)
        {
            TitreInfo = new TitreInfo(other.TitreInfo);
            AxeInfoX = new AxeInfo(other.AxeInfoX);
            AxeInfoY = new AxeInfo(other.AxeInfoY);
            AxeInfoYY = new AxeInfo(other.AxeInfoYY);
        }
    }

    /// <summary>Un libellé et sa visibilité</summary>
    public class TitreInfo
    {
        public string Label { get; set; }
        public bool Visible { get; set; }

        public TitreInfo()
        {
            Label = "";
            Visible = true;
        }

        public TitreInfo(TitreInfo other)
        {
            Label = other.Label;
            Visible = other.Visible;
        }
    }

    /// <summary>Libellé, visibilité, grandeur et échelle d'un axe</summary>
    public class AxeInfo : TitreInfo
    {
        public global::Simulation.GRANDEUR Grandeur { get; set; }
        public EchelleParam EchelleParam { get; set; }

        public AxeInfo()
        {
            EchelleParam = new EchelleParam();
        }

        public AxeInfo(AxeInfo other) : base(other)
        {
            Grandeur = other.Grandeur;
            EchelleParam = new EchelleParam(other.EchelleParam);
        }
    }
}
