/*
 * Plain holder for a group name, integer nu and Rk, Qk values, filled directly or by constructor.
 */
namespace Thermo
{
    public class RQk
    {
        public string Group;
        public int nu;
        public double Rk;
        public double Qk;

        public RQk() { }
        public RQk(string group, int n, double rk, double qk)
        {
            Group = group;
            nu = n;
            Rk = rk;
            Qk = qk;
        }
    }
}
