/*
 * Extends Simulation with exercise texts: a statement, an answer, extra info and a hidden text.
 * FlagExercice becomes true as soon as the statement is non-empty. The six-argument constructor
 * passes cache to the base Cache, while CacheExercice starts empty. Saving goes through the base
 * PrepareToSave, which packs construction data first.
 */
using System;
using System.Windows;

using JalteNex;
using CalcEngine;

namespace Simulation
{
	public class ExerciceSimulation : Simulation
	{
		#region attributs
		protected CalcEngine.CalcEngine calculateur;
		#endregion attributs
		#region propriétés
		
		public string EnonceExercice { get; set; }
		public string ReponseExercice { get; set; }
		public string InfoExercice { get; set; }
		public string CacheExercice { get; set; }

		public bool FlagExercice { get { return !String.IsNullOrEmpty(EnonceExercice); } }

		#endregion propriétés

		#region constructeurs
        public ExerciceSimulation()
        {
			// InfoExercice is not set here, so it stays null while the other three texts start as
			// empty strings.
			EnonceExercice = "";
			ReponseExercice = "";
			CacheExercice = "";
        }

        public ExerciceSimulation(ExerciceSimulation other) : base (other)
        {
            EnonceExercice = other.EnonceExercice;
            ReponseExercice = other.ReponseExercice;
			CacheExercice = other.CacheExercice;
			InfoExercice = other.InfoExercice;
        }

        public ExerciceSimulation(string titre, string dossier, string auteur, string cache, string enonce, string reponse) : base(titre, dossier, auteur, cache)
        {
            EnonceExercice = enonce;
            ReponseExercice = reponse;
			CacheExercice = "";
        }
		#endregion constructeurs

		#region méthodes
        public override bool PrepareToSave()
        {
            // The base result is ignored, so this override always reports success.
            base.PrepareToSave();
            return true;
        }
		#endregion méthodes
	}
}
