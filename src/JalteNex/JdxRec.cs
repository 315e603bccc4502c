using System;

namespace JalteNex
{
	/// <summary>
	/// Summary description for JdxRec.
	/// </summary>

	public class JdxRec
	{
		public string title
		{
			get;
			set;
		}



		public string spectype
		{
			get;
			set;
		}



		public string origin
		{
			get;
			set;
		}



		public string owner
		{
			get;
			set;
		}



		public string date
		{
			get;
			set;
		}



		public string time
		{
			get;
			set;
		}



		public string spectrometer
		{
			get;
			set;
		}



		public string paramss
		{
			get;
			set;
		}



		public string xunits
		{
			get;
			set;
		}



		public string yunits
		{
			get;
			set;
		}



		public double xfactor
		{
			get;
			set;
		}



		public double yfactor
		{
			get;
			set;
		}



		public double firstx
		{
			get;
			set;
		}



		public double lastx
		{
			get;
			set;
		}



		public int npoints
		{
			get;
			set;
		}



		public double firsty
		{
			get;
			set;
		}



		public double maxy
		{
			get;
			set;
		}



		public double miny
		{
			get;
			set;
		}



		public string xyData
		{
			get;
			set;
		}



		public string xypoints
		{
			get;
			set;
		}



		public string peaktable
		{
			get;
			set;
		}



		public string ntuples
		{
			get;
			set;
		}



		public int ntcount
		{
			get;
			set;
		}



		public double frequence
		{
			get;
			set;
		}



		public string solvant
		{
			get;
			set;
		}


		/// <summary>
		/// defaut constructor
		/// </summary>
		//--------------------------------------------------------------------------------------------------
		public JdxRec()
		//--------------------------------------------------------------------------------------------------
		{
			// Strings start empty rather than null, so Compile can call title.Replace and join
			// every field on a freshly built record without a null reference exception.
			title = "";
			spectype = "";
			origin = "";
			owner = "";
			date = "";
			time = "";
			spectrometer = "";
			paramss = "";
			xunits = "";
			yunits = "";
			xfactor = 1.0;
			yfactor = 1.0;
			firstx = 1.0;
			lastx = 1.0;
			npoints = 0;
			firsty = 0.0;
			maxy = 0.0;
			miny = 0.0;
			xyData = "";
			xypoints = "";
			peaktable = "";
			ntuples = "";
			ntcount = 0;
			frequence = 0.0;
			solvant = "?";
		}



		/// <summary>
		/// constructor by recopy
		/// </summary>
		//--------------------------------------------------------------------------------------------------
		public JdxRec(JdxRec other)
		//--------------------------------------------------------------------------------------------------
		{
			// Every one of the 25 values is copied; strings are immutable, so later edits to
			// either record do not show in the other.
			title = other.title;
			spectype = other.spectype;
			origin = other.origin;
			owner = other.owner;
			date = other.date;
			time = other.time;
			spectrometer = other.spectrometer;
			paramss = other.paramss;
			xunits = other.xunits;
			yunits = other.yunits;
			xfactor = other.xfactor;
			yfactor = other.yfactor;
			firstx = other.firstx;
			lastx = other.lastx;
			npoints = other.npoints;
			firsty = other.firsty;
			maxy = other.maxy;
			miny = other.miny;
			xyData = other.xyData;
			xypoints = other.xypoints;
			peaktable = other.peaktable;
			ntuples = other.ntuples;
			ntcount = other.ntcount;
			frequence = other.frequence;
			solvant = other.solvant;
		}


		/// <summary>
		/// compile JdxRec into text for data base
		/// </summary>
		//--------------------------------------------------------------------------------------------------
		public string Compile()
		//--------------------------------------------------------------------------------------------------
		{
			string res = "";
			// Removes '#' from the title so it cannot split into extra pieces when read back, and
			// stores the result in the property, so calling Compile changes the record itself:
			// "A#B" becomes "AB".
			title = title.Replace("#", "");
			res = string.Concat(
				res, title, '#',
				spectype, '#',
				origin, '#',
				owner, '#',
				date, '#',
				time, '#',
				spectrometer, '#',
				paramss, '#',
				xunits, '#',
				yunits, '#',
				xfactor.ToString(), '#',
				yfactor.ToString(), '#',
				firstx.ToString(), '#',
				lastx.ToString(), '#',
				npoints.ToString(), '#',
				firsty.ToString(), '#',
				maxy.ToString(), '#',
				miny.ToString(), '#',
				xyData, '#',
				xypoints, '#',
				peaktable, '#',
				ntuples, '#',
				ntcount.ToString(), '#',
				frequence.ToString(), '#',
				solvant);
			return res;
		}



		/// <summary>
		/// decompile text from data base to JdxRec
		/// </summary>
		//--------------------------------------------------------------------------------------------------
		public bool Decompile(string s)
		//--------------------------------------------------------------------------------------------------
		{
			bool res = false;
			// On null or empty input the method returns false before any property is changed.
			if (string.IsNullOrEmpty(s)) return false;
			try
			{
				// Text fields are kept as stored; only the numeric fields get '.' -> ',' before
				// double.Parse, which relies on a culture whose decimal separator is ','.
				
				string[] vals;
				// Fewer than 25 pieces makes a later index throw, which the catch turns into
				// false. Any pieces beyond index 24 are ignored.
				vals = s.Split('#');
				title = vals[0];
				spectype = vals[1];
				origin = vals[2];
				owner = vals[3];
				date = vals[4];
				time = vals[5];
				spectrometer = vals[6];
				paramss = vals[7];
				xunits = vals[8];
				yunits = vals[9];
				xfactor = ParseNum(vals[10]);
				yfactor = ParseNum(vals[11]);
				firstx = ParseNum(vals[12]);
				lastx = ParseNum(vals[13]);
				// int.Parse gets no separator replacement, so text such as "12.0" throws and the
				// whole call returns false.
				npoints = int.Parse(vals[14]);
				firsty = ParseNum(vals[15]);
				maxy = ParseNum(vals[16]);
				miny = ParseNum(vals[17]);
				xyData = vals[18];
				xypoints = vals[19];
				peaktable = vals[20];
				ntuples = vals[21];
				ntcount = int.Parse(vals[22]);
				frequence = ParseNum(vals[23]);
				solvant = vals[24];
				res = true;
			}
			catch
			{
				// Any exception, whether from a short array or a bad number, ends here. Properties
				// assigned before the failing index keep their new values, so the record can be
				// left partly overwritten.
				res = false;
			}
			return res;
		}

		/// <summary>
		/// Example: "1.5" becomes "1,5" and then goes to double.Parse in the current culture,
		/// giving 1.5 where ',' is the decimal separator.
		/// </summary>
		private static double ParseNum(string v)
		{
			return double.Parse(v.Replace(".", ","));
		}



	}
}
