/*
 * Keeps the data and display settings of one curve slot in a graph: a list of Courbe point series,
 * a list of Etiquette labels, a legend, and the axis, simulation, quantity and display-processing
 * settings. The index constructor creates the legend and both lists, then calls Effacer to bring
 * every setting to its default. AddCourbe, SetCourbe and GetCourbe move series in and out as
 * copies made with the Courbe copy constructor. The Courbes and Labels getters and AddValeurs work
 * on the stored objects themselves. GetMinMax merges the extents each stored series reports into
 * one bounding range.
 */
using System.Collections;
using System.Collections.Generic;

namespace EvroZa
{
    //
    // Paramétrage d'une courbe
    //
    public class DataCourbe
    {
        #region protected fields

        /// <summary>
        /// Position of this curve in its graph; only passed to LegendeCourbe.Default, and Effacer
        /// keeps it unchanged.
        /// </summary>
        protected int indiceInGraphe;

        protected List<Courbe> courbes;
        /// <summary>
        /// Holds Etiquette objects in an untyped list, so GetLabel casts each entry back to
        /// Etiquette.
        /// </summary>
        protected ArrayList labels;
        #endregion
        #region public properties

        // Drapeau pour savoir si la courbe est une courbe traçable ou non
        public bool FlagTrace { get; set; }

        // Numero de l'axe
        public AXE NumeroAxe { get; set; }

        // Simulation ID
        public int SimulationID { get; set; }

        // Grandeur
        public GrapheUtil.GRANDEUR_DATA Grandeur { get; set; }

        // Traitement de la donnée au moment de l'affichage
        public GrapheUtil.TRAITEMENT Traitement { get; set; }

        public string TraitementStr { get; set; }

        // Minimum pour le traitement
        public double MinTraitement { get; set; }

        // Maximum pour le traitement
        public double MaxTraitement { get; set; }

        // Légende de la courbe
        public GrapheLegende LegendeCourbe { get; set; }

        #endregion

        #region constructeurs

        /// <summary>
        /// The legend and both lists must exist before Effacer runs, because Effacer calls
        /// LegendeCourbe.Default and clears the two lists.
        /// </summary>
        public DataCourbe(int indiceInGraphe)
        {
            LegendeCourbe = new GrapheLegende();
            courbes = new List<Courbe>();
            labels = new ArrayList();

            this.indiceInGraphe = indiceInGraphe;

            Effacer();
        }

        /// <summary>
        /// Builds an independent copy: the legend and every series are duplicated, so changing one
        /// object's series leaves the other's unchanged.
        /// </summary>
        public DataCourbe(DataCourbe other)
        {
            LegendeCourbe = new GrapheLegende(other.LegendeCourbe);
            courbes = other.courbes.ConvertAll( c => new Courbe( c ) );
            // A new list built from other's entries, so either object can add or remove labels
            // without affecting the other.
            labels = new ArrayList(other.labels);

            indiceInGraphe = other.indiceInGraphe;
            FlagTrace = other.FlagTrace;
            NumeroAxe = other.NumeroAxe;
            SimulationID = other.SimulationID;
            Grandeur = other.Grandeur;
            Traitement = other.Traitement;
            TraitementStr = other.TraitementStr;
            MinTraitement = other.MinTraitement;
            MaxTraitement = other.MaxTraitement;
        }



        #endregion

        #region réinitialisation
        /// <summary>
        /// Resets every setting except indiceInGraphe: axis Y, traceable, SimulationID -1, no
        /// series, no labels, default quantity, no processing and processing range 0..0.
        /// </summary>
        public void Effacer()
        {
            LegendeCourbe.Default( indiceInGraphe );
            NumeroAxe = AXE.Y;
            FlagTrace = true;
            SimulationID = -1;
            EffacerCourbes();
            EffacerLabel();
            Grandeur = GrapheUtil.GRANDEUR_DATA.DEFAUT;
            Traitement = GrapheUtil.TRAITEMENT.AUCUN;
            TraitementStr =  "";
            MinTraitement = 0;
            MaxTraitement = 0;
        }
        #endregion

        #region Courbes et Labels

        //
        // Traitement des données
        //
        public List<Courbe> Courbes { get { return courbes; } }
        public ArrayList Labels
        {
            get
            {
                return labels;
            }
            // Clears the current list before replacing it, so any list obtained earlier from the
            // getter is emptied; a null value makes the ArrayList constructor throw.
            set
            {
                labels.Clear();
                labels = new ArrayList(value);
            }
        }

        #endregion

        #region méthode
        //
        // Get les mins and max des données
        //
        public void GetMinMax( ref double minX, ref double maxX, ref double minY, ref double maxY )
        {
            // The start values lie outside any realistic data, so the first series replaces them;
            // with no series the outputs stay at these values, with min greater than max.
            minX = 1e+100;
            maxX = -1e+100;
            minY = 1e+100;
            maxY = -1e+100;

            double courbeMinX = 0;
            double courbeMaxX = 0;
            double courbeMinY = 0;
            double courbeMaxY = 0;

            foreach( Courbe data in courbes )
            {
                // Each series reports its own extents; keeping the smallest min and largest max
                // gives their union, for example X ranges 0..5 and 2..8 give minX 0 and maxX 8.
                data.GetMinMax( ref courbeMinX, ref courbeMaxX, ref courbeMinY, ref courbeMaxY );

                if( courbeMinX < minX )
                    minX = courbeMinX;

                if( courbeMaxX > maxX )
                    maxX = courbeMaxX;

                if( courbeMinY < minY )
                    minY = courbeMinY;

                if( courbeMaxY > maxY )
                    maxY = courbeMaxY;
            }
        }

        public void DrawLegende( System.Windows.Media.DrawingContext dC, System.Windows.Rect position )
        {
            LegendeCourbe.Draw( dC, position );
        }

        //
        // Courbe(x,y)
        //
        public void AddCourbe()
        {
            courbes.Add( new Courbe() );
        }

        // Ajoute une courbe explicite
        public void AddCourbe( Courbe uneCourbe )
        {
            courbes.Add( new Courbe( uneCourbe ) );
        }

        public void EffacerCourbes()
        {
            courbes.Clear();
        }

        /// <summary>
        /// An in-range index replaces that slot with a copy; a positive index past the end appends
        /// at the end, not at that index (Count 2, indice 5 gives a new slot 2); a negative index,
        /// or 0 on an empty list, is ignored.
        /// </summary>
        public void SetCourbe( int indice, Courbe uneCourbe )
        {
            if( (indice >= 0) && (indice < courbes.Count) )
                courbes[indice] = new Courbe( uneCourbe );
            else if(indice>0)
            {
                AddCourbe( uneCourbe );
            }
        }

        /// <summary>
        /// On success uneCourbe receives a copy, so the caller cannot change the stored series
        /// through it; out of range, uneCourbe is left untouched and false is returned.
        /// </summary>
        public bool GetCourbe( int indice, ref Courbe uneCourbe )
        {
            bool flag = false;

            if( (indice >= 0) && (indice < courbes.Count) )
            {
                uneCourbe = new Courbe( courbes[indice] );
                flag = true;
            }

            return flag;
        }

        public void AddValeurs( int indice, double x, double y )
        {
            // Adds the point to the stored series itself; an out-of-range index is silently
            // ignored.
            if( (indice >= 0) && (indice < courbes.Count) )
                courbes[indice].Add( x, y );
        }


        //
        // Ajout des étiquettes
        //
        public void EffacerLabel()
        {
            labels.Clear();
        }
        public void AddLabel( double x, double y, string label )
        {
            labels.Add( new Etiquette( x, y, label ) );
        }

        public bool GetLabel( int indice, ref double x, ref double y, ref string label )
        {
            // Outputs are reset first, so a false return still leaves them at 0, 0 and "".
            x = 0;
            y = 0;
            label = "";

            bool flag = false;

            if( (indice >= 0) && (indice < labels.Count) )
            {
                ((Etiquette)labels[indice]).Get( ref x, ref y, ref label );
                flag = true;
            }

            return flag;
        }

        public int GetNbLabel()
        {
            return labels.Count;
        }
        #endregion

    }
}
