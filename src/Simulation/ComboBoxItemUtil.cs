/*
 * Small data holders for combo boxes and value lists. ComboBoxItemGrandeur fetches its caption
 * from GrandeurUtil.GrandeurToString only once, in its constructor, so setting ComboBoxItemEnum
 * later leaves ComboBoxItemString unchanged.
 */
namespace Simulation
{
    public class ComboBoxItemGrandeur
    {
        public ComboBoxItemGrandeur(GRANDEUR g)
        {
            ComboBoxItemEnum = g;
            ComboBoxItemString = GrandeurUtil.GrandeurToString(g);
        }

        public GRANDEUR ComboBoxItemEnum { get; set; }
        public string ComboBoxItemString { get; set; }
    }

    public class ComboBoxItemEspece
    {
        public int ComboBoxItemIndice { get; set; }
        public string ComboBoxItemString { get; set; }
    }

    public class EspeceGrandeur
    {
        public string Name { get; set; }
        public double Valeur { get; set; }
    }
}
