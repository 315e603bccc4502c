/*
 * Keeps every construction placed on a graph, with one list per tool kind plus a single HotPoint,
 * and runs each operation across all of them in a fixed list order. draw first drops invalid items
 * through verifie and then renders every list. The hit methods find the item under a screen point,
 * setAction and Show switch control points and visibility, and execute passes a message to every
 * item. Parse builds items from '#'-separated text lines and returns the lines it does not
 * consume, and Compile turns the items of most lists back into strings. UpdateWith and
 * UpdateFrequence announce their edits with a ConstructionHasChanged message on the MvvmLight
 * default Messenger.
 */
using JalteNex;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace EvroZa
{
	/// <summary>
	/// Each list holds one kind of construction, and the same list order is used by draw,
	/// setAction, execute and Compile, so a new kind has to be added to each of those methods and
	/// to the constructors, effacer, Add and verifie.
	/// </summary>
	public  class Constructions
	{
		public  List<Tangente>   Tangentes   { get; set; } 
		public  List<VerticalRappel> RappelsVert { get; set; } 
		public  List<HorizontalRappel> RappelsHoriz { get; set; } 
		/// <summary>
		/// Rappels is a separate list from RappelsVert and RappelsHoriz, with its own ACTION value,
		/// hit method and Show case.
		/// </summary>
		public  List<Rappel> Rappels { get; set; } 
		public  List<Droite> Droites { get; set; } 
		public  List<EquationDroite> EquationDroites { get; set; } 
		public  List<Pente>     Pentes     { get; set; } 
		public  List<DroiteHoriz> DroitesHoriz { get; set; } 
		public  List<DroiteVert> DroitesVert { get; set; } 
        public  List<Regle>     Regles     { get; set; }
        public  List<Label>     Labels     { get; set; }
        public  List<OutilMassif> OutilMassifs { get; set; }
        /// <summary>
        /// HotPoint is a single object rather than a list: draw paints it last, so it sits on top
        /// of everything else, and effacer and Add leave it unchanged.
        /// </summary>
        public  HotPoint HotPoint { get; set; }
        public List<Legende> Legendes { get; set; }
        public List<Level> Levels { get; set; }
        public List<Curve> Curves { get; set; }
        public List<Segments> Segmentss { get; set; }
        public List<Moment> Moments { get; set; }
        public List<AnalyseThermique> AnalysesThermiques { get; set; }
        public List<Couplage> Couplages { get; set; }
        public List<Ciseau> Ciseaus { get; set; }

        /// <summary>
        /// The counts are read live from the lists, so they change as soon as an item is added or
        /// removed, including removals made by verifie during draw.
        /// </summary>
        public int NbTangentes { get { return Tangentes.Count; } }
        public int NbRappelsVert { get { return RappelsVert.Count; } }
        public int NbRappelsHoriz { get { return RappelsHoriz.Count; } }
        public int NbRappels { get { return Rappels.Count; } }
        public int NbDroitesHoriz { get { return DroitesHoriz.Count; } }
        public int NbDroitesVert { get { return DroitesVert.Count; } }
        public int NbRegles { get { return Regles.Count; } }
        public int NbLabels { get { return Labels.Count; } }
        public int NbOutilMassifs { get { return OutilMassifs.Count; } }
		public int NbPentes      { get {return Pentes.Count; }}
        public int nbLevels { get { return Levels.Count; } }
        public int NbCurves { get { return Curves.Count; } }
        public int NbSegments { get { return Segmentss.Count; } }
        public int NbMoments { get { return Moments.Count; } }
        public int NbAnalysesThermiques { get { return AnalysesThermiques.Count; } }
        public int NbCouplages { get { return Couplages.Count; } }
        public int NbCiseaus { get { return Ciseaus.Count; } }



        /// <summary>
        /// Starts with every list empty and the HotPoint at (0,0), so every member can be
        /// enumerated straight away without null checks.
        /// </summary>
        public Constructions()
		{
		    Tangentes = new List<Tangente>();
		    RappelsVert = new List<VerticalRappel>();
		    RappelsHoriz = new List<HorizontalRappel>();
		    Rappels = new List<Rappel>();
		    Droites = new List<Droite>();
		    EquationDroites = new List<EquationDroite>();
		    Pentes = new List<Pente>();
		    DroitesHoriz = new List<DroiteHoriz>();
		    DroitesVert = new List<DroiteVert>();
		    Regles = new List<Regle>();
		    Labels = new List<Label>();
		    OutilMassifs = new List<OutilMassif>();
		    HotPoint = new HotPoint( new Point(0,0));
		    Legendes = new List<Legende>();
	        Levels = new List<Level>();
	        Curves = new List<Curve>();
	        Segmentss = new List<Segments>();
	        Moments = new List<Moment>();
	        AnalysesThermiques = new List<AnalyseThermique>();

	        Couplages = new List<Couplage>();
	        Ciseaus = new List<Ciseau>();

		}

        /// <summary>
        /// Each list is a new List built from the other's items, so adding or removing items in one
        /// Constructions does not change the other's lists; the HotPoint is built through its own
        /// HotPoint(HotPoint) constructor.
        /// </summary>
        public Constructions(Constructions other)
        {
            Tangentes = new List<Tangente>(other.Tangentes);
            RappelsVert = new List<VerticalRappel>(other.RappelsVert);
            RappelsHoriz = new List<HorizontalRappel>(other.RappelsHoriz);
            Rappels = new List<Rappel>(other.Rappels);
            Droites = new List<Droite>(other.Droites);
            EquationDroites = new List<EquationDroite>(other.EquationDroites);
            Pentes = new List<Pente>(other.Pentes);
            DroitesHoriz = new List<DroiteHoriz>(other.DroitesHoriz);
            DroitesVert = new List<DroiteVert>(other.DroitesVert);
            Regles = new List<Regle>(other.Regles);
            Labels = new List<Label>(other.Labels);
            OutilMassifs = new List<OutilMassif>(other.OutilMassifs);
            HotPoint = new HotPoint(other.HotPoint);
            Legendes  = new List<Legende>(other.Legendes);
            Levels = new List<Level>(other.Levels);
            Curves = new List<Curve>(other.Curves);
            Segmentss = new List<Segments>(other.Segmentss);
            Moments = new List<Moment>(other.Moments);
            AnalysesThermiques = new List<AnalyseThermique>(other.AnalysesThermiques);
            Couplages = new List<Couplage>(other.Couplages);
            Ciseaus = new List<Ciseau>(other.Ciseaus);
        }
        #region Add

        /// <summary>
        /// Empties all the tool lists but leaves the HotPoint where it is.
        /// </summary>
        public void effacer()
        { 
            Tangentes.Clear();
            RappelsVert.Clear();
            RappelsHoriz.Clear();
            Rappels.Clear();
            Droites.Clear();
            EquationDroites.Clear();
            Pentes.Clear();
            DroitesHoriz.Clear();
            DroitesVert.Clear();
            Regles.Clear();
            Labels.Clear();
            OutilMassifs.Clear();
            Legendes.Clear();
            Levels.Clear();
            Curves.Clear();
            Segmentss.Clear();
            Moments.Clear();
            AnalysesThermiques.Clear();
            Couplages.Clear();
            Ciseaus.Clear();

        }

		/// <summary>
		/// Appends other's items after this instance's existing items, so they draw later and win
		/// ties in the hit methods; the HotPoint of other is not taken over.
		/// </summary>
		public  void Add (  Constructions other)
		{
            foreach (VerticalRappel rappelVert in other.RappelsVert)
				RappelsVert.Add(rappelVert);
			foreach (HorizontalRappel rappelHoriz in other.RappelsHoriz)
				RappelsHoriz.Add(rappelHoriz);
            foreach (Rappel rappel in other.Rappels)
                Rappels.Add(rappel);
            foreach (Tangente tangente in other.Tangentes)
                Tangentes.Add(tangente);
			foreach (Droite droite in other.Droites)
				Droites.Add(droite);
			foreach (EquationDroite equationDroite in other.EquationDroites)
				EquationDroites.Add(equationDroite);
			foreach (Pente pente in other.Pentes)
				Pentes.Add(pente);
			foreach (DroiteHoriz droiteHoriz in other.DroitesHoriz)
				DroitesHoriz.Add(droiteHoriz);
			foreach (DroiteVert droiteVert in other.DroitesVert)
				DroitesVert.Add(droiteVert);
			foreach (Regle regle in other.Regles)
				Regles.Add(regle);
			foreach (Label label in other.Labels)
				Labels.Add(label);
			foreach (OutilMassif massif in other.OutilMassifs)
				OutilMassifs.Add(massif);
			foreach (Legende legende in other.Legendes)
				Legendes.Add(legende);
            foreach (Level level in other.Levels)
                Levels.Add(level);
            foreach (Curve curve in other.Curves)
                Curves.Add(curve);
            foreach (Segments segment in other.Segmentss)
                Segmentss.Add(segment);
            foreach (Moment moment in other.Moments)
                Moments.Add(moment);
            foreach (AnalyseThermique analyseThermique in other.AnalysesThermiques)
                AnalysesThermiques.Add(analyseThermique);
            foreach (Couplage couplage in other.Couplages)
                Couplages.Add(couplage);
            foreach (Ciseau ciseau in other.Ciseaus)
                Ciseaus.Add(ciseau);

        }
		#endregion


		/// <summary>
		/// In each list this records the index of the last item whose Verifie() is false and
		/// removes only that one after the loop, because removing inside a foreach would invalidate
		/// the enumerator. At most one item per list goes per call: with failing items at 1 and 4,
		/// item 4 is removed now and item 1 on a later call.
		/// </summary>
		private void verifie()
		{
		    // i counts positions during each foreach, and idx holds the failing position, with -1
		    // meaning nothing to remove; both are reset before each list.
		    int i = 0;
			int idx = -1;
			// Rappel
			i = 0;
			foreach (VerticalRappel rappel in RappelsVert) 
			{
				if (!rappel.Verifie()) idx = i;
				i++;
			}
			if (idx >= 0)
				RappelsVert.RemoveAt(idx);

			idx = -1;
			i = 0;
			foreach (HorizontalRappel rappel in RappelsHoriz)
			{
				if (!rappel.Verifie()) idx = i;
				i++;
			}
			if (idx >= 0)
				RappelsHoriz.RemoveAt(idx);

			idx = -1;
			i = 0;
			foreach (Rappel rappel in Rappels)
			{
				if (!rappel.Verifie()) idx = i;
				i++;
			}
			if (idx >= 0)
				Rappels.RemoveAt(idx);



			// Tangentes
			idx = -1;
			i = 0;
			foreach (Tangente tangente in Tangentes) 
			{ 
				if (!tangente.Verifie()) idx = i; 
				i++;
			}
			if (idx >= 0)
				Tangentes.RemoveAt (idx);

			// Droites
			idx = -1;
			i = 0;
			foreach (Droite droite in Droites) 
			{ 
				if (!droite.Verifie()) idx = i; 
				i++;
			}
			if (idx >= 0)
				Droites.RemoveAt (idx);

			// EquationDroite
			idx = -1;
			i = 0;
			foreach (EquationDroite droite in EquationDroites) 
			{ 
				if (!droite.Verifie()) idx = i; 
				i++;
			}
			if (idx >= 0)
				EquationDroites.RemoveAt (idx);

			//Pentes
			i = 0;
			idx = -1;
			foreach (Pente pente in Pentes)
			{
				if (!pente.Verifie()) idx = i;
				i++;
			}
			if (idx >= 0)
				Pentes.RemoveAt(idx);

			// DroitesHoriz
			idx = -1;
			i = 0;
			foreach (DroiteHoriz droiteHoriz in DroitesHoriz)
			{
				if (!droiteHoriz.Verifie()) idx = i;
				i++;
			}
			if (idx >= 0)
				DroitesHoriz.RemoveAt(idx);

			// DroitesVert
			i = 0;
			idx = -1;
			foreach (DroiteVert droiteVert in DroitesVert)
			{
				if (!droiteVert.Verifie()) idx = i;
				i++;
			}
			if (idx >= 0)
				DroitesVert.RemoveAt(idx);

			// Regles
			i = 0;
			idx = -1;
			foreach (Regle regle in Regles)
			{
				if (!regle.Verifie()) idx = i;
				i++;
			}
			if (idx >= 0)
				Regles.RemoveAt(idx);

			// Labels
			i = 0;
			idx = -1;
			foreach (Label label in Labels)
			{
				if (!label.Verifie()) idx = i;
				i++;
			}
			if (idx >= 0)
				Labels.RemoveAt(idx);

			// OutilMassif
			i = 0;
			idx = -1;
			foreach (OutilMassif massif in OutilMassifs)
			{
				if (!massif.Verifie()) idx = i;
				i++;
			}
			if (idx >= 0)
				OutilMassifs.RemoveAt(idx);

			// Legende
			i = 0;
			idx = -1;
			foreach (Legende legende in Legendes)
			{
				if (!legende.Verifie()) idx = i;
				i++;
			}
			if (idx >= 0)
				Legendes.RemoveAt(idx);

			// Level
			i = 0;
			idx = -1;
            foreach (Level level in Levels)
			{
                if (!level.Verifie()) idx = i;
				i++;
			}
			if (idx >= 0)
                Levels.RemoveAt(idx);

            // Curve
            i = 0;
            idx = -1;
            foreach (Curve curve in Curves)
            {
                if (!curve.Verifie()) idx = i;
                i++;
            }
            if (idx >= 0)
                Curves.RemoveAt(idx);

            // Segments
            i = 0;
            idx = -1;
            foreach (Segments curve in Segmentss)
            {
                if (!curve.Verifie()) idx = i;
                i++;
            }
            if (idx >= 0)
                Segmentss.RemoveAt(idx);

            // Moment
            i = 0;
            idx = -1;
            foreach (Moment moment in Moments)
            {
                if (!moment.Verifie()) idx = i;
                i++;
            }
            if (idx >= 0)
                Moments.RemoveAt(idx);

            // AnalyseThermique
            i = 0;
            idx = -1;
            foreach (AnalyseThermique analyseThermique in AnalysesThermiques)
            {
                if (!analyseThermique.Verifie()) idx = i;
                i++;
            }
            if (idx >= 0)
                AnalysesThermiques.RemoveAt(idx);

            // Couplage
            i = 0;
            idx = -1;
            foreach (Couplage couplage in Couplages)
            {
                if (!couplage.Verifie()) idx = i;
                i++;
            }
            if (idx >= 0)
                Couplages.RemoveAt(idx);

            // Ciseau
            i = 0;
            idx = -1;
            foreach (Ciseau ciseau in Ciseaus)
            {
                if (!ciseau.Verifie()) idx = i;
                i++;
            }
            if (idx >= 0)
                Ciseaus.RemoveAt(idx);

		}
		
		public void draw(DrawingContext dc, GrapheViewModel gC)
		{
			// verifie runs before painting, so one failing item per list is dropped before it is
			// drawn.
			verifie();
			// DrawingContext paints in call order, so lists drawn later cover earlier ones, and
			// within a list a higher index covers a lower one.
			foreach (VerticalRappel rappel in RappelsVert)
				rappel.draw(dc, gC);
			foreach (HorizontalRappel rappel in RappelsHoriz)
				rappel.draw(dc, gC);
			foreach (Rappel rappel in Rappels)
				rappel.draw(dc, gC);
            foreach (Tangente tangent in Tangentes)
                tangent.draw(dc, gC);
            foreach (Droite droite in Droites)
				droite.draw(dc, gC);
			foreach (EquationDroite droite in EquationDroites)
				droite.draw(dc, gC);
			foreach (Pente pente in Pentes)
				pente.draw(dc, gC);			
			foreach (DroiteHoriz droiteHoriz in DroitesHoriz)
				droiteHoriz.draw(dc, gC);
            foreach (DroiteVert droiteVert in DroitesVert)
				droiteVert.draw(dc, gC);
			foreach (Regle regle in Regles)
				regle.draw(dc, gC);
			foreach (Label label in Labels)
				label.draw(dc, gC);
			foreach (OutilMassif massif in OutilMassifs)
				massif.draw(dc, gC);
			foreach (Legende legende in Legendes)
				legende.draw(dc, gC);

            foreach (Level level in Levels)
                level.draw(dc, gC);
            foreach (Curve curve in Curves)
                curve.draw(dc, gC);
            foreach (Segments segment in Segmentss)
                segment.draw(dc, gC);
            foreach (Moment moment in Moments)
                moment.draw(dc, gC);
            foreach (AnalyseThermique analyseThermique in AnalysesThermiques)
                analyseThermique.draw(dc, gC);
            foreach (Couplage couplage in Couplages)
                couplage.draw(dc, gC);
            foreach (Ciseau ciseau in Ciseaus)
                ciseau.draw(dc, gC);

            // The HotPoint is drawn after every list so that it is never hidden by a construction.
            HotPoint.draw(dc, gC);

        }

		/// <summary>
		/// Every item is tested and the last one that hits wins, which returns the highest hit
		/// index; if Moments 0 and 2 both contain the point, the result is 2, and it is -1 when
		/// none hits.
		/// </summary>
		public int hitMoments(GrapheViewModel gC, Point ptEcran)
		{
			int theHit = -1;
			for (int i = 0; i < Moments.Count; i++)
				if (Moments[i].hit(gC, ptEcran))
					theHit = i;
			return theHit;
		}

		public int hitAnalysesThermiques(GrapheViewModel gC, Point ptEcran)
		{
			int theHit = -1;
			for (int i = 0; i < AnalysesThermiques.Count; i++)
				if (AnalysesThermiques[i].hit(gC, ptEcran))
					theHit = i;
			return theHit;
		}


		/// <summary>
		/// Like the other hit methods, this returns the highest-index hit, matching the item drawn
		/// on top within this list, or -1.
		/// </summary>
		public int hitRappelVert(GrapheViewModel gC, Point ptEcran)
		{
			int theHit = -1;
			for (int i = 0; i < RappelsVert.Count; i++)
                if (RappelsVert[i].hit(gC, ptEcran))
					theHit = i;
			return theHit;
		}

		public int hitRappelHoriz(GrapheViewModel gC, Point ptEcran)
		{
			int theHit = -1;
			for (int i = 0; i < RappelsHoriz.Count; i++)
                if (RappelsHoriz[i].hit(gC, ptEcran))
					theHit = i;
			return theHit;
		}


		public int hitRappel(GrapheViewModel gC, Point ptEcran)
		{
			int theHit = -1;
			for (int i = 0; i < Rappels.Count; i++)
                if (Rappels[i].hit(gC, ptEcran))
					theHit = i;
			return theHit;
		}

        /// <summary>
        /// indiceControle comes from the same item as the returned index: if Droites 1 and 3 both
        /// hit, the result is 3 with item 3's control index. When nothing hits it stays 0 while the
        /// result is -1, so callers must check the result first.
        /// </summary>
        public int hitDroite(GrapheViewModel gC, Point ptEcran, out int indiceControle)
		{
			int hit = -1;
			indiceControle = 0;
			for (int i = 0; i < Droites.Count; i++)
			{
				int indicec;
				if (Droites[i].hit(gC, ptEcran, out indicec))
				{
					hit = i;
					indiceControle = indicec;
				}
			}
			return hit;
		}

		public int hitEquationDroite(GrapheViewModel gC, Point ptEcran, out int indiceControle)
		{
			int hit = -1;
			indiceControle = 0;
			for (int i = 0; i < EquationDroites.Count; i++)
			{
				int indicec;
				if (EquationDroites[i].hit(gC, ptEcran, out indicec))
				{
					hit = i;
					indiceControle = indicec;
				}
			}
			return hit;
		}

		public int hitPente(GrapheViewModel gC, Point ptEcran, out int indiceControle)
		{
			int hit = -1;
			indiceControle = 0;
			for (int i = 0; i < Pentes.Count; i++)
			{
				int indicec;
				if (Pentes[i].hit(gC, ptEcran, out indicec))
				{
					hit = i;
					indiceControle = indicec;
				}
			}
			return hit;
		}

		/// <summary>
		/// indiceC is overwritten by each call to hit, but it is copied to indiceControle only when
		/// that item hits, so a miss after a hit keeps the earlier hit's control index.
		/// </summary>
		public int hitDroiteHoriz(GrapheViewModel gC, Point ptEcran, out int indiceControle)
		{
			int hit = -1;
			indiceControle = 0;
			int indiceC = 0;
			for (int i = 0; i < DroitesHoriz.Count; i++)
				if (DroitesHoriz[i].hit(gC, ptEcran, out indiceC))
				{
					indiceControle = indiceC;
					hit = i;
				}
			return hit;
		}

		public int hitDroiteVert (GrapheViewModel gC, Point ptEcran, out int indiceControle)
		{
			int hit = -1;
			indiceControle = 0;
			int indiceC = 0;
			for (int i = 0; i < DroitesVert.Count; i++)
				if (DroitesVert[i].hit(gC, ptEcran, out indiceC))
				{
					indiceControle = indiceC;
					hit = i;
				}
			return hit;
		}


        /// <summary>
        /// The result and indiceControle come from the last Regle that hits, or -1 and 0 if none
        /// does.
        /// </summary>
        public int hitRegle(GrapheViewModel gC, Point ptEcran, out int indiceControle)
		{
		    int hit = -1;
		    indiceControle = 0;
		    int indiceC = 0;
		    for (int i = 0; i < Regles.Count; i++)
		    {
		        if (Regles[i].hit(gC, ptEcran, out indiceC))
		        {
		            indiceControle = indiceC;
		            hit = i;
		        }
		    }
			return hit;
		}

		/// <summary>
		/// The result and indiceControle come from the last Tangente that hits, or -1 and 0 if none
		/// does.
		/// </summary>
		public int hitTangentes(GrapheViewModel gC, Point ptEcran, out int indiceControle)
		{
		    int hit = -1;
		    indiceControle = 0;
		    int indiceC = 0;
		    for (int i = 0; i < Tangentes.Count; i++)
		    {
		        if (Tangentes[i].hit(gC, ptEcran, out indiceC))
		        {
		            indiceControle = indiceC;
		            hit = i;
		        }
		    }
			return hit;
		}

		/// <summary>
		/// indiceControle is taken from the item's hit only when that item hits.
		/// </summary>
		public int hitLabel(GrapheViewModel gC, Point ptEcran, out int indiceControle)
		{
			int hit = -1;
			indiceControle = 0;
			int indiceC;
			for (int i = 0; i < Labels.Count; i++)
				if (Labels[i].hit(gC, ptEcran, out indiceC))
				{
					hit = i;
					indiceControle = indiceC;
				}
			return hit;
		}

		/// <summary>
		/// OutilMassif.hit gives no control index, so indiceControle is always 0 whether or not an
		/// item is hit.
		/// </summary>
		public int hitOutilMassif(GrapheViewModel gC, Point ptEcran, out int indiceControle)
		{
			int hit = -1;
			indiceControle = 0;
			for (int i = 0; i < OutilMassifs.Count; i++)
				if (OutilMassifs[i].hit(gC, ptEcran))
					hit = i;
			return hit;
		}

        /// <summary>
        /// Returns the highest-index Level that contains the point, or -1; this does not change
        /// which Level is selected, which SelectLevel does.
        /// </summary>
        public int hitLevel(GrapheViewModel gC, Point ptEcran)
        {
            int theHit = -1;
            for (int i = 0; i < Levels.Count; i++)
                if (Levels[i].hit(gC, ptEcran))
                    theHit = i;
            return theHit;
        }

        /// <summary>
        /// indiceControle starts at -1 here, unlike the straight-line tools, and is set only
        /// when a curve hits.
        /// </summary>
        public int hitCurve(GrapheViewModel gC, Point ptEcran, out int indiceControle)
        {
            int hit = -1;
            indiceControle = -1;
            int indiceC;
            for (int i = 0; i < Curves.Count; i++)
                if (Curves[i].hit(gC, ptEcran, out indiceC))
                {
                    hit = i;
                    indiceControle = indiceC;
                }
            return hit;
        }

        /// <summary>
        /// As in hitCurve, indiceControle is -1 unless a Segments item hits, and it then takes that
        /// item's control index.
        /// </summary>
        public int hitSegments(GrapheViewModel gC, Point ptEcran, out int indiceControle)
        {
            int hit = -1;
            indiceControle = -1;
            int indiceC;
            for (int i = 0; i < Segmentss.Count; i++)
                if (Segmentss[i].hit(gC, ptEcran, out indiceC))
                {
                    hit = i;
                    indiceControle = indiceC;
                }
            return hit;
        }

        /// <summary>
        /// indiceControle starts at -1 and takes the control index of the last Couplage that hits.
        /// </summary>
        public int hitCouplages(GrapheViewModel gC, Point ptEcran, out int indiceControle)
        {
            int hit = -1;
            indiceControle = -1;
            int indiceC;
            for (int i = 0; i < Couplages.Count; i++)
                if (Couplages[i].hit(gC, ptEcran, out indiceC))
                {
                    hit = i;
                    indiceControle = indiceC;
                }
            return hit;
        }

        /// <summary>
        /// indiceControle starts at -1 and takes the control index of the last Ciseau that hits.
        /// </summary>
        public int hitCiseaus(GrapheViewModel gC, Point ptEcran, out int indiceControle)
        {
            int hit = -1;
            indiceControle = -1;
            int indiceC;
            for (int i = 0; i < Ciseaus.Count; i++)
                if (Ciseaus[i].hit(gC, ptEcran, out indiceC))
                {
                    hit = i;
                    indiceControle = indiceC;
                }
            return hit;
        }

        /// <summary>
        /// Every Level is deselected before the range check, so an out-of-range index such as -1
        /// clears the selection and returns false, while a valid index leaves exactly that one
        /// Level selected and returns true.
        /// </summary>
        public bool SelectLevel(int indice)
        {
            bool ok = false;

            // on deselectionne les autres
            foreach (Level level in Levels)
                level.Select = false;

            // on cherche le level de la liste
            if ((indice >= 0) && (indice < Levels.Count))
            {
                ok = true;
                Levels[indice].Select = true;
            }
            return ok;
        }



        /// <summary>
        /// Only the items whose ACTION matches the current action show their control points, and
        /// all the others are hidden; with ACTION.droite, only Droites get true. The HotPoint is
        /// not touched.
        /// </summary>
        public void setAction(ACTION action)
		{
 			foreach (VerticalRappel rappel in RappelsVert)
                rappel.setControlePointVisibility(action == ACTION.rappelVert);
            foreach (HorizontalRappel puits in RappelsHoriz)
                puits.setControlePointVisibility(action == ACTION.rappelHoriz);
			foreach (Rappel cyl in Rappels)
				cyl.setControlePointVisibility(action == ACTION.rappel);
            foreach (Tangente tangente in Tangentes)
                tangente.setControlePointVisibility(action == ACTION.tangentes);
            foreach (Droite droite in Droites)
				droite.setControlePointVisibility(action == ACTION.droite);
			foreach (EquationDroite droite in EquationDroites)
				droite.setControlePointVisibility(action == ACTION.equationDroite);
			foreach (Pente pente in Pentes )
				pente.setControlePointVisibility(action == ACTION.pente);
			foreach (DroiteHoriz droiteHoriz in DroitesHoriz)
				droiteHoriz.setControlePointVisibility(action == ACTION.droiteHoriz);
			foreach (DroiteVert droiteVert in DroitesVert)
				droiteVert.setControlePointVisibility(action == ACTION.droiteVert);
			foreach (Regle regle in Regles)
				regle.setControlePointVisibility(action == ACTION.regle);
			foreach (Label label in Labels)
				label.setControlePointVisibility(action == ACTION.label);
			foreach (OutilMassif massif in OutilMassifs)
				massif.setControlePointVisibility(action == ACTION.massif);

			foreach (Level level in Levels)
				level.setControlePointVisibility(action == ACTION.level);
            foreach (Curve curve in Curves)
                curve.setControlePointVisibility(action == ACTION.curve);
            foreach (Segments segment in Segmentss)
                segment.setControlePointVisibility(action == ACTION.segments);
            foreach (Moment moment in Moments)
                moment.setControlePointVisibility(action == ACTION.moments);
            foreach (AnalyseThermique analyseThermique in AnalysesThermiques)
                analyseThermique.setControlePointVisibility(action == ACTION.analyseThermique);
            foreach (Couplage couplage in Couplages)
                couplage.setControlePointVisibility(action == ACTION.couplage);
            foreach (Ciseau ciseau in Ciseaus)
                ciseau.setControlePointVisibility(action == ACTION.ciseau);
        }

		/// <summary>
		/// The same message and parameter go to every item of every list in the draw order; each
		/// item decides for itself whether it reacts, and the HotPoint receives nothing.
		/// </summary>
		public void execute(MESSAGE_CONSTRUCTION msg, object param = null)
		{
			foreach (VerticalRappel rappel in RappelsVert)
				rappel.execute(msg, param);
			foreach (HorizontalRappel rappel in RappelsHoriz)
				rappel.execute(msg, param);
			foreach (Rappel rappel in Rappels)
				rappel.execute(msg, param);
            foreach (Tangente tangente in Tangentes)
                tangente.execute(msg, param);
            foreach (Droite droite in Droites)
                droite.execute(msg, param);
			foreach (EquationDroite droite in EquationDroites)
				droite.execute(msg, param);
			foreach (Pente pente in Pentes )
				pente.execute(msg, param);
			foreach (DroiteHoriz droiteHoriz in DroitesHoriz)			
				droiteHoriz.execute(msg, param);			
			foreach (DroiteVert droiteVert in DroitesVert)
				droiteVert.execute(msg, param);
			foreach (Regle regle in Regles)
				regle.execute(msg, param);
			foreach (Label label in Labels)
				label.execute(msg, param);
			foreach (OutilMassif massif in OutilMassifs)
				massif.execute(msg, param);
            foreach (Level level in Levels)
				level.execute(msg, param);
            foreach (Curve curve in Curves)
                curve.execute(msg, param);
            foreach (Segments segment in Segmentss)
                segment.execute(msg, param);
            foreach (Moment moment in Moments)
                moment.execute(msg, param);
            foreach (AnalyseThermique analyseThermique in AnalysesThermiques)
                analyseThermique.execute(msg, param);
            foreach (Couplage couplage in Couplages)
                couplage.execute(msg, param);
            foreach (Ciseau ciseau in Ciseaus)
                ciseau.execute(msg, param);
        }

		//
		// Echelle
		public void setEchelleRegle(double ech)
		{
			// Only rulers take the scale; no other construction is changed here.
			foreach (Regle regle in Regles)
				regle.Echelle = ech;
		}

        /// <summary>
        /// The label at info.Indice is changed only when the index is in range and the message is
        /// not null or empty, so this path cannot blank a label's text.
        /// </summary>
        public void UpdateWith (LabelInfo info)
		{
			if (info.Indice >= 0 && info.Indice < Labels.Count)
				if (!string.IsNullOrEmpty(info.Message))
					Labels[info.Indice].Message = info.Message;
		}

		/// <summary>
		/// When dlogResult is true, the massif at info.Indice takes the dialog values; when it is
		/// false and msg is "new", that item is removed; any other false result leaves it as it
		/// was. Nothing changes for an out-of-range index.
		/// </summary>
		public void UpdateWith(OutilMassifInfo info, string msg, bool dlogResult)
		{
			if (info.Indice >= 0 && info.Indice < OutilMassifs.Count)
			{
				if (dlogResult)
					OutilMassifs[info.Indice].UpdateWith(info);
                else
                {
                    if (msg == "new")
                    {
                        OutilMassifs.RemoveAt(info.Indice);
                    }
                }
            }
			// The change message is sent on every call, even when the index was out of range and
			// nothing changed.
			Messenger.Default.Send(new GenericMessage<string>(this, "ConstructionHasChanged"));
		}

		/// <summary>
		/// Every massif gets the same frequency, and then one change message is sent for all of
		/// them.
		/// </summary>
		public void UpdateFrequence(double frequence)
		{
			foreach (OutilMassif massif in OutilMassifs)
				massif.Frequence = frequence;
			Messenger.Default.Send(new GenericMessage<string>(this, "ConstructionHasChanged"));
		}

        /// <summary>
        /// Moving the HotPoint is left to its modifier method; no change message is sent here.
        /// </summary>
        public void UpdateHotPoint(Point position)
        {
            HotPoint.modifier(position);
        }

		/// <summary>
		/// Only the list matching action is shown or hidden. ACTION values with no case here, such
		/// as level, moments or analyseThermique, change nothing because the switch has no default.
		/// </summary>
		public void Show(ACTION action, bool visible = true)
		{
			switch (action)
			{
				case ACTION.rappelVert:
					foreach (VerticalRappel rappel in RappelsVert)
						rappel.Show = visible;
					break;
				case ACTION.rappelHoriz:
					foreach (HorizontalRappel rappel in RappelsHoriz)
						rappel.Show = visible;
					break;
				case ACTION.rappel:
					foreach (Rappel rappel in Rappels)
						rappel.Show = visible;
					break;
				case ACTION.tangentes:
					foreach (Tangente tangente in Tangentes)
						tangente.Show = visible;
					break;
				case ACTION.droite:
					foreach (Droite droite in Droites)
						droite.Show = visible;
					break;
				case ACTION.equationDroite:
					foreach (EquationDroite droite in EquationDroites)
						droite.Show = visible;
					break;
				case ACTION.pente:
					foreach (Pente pente in Pentes)
						pente.Show = visible;
					break;
				case ACTION.droiteHoriz:
					foreach (DroiteHoriz droiteHoriz in DroitesHoriz)
						droiteHoriz.Show = visible;
					break;
				case ACTION.droiteVert:
					foreach (DroiteVert droiteVert in DroitesVert)
						droiteVert.Show = visible;
					break;
				case ACTION.regle:
					foreach (Regle regle in Regles)
						regle.Show = visible;
					break;
				case ACTION.label:
					foreach (Label label in Labels)
						label.Show = visible;
					break;
				case ACTION.massif:
					foreach (OutilMassif massif in OutilMassifs)
						massif.Show = visible;
					break;
				case ACTION.curve:
					foreach (Curve curve in Curves)
						curve.Show = visible;
					break;
				case ACTION.hotPoint:
					HotPoint.Show = visible;
					break;
                case ACTION.segments:
                    foreach (Segments segment in Segmentss)
                        segment.Show = visible;
                    break;
                case ACTION.couplage:
                    foreach (Couplage couplage in Couplages)
                        couplage.Show = visible;
                    break;
                case ACTION.ciseau:
                    foreach (Ciseau ciseau in Ciseaus)
                        ciseau.Show = visible;
                    break;
			}
		}

		/// <summary>
		/// Only the curve index is checked; indice is passed unchecked to the Curve, which handles
		/// its own range.
		/// </summary>
		public  void AjouterPointCourbe(int courbe, int indice)
		{
			if (courbe >= 0 && courbe < Curves.Count)
                Curves[courbe].AjouterPoint(indice);
		}
		public  void SupprimerPointCourbe(int courbe, int indice)
		{
			if (courbe >= 0 && courbe < Curves.Count)
                Curves[courbe].SupprimerPoint(indice);
		}

        /// <summary>
        /// Only the Segments index is checked; indice is passed unchecked to the Segments item.
        /// </summary>
        public void AjouterPointSegments(int courbe, int indice)
        {
            if (courbe >= 0 && courbe < Segmentss.Count)
                Segmentss[courbe].AjouterPoint(indice);
        }
        public void SupprimerPointSegments(int courbe, int indice)
        {
            if (courbe >= 0 && courbe < Segmentss.Count)
                Segmentss[courbe].SupprimerPoint(indice);
        }

        /// <summary>
        /// Each line is split on '#' and the first field picks what to do. Lines for this class
        /// become items appended to the existing lists, and ACTION, TOOL, AXE_X and AXE_Y lines are
        /// passed through in the returned collection. Any other keyword is neither used nor
        /// returned.
        /// </summary>
        public StringCollection Parse(string gIdent, StringCollection toolActions)
		{

			StringCollection toolActionsForMe = new StringCollection();
			foreach (string txt in toolActions)
			{
                
                // The dot-to-comma text feeds only the split fields read by LEVELS and LEVEL;
                // every other case passes on the unchanged txt.
                string ctxt = txt.Replace(".", ",");    // pour gérer les décimaux

                var param = ctxt.Split('#');
				switch (param[0])
				{
					case "ACTION":
						toolActionsForMe.Add(txt);
						break;
					case "TOOL":
						toolActionsForMe.Add(txt);
						break;
					case "AXE_X":
					case "AXE_Y":
						toolActionsForMe.Add(txt);
						break;
					case "LEVELS":
						// A LEVELS line needs a second field: "LEVELS" alone throws
						// IndexOutOfRangeException here. Only CLEAR has an effect, and it empties
						// Levels before any following LEVEL lines add to it.
						switch (param[1])
						{
							case "CLEAR":
                                Levels.Clear();
								break;
							default:
								break;
						}
						break;
					case "LEVEL":
                        // A LEVEL line needs at least nine fields: position x and y, two more
                        // numbers and three flags in fields 6 to 8. A flag is true only for the
                        // exact text "1", so "0" or "yes" both give false. The colour is always
                        // red, and a bad number throws FormatException from Parse.
                        Levels.Add(new Level(
								new Point(double.Parse(param[1]), double.Parse(param[2])),
								double.Parse(param[3]), int.Parse(param[4]), Colors.Red,
                                param[6] == "1", param[7] == "1", param[8] == "1"));
						break;

                    case "CURVE":
                        {
                            Curves.Add(new Curve(txt));
                        }
                        break;
                    case "SEGMENTS":
                        {
                            Segmentss.Add(new Segments(txt));
                        }
                        break;
                    case "DROITE_HORIZ":
						{
                            DroitesHoriz.Add(new DroiteHoriz(txt));
						}
						break;
                    case "DROITE_VERT":
                        {
                            DroitesVert.Add(new DroiteVert(txt));
                        }
                        break;
					case "LABEL":
						{
							// Labels are the only items built with gIdent as well as the line
							// text.
							Labels.Add(new Label(gIdent, txt));
						}
						break;
					case "DROITE":
                        {
                            Droites.Add(new Droite(txt));
						}
						break;
					case "EQUATIONDROITE":
                        {
                            EquationDroites.Add(new EquationDroite(txt));
						}
						break;
				}
			}
			// The returned collection keeps the original text of the passed-through lines, dots
			// included, in input order.
			return toolActionsForMe;
		}

		/// <summary>
		/// Produces one string per item, list by list in draw order. Couplages, Ciseaus and the
		/// HotPoint add no lines.
		/// </summary>
		public StringCollection Compile()
		{
			StringCollection gcs = new StringCollection();
			foreach (VerticalRappel rappel in RappelsVert)
				gcs.Add(rappel.Compile());
			foreach (HorizontalRappel rappel in RappelsHoriz)
				gcs.Add(rappel.Compile());
			foreach (Rappel rappel in Rappels)
				gcs.Add(rappel.Compile());
            foreach (Tangente tangente in Tangentes)
                gcs.Add(tangente.Compile());
            foreach (Droite droite in Droites)
				gcs.Add(droite.Compile());
			foreach (EquationDroite droite in EquationDroites)
				gcs.Add(droite.Compile());
			foreach (Pente pente in Pentes)
				gcs.Add(pente.Compile());
			foreach (DroiteHoriz droiteHoriz in DroitesHoriz)
				gcs.Add(droiteHoriz.Compile());
			foreach (DroiteVert droiteVert in DroitesVert)
				gcs.Add(droiteVert.Compile());
			foreach (Regle regle in Regles)
				gcs.Add(regle.Compile());
			foreach (Label label in Labels)
				gcs.Add(label.Compile());
			foreach (OutilMassif massif in OutilMassifs)
				gcs.Add(massif.Compile());

			//Level :
			foreach (Level level in Levels)
				gcs.Add(level.Compile());
            foreach (Curve curve in Curves)
                gcs.Add(curve.Compile());
            foreach (Segments segment in Segmentss)
                gcs.Add(segment.Compile());
            foreach (Moment moment in Moments)
                gcs.Add(moment.Compile());
            foreach (AnalyseThermique analyseThermique in AnalysesThermiques)
                gcs.Add(analyseThermique.Compile());
            return gcs;
		}

	}
}
