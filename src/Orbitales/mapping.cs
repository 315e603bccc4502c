/*
 * Declares the data types for building a surface from values on a three-dimensional grid: vertices
 * with position, normal and color, edges and triangles stored as vertex indices, and a parameter
 * record holding integer and double triples, options and delegates for values, colors and grid
 * coordinates. Parameter records can be chained through next.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using System.Windows.Media;

namespace Orbitales
{
    /// <summary>
    /// Valeur d'une fonction (orbitale numat) au point crd ; grad, s'il n'est pas null, reçoit son gradient.
    /// </summary>
    public delegate double ValueFunction(int numat, double[] crd, double[] grad);
    /// <summary>
    /// Couleur (r, g, b, a) d'un sommet de la surface pour la valeur value.
    /// </summary>
    public delegate void ColorFunction(double value, double[] color);
    /// <summary>
    /// Coordonnées crd du point (i, j, k) de la grille décrite par param.
    /// </summary>
    public delegate void GetCRDFunction(cs_param param, int i, int j, int k, double[] crd);

    public class obj_loc_data
    {
	/// <summary>
	/// crd has four slots, one more than a vertex position.
	/// </summary>
	public double[] crd;
	public Vector3D zdir;
        public Vector3D ydir;
        public int lock_count;
        public obj_loc_data()
        {
            this.crd = new double[4];
        }
    };

    public class cs_line
    {
        public int[] index;
        public cs_line()
        {
            this.index = new int[2];
        }
        /// <summary>
        /// Puts the smaller index first, so an edge found as [7, 3] becomes [3, 7] and matches the
        /// same edge found the other way; Egal and Inferieur compare ordered pairs, so edges should
        /// be arranged before comparing.
        /// </summary>
        public void Arrange()
        {
            if (this.index[0] > this.index[1])
            {
                int itmp = this.index[0];
                this.index[0] = this.index[1];
                this.index[1] = itmp;
            }
        }
        public bool Egal(cs_line p1)
        {
            if (this.index[0] != p1.index[0]) return false;
            if (this.index[1] != p1.index[1]) return false;
            return true;
        }
        /// <summary>
        /// Lexicographic: the first indices decide, then the second; [1, 2] is less than both [1,
        /// 5] and [2, 0].
        /// </summary>
        public bool Inferieur(cs_line p1)
        {
            if (this.index[0] != p1.index[0]) return this.index[0] < p1.index[0];
            if (this.index[1] != p1.index[1]) return this.index[1] < p1.index[1];
            return false;
        }
    };
    public class cs_line_comparer : System.Collections.Generic.IComparer<cs_line>
    {
        /// <summary>
        /// Returns 1 when x is lexicographically smaller, so a sort with this comparer puts larger
        /// pairs first: [1, 5] comes before [1, 2].
        /// </summary>
        public int Compare(cs_line x, cs_line y)
        {
            int result = 0;
            if (x.Egal(y))
            {
                result = 0;
            }
            else if (x.Inferieur(y))
            {
                result = 1;
            }
            else
            {
                result = -1;
            }
            return result;
        }
    };

    public class cs_triangle
    {
        public int[] index;
        public cs_triangle()
        {
            this.index = new int[3];
        }
    };

    public class cs_vertex
    {
        /// <summary>
        /// crd and normal hold three values; color holds four, the (r, g, b, a) layout a
        /// ColorFunction writes.
        /// </summary>
        public double[] crd, normal, color;
        public int id;
        public cs_vertex()
        {
            this.crd = new double[3];
            this.normal = new double[3];
            this.color = new double[4];
        }
        public void Render(bool normal_flag)
        {
        }
    }

    public class cs_param
    {
        public obj_loc_data data;
        public bool transparent;
        public bool wireframe;
        public int[] np;
        public double[] dim;
        public Object reff;
        public int numat;
        public ValueFunction vf1, vf2;
        public ColorFunction cf;
        public GetCRDFunction crd;
        public double svalue;
        public double cvalue;
        public double alpha;
        public double toler;
        public int maxc;
        public double expansion;
        public SolidColorBrush color;
        /// <summary>
        /// Links to another parameter record, forming a chain.
        /// </summary>
        public cs_param next;
        /// <summary>
        /// Allocates only data, np and dim; the delegates, color, reff and next stay null until
        /// set.
        /// </summary>
        public cs_param()
        {
            this.data = new obj_loc_data();
            this.np = new int[3];
            this.dim = new double[3];
        }
    }
}
