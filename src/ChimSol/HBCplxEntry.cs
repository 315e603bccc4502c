/*
 * Holds one data record that pairs a ligand with a metal and carries up to six log K values,
 * identified by IDx. The default constructor leaves IDx at -1 with empty names and zero constants.
 * The parameterised constructor fills only the constants it is given, and the copy constructor
 * copies every field into a new record.
 */
namespace ChimSol {
    public class HBCplxEntry {
        public int IDx {
            get; set;
        }
        public string Ligand {
            get; set;
        }
        public string Metal {
            get; set;
        }
        public double LogK1 {
            get; set;
        }
        public double LogK2 {
            get; set;
        }
        public double LogK3 {
            get; set;
        }
        public double LogK4 {
            get; set;
        }
        public double LogK5 {
            get; set;
        }
        public double LogK6 {
            get; set;
        }

        public HBCplxEntry() {
            IDx = -1;
            Ligand = "";
            Metal = "";
            LogK1 = LogK2 = LogK3 = LogK4 = LogK5 = LogK6 = 0;
        }

        /// <summary>
        /// Only k1 is required, so a call such as (3, "L", "M", 4.5, 3.2) leaves LogK3 through
        /// LogK6 at 0.
        /// </summary>
        public HBCplxEntry(int idx, string ligand, string metal, double k1, double k2 = 0, double k3=0, double k4=0, double k5=0, double k6=0) {
            IDx = idx;
            Ligand = ligand;
            Metal = metal;
            LogK1 = k1;
            LogK2 = k2;
            LogK3 = k3;
            LogK4 = k4;
            LogK5 = k5;
            LogK6 = k6;
        }
        public HBCplxEntry(HBCplxEntry other) {
            IDx = other.IDx;
            Ligand = other.Ligand;
            Metal = other.Metal;
            LogK1 = other.LogK1;
            LogK2 = other.LogK2;
            LogK3 = other.LogK3;
            LogK4 = other.LogK4;
            LogK5 = other.LogK5;
            LogK6 = other.LogK6;
        }

    }
}
