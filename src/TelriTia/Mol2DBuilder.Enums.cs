/*
 * Defines the 2D builder's shared enumerations for selection kinds, drawing tools, atom label
 * alignment, bond position, ring templates and actions, plus a struct holding log buffer sizes,
 * counts and text.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

using TelbeTra;
using EvroZa;


namespace TelriTia
{
    public enum SEL_ENCOURS { NULL = 0, ATOM = 1, BOND = 2, MOL = 3, FLECHE = 4, ARROW = 5 };

    /// <summary>
    /// Members after NULL count up from one, so SELECTION is 1 and ARROW is 12.
    /// </summary>
    public enum TOOL_BUILDER2D
    {
        NULL = 0,
        SELECTION,
        ERASE,  
        SIMPLE,
        DOUBLE,
        TRIPLE,
        UP, 
        DOWN,
        CYCLE,
        ATOME,
        CHAINE,
        FLECHE,
        ARROW
    };

    public enum ATOM_ALIGN { DEFAUT = 0, CENTER, LEFT_HORIZ, RIGHT_HORIZ, LEFT_ALIGN, RIGHT_ALIGN }
    public enum BOND_POS { PLAN = 0, UP, DOWN }

    /// <summary>
    /// Values count up from zero, so benzene is 9 and naphtalene is 18.
    /// </summary>
    public enum CYCLE
    {
        cyclopropane = 0, cyclobutane, cyclopentane, cyclohexane,
        cycloheptane, cyclooctane, rien3, cyclobutadiene, cyclopentadiene, benzene,
        rien7, rien8, epoxyde, rien4h, pyrole, pyridine, rien7h, rien8h, naphtalene
    };

    public enum BUILDER_ACTION { NONE = 0, EDIT_FORMULE }

    public struct struct_log
    {
        public int bufsize;
        public int bufinc;
        public int length;
        public int nlogs;
        public string buffer;
    }
}
