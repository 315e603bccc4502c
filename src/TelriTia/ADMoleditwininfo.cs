/*
 * Holds the state of one molecule editor window: the molecule list, with display data kept in the
 * same order by molecule, undo and redo lists of snapshot nodes, the current selection, the last
 * hit-test result, the bond being drawn, mouse tracking values and the table of drawing tools.
 * Several typed list wrappers add a checked indexer whose setter appends when the index is out of
 * range. Initialise fills the tool table with the six tools in enum order and resets the document.
 * The copy constructors mostly copy references, so a copy shares lists and sub-objects with its
 * source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows;

namespace TelriTia 
{
    /// <summary>
    /// The declaration order matters: Initialise adds one tool per value in this same order, so the
    /// tool for a given value sits at the index equal to its numeric value, from SELECT at 0 to
    /// CHAINE at 5.
    /// </summary>
    public enum T { SELECT, ERASE, BOND, HETEROATOM, CYCLE, CHAINE}

    /// <summary>
    /// Describes one drawing tool: which element kinds it may pick (atoms, bonds, whole molecule),
    /// its help text and its cursor. The rotate and resize flags only change the cursor shown for
    /// the select tool.
    /// </summary>
    public class ADTool
    {
        // attributs
        private Cursor cursor;
        private bool select_atoms;
        private bool select_bonds;
        private bool select_mol;
        private bool select_rotate;
        private bool select_resize;
        private string helpstr;
        private T type;

        // accesseurs
        public Cursor _cursor
        {
            set { cursor = value; }
            get {
                // The getter recomputes the cursor from the tool type and stores it, so a value
                // assigned through the setter is overwritten for the listed types. For CHAINE no
                // case matches, and the last stored cursor is returned unchanged, which is null if
                // none was ever stored.
                switch (type)
                {
                    case T.SELECT:
                        // Rotate takes precedence over resize: with both flags set, the select
                        // tool shows the Help cursor.
                        if (select_rotate) cursor = Cursors.Help;
                        else { if (select_resize) cursor = Cursors.SizeAll;
                        else cursor = Cursors.Arrow; }
                        break;
                    case T.ERASE:   cursor = Cursors.Hand; break;
                    case T.BOND:
                    case T.HETEROATOM:
                    case T.CYCLE: cursor = Cursors.Cross; break;
                }
                return cursor;
            }
        }
        public bool _select_rotate { set { select_rotate = value; } get { return select_rotate; } }
        public bool _select_resize { set { select_resize = value; } get { return select_resize; } }
        public bool _select_atoms { set { select_atoms = value; } get { return select_atoms; } }
        public bool _select_bonds { set { select_bonds = value; } get { return select_bonds; } }
        public bool _select_mol { set { select_mol = value; } get { return select_mol; } }
        public string _helpstr { set { helpstr = value; } get { return helpstr; } }
        public T _type { set { type = value; } get { return type; } }

        // 3 constructeurs possibles
        public ADTool()
        {

        }
        /// <summary>
        /// The rotate and resize flags stay false here and are only set later through their
        /// properties.
        /// </summary>
        public ADTool(T typ, bool sel_at, bool sel_bond, bool sel_mol, string helpS)
        {
            type = typ;
            select_atoms = sel_at;
            select_bonds = sel_bond;
            select_mol = sel_mol;
            helpstr = helpS;          
        }
        /// <summary>
        /// select_rotate and select_resize are not copied, so the copy starts with both false.
        /// </summary>
        public ADTool(ADTool tool)
        {
            cursor = tool.cursor;
            select_atoms = tool.select_atoms;
            select_bonds = tool.select_bonds;
            select_mol = tool.select_mol;
            helpstr = tool.helpstr;
            type = tool.type;
        }

    };
    /// <summary>
    /// Result of the last hit test: the molecule, bond and atom indexes under the pointer, where -1
    /// means none (as ClearHitTest and Effacer set them), and whether the pointer is on the resize
    /// or rotate handle.
    /// </summary>
    public class ADMolht
    {
        // attributs
        private int mol;
        private int bond;
        private int atom;
        private bool inResize;
        private bool inRotate;

        // accesseurs
        public bool _inResize { set { inResize = value; } get { return inResize; } }
        public bool _inRotate { set { inRotate = value; } get { return inRotate; } }
        public int _mol { set { mol = value; } get { return mol; } }
        public int _bond { set { bond = value; } get { return bond; } }
        public int _atom { set { atom = value; } get { return atom; } }

        // constucteurs
        public ADMolht() {}
        public ADMolht(ADMolht molht){
            mol = molht.mol;
            bond = molht.bond;
            atom = molht.atom;
            inResize = molht.inResize;
            inRotate = molht.inRotate;
        } 
    };
    /// <summary>
    /// Selected atom and bond indexes within the molecule numbered mol. The indexes are stored as
    /// doubles.
    /// </summary>
    public class ADSelection
    {
        // attributs
        private int mol;
        private List<double> atoms; //indexes des atomes sélectionnés
        private List<double> bonds; //indexes des liaisons sélectionnées

        // accesseurs
        public int _mol { set { mol = value; } get { return mol; } }
        public List<double> _atoms { set { atoms = value; } get { return atoms; } }
        public List<double> _bonds { set { bonds = value; } get { return bonds; } }

        public ADSelection() { atoms = new List<double>(); bonds = new List<double>();}
        /// <summary>
        /// The second assignment to each list replaces the freshly created one, so the copy shares
        /// the atom and bond lists of sel, and a change made through one shows in the other.
        /// </summary>
        public ADSelection(ADSelection sel)
        {
            mol = sel.mol;
            atoms = new List<double>(); atoms = sel.atoms;
            bonds = new List<double>(); bonds = sel.bonds;
        }

    };
    /// <summary>
    /// State of a bond being drawn by dragging: the molecule and atom at each end, the two end
    /// points and whether it should currently be painted.
    /// </summary>
    public class ADTempbondinfo
    {
        // attributs
        private int startmol;
        private int endmol;
        private int startatom;
        private int endatom;
        private Point startpos;
        private Point endpos;
        private bool draw;

        // accesseurs
        public int _startmol { set { startmol = value; } get { return startmol; } }
        public int _endmol { set { endmol = value; } get { return endmol; } }
        public int _startatom { set { startatom = value; } get { return startatom; } }
        public int _endatom { set { endatom = value; } get { return endatom; } }
        public Point _startpos { set { startpos = value; } get { return startpos; } }
        public Point _endpos { set { endpos = value; } get { return endpos; } }
        public bool _draw { set { draw = value; } get { return draw; } }
        
        // constructeurs
        public ADTempbondinfo() {startpos = new Point(); endpos = new Point();}
        /// <summary>
        /// Point is a value type, so the copied positions do not change with tmpbond; the new
        /// Point() values made first are overwritten.
        /// </summary>
        public ADTempbondinfo(ADTempbondinfo tmpbond)
        {
            startpos = new Point(); endpos = new Point();
            startmol = tmpbond.startmol;
            endmol = tmpbond.endmol;
            startatom = tmpbond.startatom;
            endatom = tmpbond.endatom;
            startpos = tmpbond.startpos;
            endpos = tmpbond.endpos;
            draw = tmpbond.draw;
        }
    };
    public class ADToolArray : List<ADTool>
    {
        public ADToolArray() : base() { }

        /// <summary>
        /// Reading outside 0..Count-1 throws IndexOutOfRangeException, while writing there appends
        /// the value at the end instead: setting index 7 on a two-item list stores it at index 2.
        /// The indexer hides the List indexer rather than overriding it, so code that holds the
        /// object as a List&lt;ADTool&gt; gets the plain List behaviour.
        /// </summary>
        public new ADTool this[int i]
        {
            get
            {
                if (i >= 0 && i < this.Count) { return base[i]; }
                throw new IndexOutOfRangeException("Indice hors limites");
            }
            set
            {
                if (i >= 0 && i < this.Count) { base[i] = value; }
                else { this.Add(value); }
            }
        }
    }
    public class ADMoldisplaydataArray : List<ADMoldisplaydata>
    {
        public ADMoldisplaydataArray() : base() { }

        /// <summary>
        /// Same checked read and appending write as the ADToolArray indexer.
        /// </summary>
        public new ADMoldisplaydata this[int i]
        {
            get
            {
                if (i >= 0 && i < this.Count) { return base[i]; }
                throw new IndexOutOfRangeException("Indice hors limites");
            }
            set
            {
                if (i >= 0 && i < this.Count) { base[i] = value; }
                else { this.Add(value); }
            }
        }
    }
    public class ADSelectionArray : List<ADSelection>
    {
        public ADSelectionArray() : base() { }

        /// <summary>
        /// Same checked read and appending write as the ADToolArray indexer.
        /// </summary>
        public new ADSelection this[int i]
        {
            get
            {
                if (i >= 0 && i < this.Count) { return base[i]; }
                throw new IndexOutOfRangeException("Indice hors limites");
            }
            set
            {
                if (i >= 0 && i < this.Count) { base[i] = value; }
                else { this.Add(value); }
            }
        }
    }
    /// <summary>
    /// Undo or redo snapshot: a molecule list together with the display data of each molecule, in
    /// the same order.
    /// </summary>
    public class ADUndo_node
    {
        private TelbeTraList mol_list;
        private ADMoldisplaydataArray mddata;

        //accesseurs
        public TelbeTraList _mol_list { set { mol_list = value; } get { return mol_list; } }
        public ADMoldisplaydataArray _mddata { set { mddata = value; } get { return mddata; } }

        // constructeurs
        public ADUndo_node() { mddata = new ADMoldisplaydataArray(); }
        
        /// <summary>
        /// Both fields end up pointing to node's objects, so the new node shares them; the array
        /// created first is discarded.
        /// </summary>
        public ADUndo_node(ADUndo_node node)
        {
            mddata = new ADMoldisplaydataArray();
            mol_list = node.mol_list;
            mddata = node.mddata;
        }
    };
    public class ADUndo_nodeArray : List<ADUndo_node>
    {
        public ADUndo_nodeArray() : base() { }

        /// <summary>
        /// Same checked read and appending write as the ADToolArray indexer.
        /// </summary>
        public new ADUndo_node this[int i]
        {
            get
            {
                if (i >= 0 && i < this.Count) { return base[i]; }
                throw new IndexOutOfRangeException("Indice hors limites");
            }
            set
            {
                if (i >= 0 && i < this.Count) { base[i] = value; }
                else { this.Add(value); }
            }
        }
    }
    public class ADMoleditwininfo
    {
        // attributs
        private TelbeTraList mol_list;
        private ADMoldisplaydataArray mddata;
        private ADUndo_nodeArray undo;
        private ADUndo_nodeArray redo;
        /// <summary>
        /// Zero after CommonConstruct alone; Effacer sets it to 40.0.
        /// </summary>
        private double scale;
        private T tool;
        private ADSelectionArray selection;
        /// <summary>
        /// A separate count from the selection list; ClearSelection zeroes both together.
        /// </summary>
        private int Nselect;
        private ADMolht ht;
        private ADTempbondinfo tbi;
        private bool paint_numbers;
        private bool modified; // TRUE if the document has been modified
        private bool lbuttondown;
        private bool firstmove; // FALSE if this is the first mouse move
        private double lastx, lasty; // last mouse positions
        private ADToolArray tools;

        // accesseurs
        public TelbeTraList _mol_list { set { mol_list = value; } get { return mol_list; } }
        public ADMoldisplaydataArray _mddata { set { mddata = value; } get { return mddata; } }
        public ADUndo_nodeArray _undo { set { undo = value; } get { return undo; } }
        public ADUndo_nodeArray _redo { set { redo = value; } get { return redo; } }
        public double _scale { set { scale = value; } get { return scale; } }
        public T _tool { set { tool = value; } get { return tool; } }
        public ADSelectionArray _selection { set { selection = value; } get { return selection; } }
        public int _Nselect { set { Nselect = value; } get { return Nselect; } }
        public ADMolht _ht { set { ht = value; } get { return ht; } }
        public ADTempbondinfo _tbi { set { tbi = value; } get { return tbi; } }
        public bool _paint_numbers { set { paint_numbers = value; } get { return paint_numbers; } }
        public bool _modified { set { modified = value; } get { return modified; } }
        public bool _lbuttondown { set { lbuttondown = value; } get { return lbuttondown; } }
        public bool _firstmove { set { firstmove = value; } get { return firstmove; } }
        public double _lastx { set { lastx = value; } get { return lastx; } }
        public double _lasty { set { lasty = value; } get { return lasty; } }
        public ADToolArray _tools { set { tools = value; } get { return tools; } }


        // constructeurs
        public ADMoleditwininfo() { CommonConstruct(); }
        /// <summary>
        /// Copies references, not contents: the new object shares the molecule list, display data,
        /// undo and redo lists, tool table, selection, hit-test and bond objects with wininfo. The
        /// fresh objects made by CommonConstruct are replaced.
        /// </summary>
        public ADMoleditwininfo(ADMoleditwininfo wininfo)
        {
            CommonConstruct();
            mol_list = wininfo.mol_list;
            scale = wininfo.scale;
            tool = wininfo.tool;
            Nselect = wininfo.Nselect;
            ht = wininfo.ht;
            tbi = wininfo.tbi;
            paint_numbers = wininfo.paint_numbers;
            modified = wininfo.modified;
            lbuttondown = wininfo.lbuttondown;
            firstmove = wininfo.firstmove;
            lastx = wininfo.lastx;
            lasty = wininfo.lasty;
            mddata = wininfo.mddata;
            undo = wininfo.undo;
            redo = wininfo.redo;
            tools = wininfo.tools;
            selection = wininfo.selection;
        }

        /// <summary>
        /// Creates empty collections and sub-objects. Scalar fields keep their defaults, so scale
        /// is 0 and the hit-test indexes are 0 until Effacer sets them to 40.0 and -1.
        /// </summary>
        public void CommonConstruct()
        {
            mol_list = new TelbeTraList();
            mddata = new ADMoldisplaydataArray();
            undo = new ADUndo_nodeArray();
            redo = new ADUndo_nodeArray();
            selection = new ADSelectionArray();
            ht = new ADMolht();
            tbi = new ADTempbondinfo();
            tools = new ADToolArray();
        }

        /// <summary>
        /// Resets the document content only. The undo and redo lists, the selection and the tool
        /// table are left as they are.
        /// </summary>
        public void Effacer()
        {
            mddata.Clear();
            mol_list.Effacer();
            paint_numbers = false;
            ht._mol = ht._bond = ht._atom = -1; // aucun atome ou liaison sélectionné
            scale = 40.0;
        }

        /// <summary>
        /// deletemoldisplaydata must be called alongside TelbeTraList.delete_mol with the same index,
        /// or the display data drifts out of line with the molecules.
        /// </summary>
        public void deletemoldisplaydata(int n_mol) {
            // An index outside the display data is ignored without an error.
            if (n_mol >= 0 && n_mol < mddata.Count) { mddata.RemoveAt(n_mol); }
        }

        public void ClearSelection()
        {
            selection.Clear(); Nselect = 0;
        }
        public void ClearHitTest()
        {
            // Unlike ClearSelection, this only forgets what is under the pointer, including the
            // handle flags.
            ht._atom = ht._bond = ht._mol = -1;
            ht._inResize = false; ht._inRotate = false;
        }

        // charge les outils utilisés par le programme
        public void Initialise()
        {
            // Effacer runs first, so the document and hit test are reset before the tools are
            // rebuilt; tools.Clear keeps a second call from adding a second set of six.
            Effacer(); tools.Clear();
            tools.Add(new ADTool(T.SELECT, false, false, true, "Outil sélection"));
            tools.Add(new ADTool(T.ERASE, true, true,   false, "Cliquer pour effacer un atome ou une liaison"));
            tools.Add(new ADTool(T.BOND, true, true,    false, "Cliquer et déplacer pour tracer une liaison"));
            tools.Add(new ADTool(T.HETEROATOM, true, false, false, "Cliquer pour insérer un hétéroatome"));
            tools.Add(new ADTool(T.CYCLE, true, true,    false, "Cliquer et déplacer pour tracer un cycle"));
            tools.Add(new ADTool(T.CHAINE, true, true,    false, "Cliquer et déplacer pout tracer une chaîne d'atomes de carbone"));
            // BOND is the active tool after initialisation.
            tool = T.BOND;
        }
    };
}
