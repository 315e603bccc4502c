namespace Thermo
{
	/// <summary>
	/// cette classe correspond a une espece chimique et est accompagne 
	/// de ses donnees thermodynamiques.
	/// </summary>
	public class EspeceReactionNASA : DataThermoNASA
	{        

        #region Definition du champ N0
		public double N0
		{
			get;
			set;
		}

		// si ImposeUse == true, alors il faudra abserlument que la quantite N0
		// de cette espece soit utilisee pour la balance des especes du melange
		// reactionel. Par exemple : N2 apporte par l'air. 
		public bool ImposeUse {get;set;}
		#endregion

        #region Constructeurs
		public EspeceReactionNASA() : base()
		{
			// Both fields are reset explicitly even though they already hold their defaults, so a
			// new species starts with no initial amount and no imposed use.
			Effacer();
		}

		public EspeceReactionNASA(EspeceReactionNASA other) : base(other)
		{
			// Copies the amount and the flag on top of the base thermodynamic data.
			N0 = other.N0;
            ImposeUse = other.ImposeUse;
		}
        #endregion

		public void Effacer()
		{
			N0 = 0;
            ImposeUse = false;
        }  
	}
}
