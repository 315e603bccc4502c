/*
 * Supplies the Wilkinson diagram as three delimited strings for CycleEntryDB.Initialise, with
 * records split on '_' and fields split on '#'.
 */
using TelbeTra;
using TelbeTra.Cycle;


namespace TelbeTra.Cycle
{
    public static class CycleData
    {

        /// <summary>
        /// Each record holds left, top, width, height, a geometry code and the metal, then the
        /// ligands: four after AX4P and six after AX6. Initialise adds these five complexes to
        /// Items before any label, so they are items 0 to 4.
        /// </summary>
        public static string Wilkinson_3D()
        {
            return

            "200"   + "#" + "10"  + "#" + "100" + "#" + "100" + "#" + "AX4P" + "#" +  "Rh"  + "#" +  "PPh3" + "#" + "PPH3" + "#" + "PPH3"   + "#" + "Cl" + "_" +
            "200"   + "#" + "200" + "#" + "100" + "#" + "100" + "#" + "AX4P" + "#" +  "Rh"  + "#" +  "PPh3" + "#" + "PPH3" + "#" + "S"      + "#" + "Cl"   + "_" +

            "350"   + "#" + "350" + "#" + "100" + "#" + "100" + "#" + "AX6"  + "#" +  "Rh"  + "#" +  "PPh3" + "#" + "PPH3" + "#" + "H"      + "#" + "S"    + "#" + "H" + "#" + "Cl" + "_" +
            "200"   + "#" + "500" + "#" + "100" + "#" + "100" + "#" + "AX6"  + "#" +  "Rh"  + "#" +  "PPh3" + "#" + "PPH3" + "#" + "H"      + "#" + "H2C=CH2"  + "#" + "H" + "#" + "Cl" + "_" +
             "50"   + "#" + "350" + "#" + "100" + "#" + "100" + "#" + "AX6"  + "#" +  "Rh"  + "#" +  "PPh3" + "#" + "PPH3" + "#" + "H"      + "#" + "S"    + "#" + "CH2CH3"  + "#" + "Cl";

        }

        /// <summary>
        /// Each record holds left, top, width, height and the label text.
        /// </summary>
        public static string Wilkinson_Label()
        {
            return
        /* L6=H2C=CH2 */  /* L5  =H2    */  /* L4 = H3C-CH3 */
        "350"   + "#" + "200"  + "#" + "100" + "#" + "100" + "#" +  "H2" + "_" +
        "350"   + "#" + "500"  + "#" + "100" + "#" + "100" + "#" +  "H2C=CH2" + "_" +
         "50"   + "#" + "200"  + "#" + "100" + "#" + "100"+  "#" +  "H3C-CH3";

        }

        /// <summary>
        /// Fields are read as IdSrc, IdDest, PosSrc and PosDest, so the first record gives 0, 1, 2
        /// and 0.
        /// </summary>
        public static string Wilkinson_Connection()
        {
                         /* Src */ /* Dest */  /* PosSrc */ /* PosDest */
            return
                              "0" + "#" + "1"     + "#" +  "2" + "#" + "0"+ "_" +
                              "1" + "#" + "2"     + "#" +  "1" + "#" + "0"+ "_" +
                              "2" + "#" + "3"     + "#" +  "2" + "#" + "1"+ "_" +
                              "3" + "#" + "4"     + "#" +  "3" + "#" + "2"+ "_" +
                              "4" + "#" + "1"     + "#" +  "0" + "#" + "3";
        }
    }

}
