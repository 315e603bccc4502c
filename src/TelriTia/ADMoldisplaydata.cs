using System;
using System.Collections.Generic;
using System.Windows;
using EvroZa;
using JalteNex;
using System.Windows.Media;

namespace TelriTia
{
    public class ADMoldisplaydata
    {
        /// <summary>
        /// ptX and ptY form parallel lists of coordinates.
        /// </summary>
        private List<double> ptX; // toutes valeurs en coordonnées fixes
        private List<double> ptY;
        private Rect molrect;
        private Color colorBond;
        private Color colorAtom;
        private double zoom;
        private double rotation; // en degrés

        // accesseurs
        public double _zoom { set { zoom = value; } get { return zoom; } }
        public double _rotation { set { rotation = value; }
                                  get { return rotation; } }
        public List<double> _ptX { set { ptX = value; } get { return ptX; } }
        public List<double> _ptY { set { ptY = value; } get { return ptY; } }
        public Rect _molrect { set { molrect = value; } get { return molrect; } }
        public Color _colorBond { set { colorBond = value; } get { return colorBond; } }
        public Color _colorAtom { set { colorAtom = value; } get { return colorAtom; } }

        // constructeurs
        public ADMoldisplaydata() { CommonConstruct(); }
        public ADMoldisplaydata(ADMoldisplaydata other)
        {
            CommonConstruct();
            // The point lists are copied, so an undo entry keeps the points of its molecules, and
            // the colours are reset to black rather than copied.
            ptX = new List<double>(other.ptX);
            ptY = new List<double>(other.ptY);
            molrect = other.molrect;
            zoom = other.zoom;
            rotation = other.rotation;
        }
        public void CommonConstruct()
        {
            ptX = new List<double>();
            ptY = new List<double>();
            molrect = new Rect();
            colorBond = Colors.Black;
            colorAtom = Colors.Black;
            zoom = 1.0;
            rotation = 0.0;
        }

        public void OffsetRect(double dx, double dy)
        {
            molrect.Offset(dx, dy);
        }
        public double RotateMol(double dx, double dy)
        {
            double rotation_old = rotation;
            // The rotate handle sits at the top-right corner, above the centre (screen y grows
            // downward). Atan2 takes its arguments as (y, x), so the y offset goes with the
            // height and the x offset with the width; the angle grows clockwise on screen.
            double angle_old = 180 * Math.Atan2(-molrect.Height / 2, molrect.Width / 2) / Math.PI;
            double angle_new = 180 * Math.Atan2(dy - molrect.Height / 2, dx + molrect.Width / 2) / Math.PI;
            double d_angle = angle_new - angle_old;
            rotation = rotation + d_angle;
            while (rotation <= -180)  { rotation += 360; };

            return rotation_old;
        }
        /// <summary>
        /// Only drags along the main diagonal resize: both deltas non-negative grow the box and
        /// both non-positive shrink it, while mixed signs are ignored.
        /// </summary>
        public void ResizeMol(double dx, double dy)
        {
            double ax = 0.0;
            if (dx == 0.0 && dy == 0.0) return;
            if (dx <= 0.0 && dy <= 0.0)
                ax = - Math.Sqrt(dx*dx + dy*dy);
            else if (dx >= 0.0 && dy >= 0.0)
                ax = Math.Sqrt(dx*dx + dy*dy);
            else return;
            double Surface = molrect.Width*molrect.Height;
            // Shrinking happens only while the area exceeds 1000, which keeps the box from
            // collapsing. Zoom follows the linear scale, e.g. an area from 100 to 400 doubles it.
            if (ax > 0.0 || Surface > 1000)
            {
                molrect.Inflate(ax/2, ax/2);
                double Surface2 = molrect.Width * molrect.Height;
                zoom *= Math.Sqrt(Surface2/Surface);
            }
        }
    }
}
