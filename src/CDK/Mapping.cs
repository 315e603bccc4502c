namespace CDK
{
	/// <summary>
	/// The mapping commonly occurs for two <c>atoms</c>. This class supports the mapping
	/// between on atom and another.
	/// </summary>
	public class Mapping : ChemObject
	{
    private  ChemObject[] relation;
    /// <summary>
    /// If the <c>ChemObject</c> ia a kind of mapping toward another <c>ChemObject</c>
    /// these objects are returned in an array.
    /// </summary>
    /// <returns>Related <c>ChemObject</c> as an array</returns>
    public virtual ChemObject[] RelatedChemObjects
    {
      // This is the internal array and not a copy, so changing its elements changes the mapping.
      // It always has two slots.
      get{return (ChemObject[])relation;}
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="objectOne">new ChemObject</param>
    /// <param name="objectTwo">new ChemObject</param>
    public Mapping(ChemObject objectOne, ChemObject objectTwo)
    {
      // The order is kept, with objectOne at index 0 and objectTwo at index 1. Either slot may be
      // null.
      relation = new ChemObject[2];
      relation[0] = objectOne;
      relation[1] = objectTwo;
    }

	}
}
