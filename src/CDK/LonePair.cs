using System;

namespace CDK{
 /// <summary>
 /// Klasse für ein freies Elektronenpaar
 /// </summary>
 public class LonePair:ElectronContainer{
  // aktuell enthaltenes Atom
  protected Atom atom;
  public Atom Atom{
   get{return(atom);}
   set{atom=value;}
  }
  /// <summary>
  /// Konstruktor für ein ungepaartes Elektronenpaar
  /// </summary>
  public LonePair():base(){
   atom=null;
  }
  /// <summary>
  /// Konstruktor für Elektronenpaar für ein bestimmtes Atom
  /// </summary>
  /// <param name="a">Atom für das das Elektron sein soll</param>
  /// <appliesTo>Atom,Electron</appliesTo>
  public LonePair(Atom a):base(){
   atom=a;
  }

  /// <summary>
  /// Fragt ab, ob dieses Elektronenpaar mit dem angegebenen Atom verbunden ist.
  /// </summary>
  public bool contains(Atom atom){
   // The check uses ==, so a pair with no atom reports true when the argument is null.
   if(this.atom!=atom) return(false);
   return(true);
  }
  /// <summary>
  /// Stellt das Elektronenpaar als String dar
  /// </summary>
  public override string ToString(){
   string s="";
   s+="LonePair(";
    // A pair without an atom prints as "LonePair()".
    if (atom != null) s+=atom.ToString();
   s+=")";
   return(s);
  }

 }
}
