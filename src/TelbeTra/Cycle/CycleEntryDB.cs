/*
 * Loads a catalytic-cycle diagram from three delimited strings into positioned items and
 * connectors. Initialise turns each 3D record into a complex item with a box, geometry, metal and
 * ligands, each label record into a text item, and each connection record into a connector with
 * two ids and two positions. Complex items go into Items first and labels after them, each in
 * string order. The two item kinds share Left, Top, Width and Height through CycleItemBase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Simulation;

namespace TelbeTra.Cycle
{
    public class CycleEntryDB : ExerciceSimulation
    {
        /// <summary>
        /// Holds the complexes first and then the labels, in the order of their records.
        /// </summary>
        public List<CycleItemBase> Items;
        public List<CycleConnector> Connectors;


        public CycleEntryDB()
            : base()
        {
            Items = new List<CycleItemBase>();
            Connectors = new List<CycleConnector>();
        }

        /// <summary>
        /// The new lists hold the same item and connector objects as the source.
        /// </summary>
        public CycleEntryDB(CycleEntryDB other)
            : base(other)
        {
            Items = new List<CycleItemBase>(other.Items);
            Connectors = new List<CycleConnector>(other.Connectors);
        }

        /// <summary>
        /// Initialise le cycle à partir de la base quasi-mol conçue avec CS Quick.
        /// </summary>
        public bool Initialise(string name, string cplx3D, string label, string connection)
        {
            // Never set to false, so a bad record ends the method with an exception rather than a
            // false result.
            bool ret = true;

            Titre = name;

            // The lists are replaced before parsing. If a record fails, they keep the items added
            // before it.
            Items = new List<CycleItemBase>();
            Connectors = new List<CycleConnector>();

            // An empty string still yields one empty record, whose first field fails double.Parse,
            // so each of the three strings needs at least one record.
            var items3D = cplx3D.Split('_');
            foreach(var item in items3D){
                // Fields 0 to 7 are read without a check, so a record with fewer fields throws.
                var args = item.Split('#');
                var _item = new CycleComplexe3DItem();
                _item.Left = double.Parse(args[0]);
                _item.Top = double.Parse(args[1]);
                _item.Width = double.Parse(args[2]);
                _item.Height = double.Parse(args[3]);
                string geometrie = args[4];
                // An unlisted code leaves the AX6 set by the item constructor.
                switch(geometrie){
                    case "AX6"  : _item.GeometrieComplexe = GEOMETRIE_COMPLEXE.AX6; break;
                    case "AX5"  : _item.GeometrieComplexe = GEOMETRIE_COMPLEXE.AX5BiPyramide; break;
                    case "AX5BC": _item.GeometrieComplexe = GEOMETRIE_COMPLEXE.AX5PyramideBaseCarre; break;
                    case "AX4"  : _item.GeometrieComplexe = GEOMETRIE_COMPLEXE.AX4Tetra; break;
                    case "AX4P" : _item.GeometrieComplexe = GEOMETRIE_COMPLEXE.AX4Plan; break;
                    case "AX3"  : _item.GeometrieComplexe = GEOMETRIE_COMPLEXE.AX3; break;
                    case "AX3T" : _item.GeometrieComplexe = GEOMETRIE_COMPLEXE.AX3TShape; break;
                    case "AX2"  : _item.GeometrieComplexe = GEOMETRIE_COMPLEXE.AX2; break;
                }
                _item.M = args[5];
                _item.L1 = args[6];
                _item.L2 = args[7];
                // Missing trailing ligands keep the constructor's "L". The first Wilkinson record
                // has ten fields, so L3 and L4 are set and L5 and L6 stay "L".
                if(args.Count() > 8) _item.L3 = args[8];
                if (args.Count() > 9) _item.L4 = args[9];
                if (args.Count() > 10) _item.L5 = args[10];
                if (args.Count() > 11) _item.L6 = args[11];

                Items.Add(_item);
            }

            // Each label record needs five fields, and extra fields are ignored.
            var itemsLabel = label.Split('_');
            foreach(var item in itemsLabel){
                var args = item.Split('#');
                var _item = new CycleLabelItem();
                _item.Left = double.Parse(args[0]);
                _item.Top = double.Parse(args[1]);
                _item.Width = double.Parse(args[2]);
                _item.Height = double.Parse(args[3]);
                _item.Label = args[4];
                Items.Add(_item);
            }

            var itemsCnx = connection.Split('_');
            foreach (var item in itemsCnx)
            {
                var args = item.Split('#');
                var _conn = new CycleConnector();
                // int.Parse throws on an empty or non-integer field. For example, "4#1#0#3" gives
                // IdSrc 4, IdDest 1, PosSrc 0 and PosDest 3.
                _conn.IdSrc = int.Parse(args[0]);
                _conn.IdDest = int.Parse(args[1]);
                _conn.PosSrc = int.Parse(args[2]);
                _conn.PosDest = int.Parse(args[3]);
                Connectors.Add(_conn);
            }

            return ret;
        }

    }

    /// <summary>
    /// Links two items by id, with a position at each end. Values are stored as given, with no
    /// range check.
    /// </summary>
    public class CycleConnector
    {
        public int IdSrc{get;set;}
        public int IdDest{get;set;}
        public int PosSrc {get;set;}
        public int PosDest{get;set;}


        public CycleConnector(){}
        public CycleConnector(int idS,int idD,int posS,int posD)
        {
            IdSrc = idS;
            IdDest=idD;
            PosSrc=posS;
            PosDest=posD;
        }

        public CycleConnector(CycleConnector other)
        {
            IdSrc = other.IdSrc;
            IdDest=other.IdDest;
            PosSrc=other.PosSrc;
            PosDest=other.PosDest;
        }

    }

    /// <summary>
    /// Classe  décrivant un label graphique dans un schéma de type "cycle catalytique"
    /// </summary>
    public class CycleLabelItem : CycleItemBase
    {
        public string Label{get;set;}

        public CycleLabelItem()
            : base()
        {
            Label = "";
        }

        public CycleLabelItem(CycleLabelItem other)
            : base(other)
        {
            Label = other.Label;
        }

        /// <summary>
        /// The cache string is passed to the base class unchanged.
        /// </summary>
        public CycleLabelItem(string label, double left,double top,double width, double height, string cache="")
            : base(left, top, width, height, cache)
        {
            Label = label;
        }
    }

    /// <summary>
    /// Classe décrivant un complexe 3D dans un schéma de type "cycle catalytique"
    /// </summary>
    public class CycleComplexe3DItem : CycleItemBase
    {
        /// <summary>
        /// Géométrie du complexe
        /// </summary>
        public GEOMETRIE_COMPLEXE GeometrieComplexe { get; set; }

        /// <summary>
        /// Métal 
        /// </summary>
        public string M { get; set; }

        /// <summary>
        /// Leaving group n°1
        /// </summary>
        public string L1 { get; set; }

        /// <summary>
        /// Leaving group n°2
        /// </summary>
        public string L2 { get; set; }

        /// <summary>
        /// Leaving group n°3 (souvent non défini!)
        /// </summary>
        public string L3 { get; set; }

        /// <summary>
        /// Leaving group n°4 (souvent non défini!)
        /// </summary>
        public string L4 { get; set; }

        /// <summary>
        /// meaving group n°5 (souvent non défini!)
        /// </summary>
        public string L5 { get; set; }
        /// <summary>
        /// meaving group n°6 (souvent non défini!)
        /// </summary>
        public string L6 { get; set; }

        /// <summary>
        /// Charge électrique globale du complexe
        /// </summary>
        public int Charge { get; set; }
        

        /// <summary>
        /// Defaults to an AX6 complex of metal "M" with six "L" ligands and charge 0. Initialise
        /// relies on these for the fields its records omit.
        /// </summary>
        public CycleComplexe3DItem()
        {
            GeometrieComplexe = GEOMETRIE_COMPLEXE.AX6;
            M = "M";
            L1 = "L";
            L2 = "L";
            L3 = "L";
            L4 = "L";
            L5 = "L";
            L6 = "L";
            Charge=0;
        }

        public CycleComplexe3DItem(CycleComplexe3DItem other)
            : base(other)
        {
            GeometrieComplexe = other.GeometrieComplexe;
            M = other.M;
            L1 = other.L1;
            L2 = other.L2;
            L3 = other.L3;
            L4 = other.L4;
            L5 = other.L5;
            L6 = other.L6;
            Charge = other.Charge;
        }

        public CycleComplexe3DItem(GEOMETRIE_COMPLEXE geometrie, string m, string l1, string l2, string l3,string l4, string l5, string l6, int charge,
                                    double left, double top, double width, double height, string cache = "")
            : base(left, top, width, height, cache)
        {
            GeometrieComplexe = geometrie ;
            M = m ;
            L1 = l1 ;
            L2 = l2 ;
            L3 = l3 ;
            L4 = l4 ;
            L5 = l5 ;
            L6 = l6 ;
            Charge = charge;
        }

        /// <summary>
        /// Each read builds a new Complexe from the current fields, so editing the returned object
        /// does not change this item unless it is assigned back.
        /// </summary>
        public Complexe Complexe
        {
            get {
                return new Complexe(GeometrieComplexe, M, L1, L2, L3, L4, L5, L6, Charge);
                    }
            set {
                GeometrieComplexe = value.GeometrieComplexe ;
                M = value.M ;
                L1 = value.L1 ;
                L2 = value.L2 ;
                L3 = value.L3 ;
                L4 = value.L4 ;
                L5 = value.L5 ;
                L6 = value.L6 ;
                }
        }
    }
}
