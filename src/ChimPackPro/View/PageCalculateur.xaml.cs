namespace ChimPackPro.View
{
    /// <summary>
    /// Page du calculateur : une console Python (IronPython), sans molécule ni graphe.
    /// </summary>
    public partial class PageCalculateur : PageBase
    {
        public PageCalculateur() : base("Calculateur", false, false)
        {
            InitializeComponent();
        }
    }
}
