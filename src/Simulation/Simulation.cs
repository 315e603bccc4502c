/*
 * Abstract base for simulations that holds descriptive metadata, an ADResultats set skipped by XML
 * serialization, and an untyped Data payload holding construction text or image and PDF bytes.
 * Constructors reset fields through common or Effacer. Before saving, PrepareToSave packs
 * CompileConstruction into Data as one '$'-separated string when the origin is CONSTRUCTION, and
 * CompleteLoad unpacks it after loading. Info doubles as a '#'-separated list in which TitreGraphe
 * keeps the graph title after a TITRE_GRAPHE marker. Simuler is the override point and simply
 * succeeds here.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Specialized;
using System.Windows.Media.Imaging;

using JalteNex;

namespace Simulation
{
	public abstract class Simulation
	{
		#region attributs
        protected ADResultats resultats;
        private object data;
		#endregion attributs
		#region proriétés

		/// <summary>
		/// XmlSerializer skips this property, so results are never written with the simulation.
		/// </summary>
		[XmlIgnore]
		public ADResultats Resultats { get { return resultats; } protected set { resultats = value; } }

		
		public SIMULATION TypeSimulation { get; protected set; }

		public int Idx { get; set; }
		
		public string Titre { get; set; }
		public string Dossier { get; set; }
		public string SousDossier { get; set; }
		public string Auteur { get; set; }
		public int Version { get; set; }
		public string Info { get; set; }
		public int Precision { get; set; }
		public string Cache { get; set; }
		public string Message { get; set; }        
		
		public string DataImposed { get; set; }
		public ORIGINE_SIMULATION OrigineSimulation { get; set; }

		public FORMAT_DATA FormatData { get; set; }

		public string Biblio { get; set; }

		/// <summary>
		/// After PrepareToSave for a construction this holds a string; picture and PDF methods
		/// expect a byte[]. Each reader casts it to the type it needs.
		/// </summary>
		public object Data { get { return data; } set { data = value; } }
		
		public StringCollection CompileConstruction { get; set; }
		
		#endregion propriétés
		
		#region constructeurs

		public Simulation()
		{
			// common is virtual, so a derived override runs here before the derived constructor
			// body.
			common();
			TypeSimulation = SIMULATION.INCONNU;
		}

		public Simulation( Simulation other )
		{
			Precision = other.Precision;
			TypeSimulation = other.TypeSimulation;
			Auteur = other.Auteur;
			Version = other.Version;
			Idx = other.Idx;
			Titre = other.Titre;
			Dossier = other.Dossier;
			SousDossier = other.SousDossier;
			Cache = other.Cache;
			resultats = new ADResultats( other.Resultats );
			// Data is assigned by reference, so a byte[] payload is shared with the source.
			// CompileConstruction instead gets a fresh collection, filled item by item, which
			// requires other.CompileConstruction to be non-null.
			Data = other.Data;
			DataImposed = other.DataImposed;
			OrigineSimulation = other.OrigineSimulation;
			CompileConstruction = new StringCollection();
			
			foreach( string s in other.CompileConstruction )
			{
				CompileConstruction.Add( s );
			}
			
			Info = other.Info;
			FormatData = other.FormatData;
			Biblio = other.Biblio;
		}

		public Simulation(string titre, string dossier)
		{
			TypeSimulation = SIMULATION.INCONNU;
			common();
			Titre = titre;
			Dossier = dossier;
		}

		public Simulation( string titre , string dossier , string auteur )
		{
			TypeSimulation = SIMULATION.INCONNU;
			// Unlike the other constructors, this one resets through the virtual Effacer, which
			// leaves Data untouched, so Data stays null for a new object.
			Effacer();
			Titre = titre;
			Dossier = dossier;
			Auteur = auteur;
		}
		
		public Simulation(string titre, string dossier, string auteur, string cache)
		{
			TypeSimulation = SIMULATION.INCONNU;
			common();
			Titre = titre;
			Dossier = dossier;
			Auteur = auteur;
			Cache = cache;
		}
		#endregion constructeurs
		#region méthodes

		/// <summary>
		/// initalise les variables lors de la création d'une simulation
		/// </summary>
		protected virtual void common()
		{
			Version = 1;
			Auteur = "NN"; 
			Titre = "Simulation"; 
			Dossier = "Personnel";
			SousDossier = "";

			Info = "";            
			Message = "";
			Precision = 8;
			Cache = "";
	        Resultats = new ADResultats();
            Data = null;            
			OrigineSimulation = ORIGINE_SIMULATION.SIMULATION;
			CompileConstruction = new StringCollection();
			DataImposed = "";

			FormatData = FORMAT_DATA.DEFAUT;

			Biblio = "";
		}

		public virtual void Effacer()
		{
			// Resets the same fields as common except Data, which keeps its current value.
			Version = 1;
			Auteur = "NN"; 
			Titre = "Simulation"; 
			Dossier = "Personnel";
			SousDossier = "";

			Info = "";            
			Message = "";
			Precision = 8;
			Cache = "";
	        Resultats = new ADResultats();
			OrigineSimulation = ORIGINE_SIMULATION.SIMULATION;
			CompileConstruction = new StringCollection(); 
			DataImposed = "";

			FormatData = FORMAT_DATA.DEFAUT;

			Biblio = "";
		}

		public virtual bool PrepareToSave()
		{
			// Only constructions are packed; other origins keep Data as it is, such as image
			// bytes. The items are joined with '$' by StringCollectionToString.
			if (OrigineSimulation == ORIGINE_SIMULATION.CONSTRUCTION)
			{
				String str = JalteNex.StringUtil.StringCollectionToString(CompileConstruction, '$');
				Data = str;
			}

			return true;
		}

        public virtual bool CompleteLoad()
        {
            // Reverses PrepareToSave. A string payload is split on '$'; anything else is cast to
            // byte[] and decoded as ASCII first, so a null or differently typed Data throws here.
            if (OrigineSimulation == ORIGINE_SIMULATION.CONSTRUCTION)
            {
                if (Data is string)
                {
                    CompileConstruction = StringUtil.StringToStringCollection((string)Data, '$');
                }
                else
                {
                    string s = Encoding.ASCII.GetString((byte[])Data);
                    CompileConstruction = StringUtil.StringToStringCollection(s, '$');
                }
            }
            return true;
        }

		public virtual Tuple<bool,string> Simuler()
		{
			// Reports success with an empty message; derived simulations override this to run
			// their computation.
			return new Tuple<bool,string>(true,"");
		}

		#region titregraphique

		public string TitreGraphe
		{
			get
			{
				// Returns the item that follows the exact "TITRE_GRAPHE" entry, so
				// "A#TITRE_GRAPHE#Titre" yields "Titre". An empty Info, no marker, or a marker in
				// last position yields "". The Contains test matches substrings and is only a
				// shortcut before the exact IndexOf.
				if (String.IsNullOrEmpty(Info)) return "";
				if (!Info.Contains("TITRE_GRAPHE")) return "";
				StringCollection sc = StringUtil.StringToStringCollection(Info, '#');
				int i = sc.IndexOf("TITRE_GRAPHE");
				string s = "";
				if (i >= 0 && i + 1 < sc.Count)
				{
					s = sc[i + 1];
				}
				return s;
			}

			set
			{
				StringCollection sc = new StringCollection();

				if (!String.IsNullOrEmpty(Info) && Info.Contains("TITRE_GRAPHE"))
				{
					var tab = StringUtil.DecompileString(Info, "#", true);
					var l = tab.Count();
					// Starting at -10 keeps index + 1 from matching any i before the marker is
					// seen. Afterwards the marker and the item right after it are dropped, so A,
					// TITRE_GRAPHE, Old, B keeps A and B.
					var index = -10;
					Info = "";
					
					for (int i = 0; i < l; ++i)
					{
						if (tab[i] == "TITRE_GRAPHE")
						{
							index = i;
						} 
						else if (i != index + 1)
						{
							sc.Add(tab[i]);
						}
					}
				}

				// The marker and new title are always appended at the end, so repeated sets leave
				// a single title pair.
				sc.Add( "TITRE_GRAPHE" );
				sc.Add( value );
				Info = StringUtil.StringCollectionToString(sc, '#');
			}
		}
		#endregion titregraphique
				
		public bool SavePDF(string filePath)
		{
			bool bSave = true;
			try
			{
				// FileMode.CreateNew fails if the file exists, hence the delete first. Any
				// exception, including a null tab when Data is not a byte[], turns into false.
				if (System.IO.File.Exists(filePath))
				{
					System.IO.File.Delete(filePath);
				}
				using (System.IO.Stream stm = new System.IO.FileStream(filePath, System.IO.FileMode.CreateNew))
				{
					byte[] tab = Data as byte[];
					stm.Write(tab, 0, tab.Length);
				}
			}
			catch
			{
				bSave = false;
			}
			return bSave;
		}

		public bool SavePicture(string filePath)
		{
			bool bSave = true;
			try
			{
				if (System.IO.File.Exists(filePath))
				{
					System.IO.File.Delete(filePath);
				}
				// Same write as SavePDF: Data must be a byte[], and failures return false instead
				// of throwing.
				using (System.IO.Stream stm = new System.IO.FileStream(filePath, System.IO.FileMode.CreateNew))
				{
					byte[] tab = Data as byte[];
					stm.Write(tab, 0, tab.Length);
				}
			}
			catch
			{
				bSave = false;
			}
			return bSave;
		}

		public Tuple<bool, BitmapImage> GetPicture()
		{
			bool bOk = true;
			BitmapImage bimgSource = new BitmapImage();

			try
			{
				// Data null, not a byte[], or not a decodable image all land in the catch and give
				// (false, null).
				bimgSource.BeginInit();
				bimgSource.StreamSource = new System.IO.MemoryStream((byte[])Data);
				bimgSource.EndInit();
			}
			catch
			{
				bimgSource = null;
				bOk = false;
			}
			return new Tuple<bool,BitmapImage>(bOk, bimgSource);
		}

		public BitmapImage Image
		{
			get 
			{
				// Data is decoded again on every read, and an empty BitmapImage replaces null on
				// failure.
				Tuple<bool,BitmapImage> tupImage = GetPicture();
				if (!tupImage.Item1)
				{
					return new BitmapImage();
				}
				else
				{
					return tupImage.Item2;
				}
			}
			set
			{
				SetPicture( value );
			}
		}

		public void SetPicture( BitmapImage bitmapImage )
		{
			// Only images built from a stream can be stored; with no StreamSource, or an empty
			// one, Data becomes null. Disposing the BinaryReader also closes the bitmap's stream.
			System.IO.Stream stream = bitmapImage.StreamSource;
			Byte[] buffer = null;
			if (stream != null && stream.Length > 0)
			{
				using (System.IO.BinaryReader br = new System.IO.BinaryReader(stream))
					buffer = br.ReadBytes((Int32)stream.Length);
			}  
		  
			Data = buffer;
		}

		public void SaveCompileConstruction()
		{
		}
		#endregion méthodes
	}                       
}
