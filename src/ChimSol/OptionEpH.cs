/*
 * Holds the E–pH options RTsurF, default 0.06, and Convention, default CONCENTRATION_ATOMIQUE; the
 * copy constructor copies both.
 */
using JalteNex;

namespace ChimSol
{
    // Options pour EpH
	public class OptionEpH
	{
	    public  double          RTsurF { get; set; }
        public  CONVENTION_EPH  Convention { get; set; }

        public OptionEpH()
        {
            this.RTsurF = 0.06;
            this.Convention = CONVENTION_EPH.CONCENTRATION_ATOMIQUE;
        }

	    public OptionEpH(OptionEpH other)
	    {
	        this.RTsurF = other.RTsurF;
	        this.Convention = other.Convention;
	    }
	}
}
