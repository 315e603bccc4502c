/*
 * Draws a bond as a cylinder between two points and reports hover, left press and right press on
 * it to a Geometrie source, identified by its graphic index. Each constructor stores the end
 * points, builds a 10-segment cylinder whose diameter is twice Rayon, and sets it as
 * Visual3DModel. Hovering replaces the material with light gray. Leaving restores Couleur, the
 * material chosen at construction.
 */
using TelbeTra.Geometrie;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using HelixToolkit.Wpf;

namespace TelbeTra.Representation3D
{
    public class ADLiaison : ADElement3D
    {
        public Point3D Debut { get; set; }
        public Point3D Fin { get; set; }

        /// <summary>
        /// Rayon is never set here and stays 0, and both ends sit at the origin, so the cylinder
        /// has zero length and zero diameter and uses the base default blue material; source is
        /// null, so the mouse handlers only change the material.
        /// </summary>
        public ADLiaison()
        {
            Debut = new Point3D(0, 0, 0);
            Fin = new Point3D(0, 0, 0);

            var geometry = new GeometryModel3D();
            var meshBuilder = new MeshBuilder();
            meshBuilder.AddCylinder(Debut, Fin, 2 * Rayon, 10);
            geometry.Geometry = meshBuilder.ToMesh();
            geometry.Material = Couleur;
            this.Visual3DModel = geometry;
        }
        /// <summary>
        /// The source is stored through the base constructor as an object, so the mouse handlers
        /// must type-test it before calling back.
        /// </summary>
        public ADLiaison(Geometrie.Geometrie source, int indiceGraphique, Point3D pt1, Point3D pt2, double r, Color clr)
            : base(source, indiceGraphique, r, clr)
        {
            Debut = pt1;
            Fin = pt2;

            var geometry = new GeometryModel3D();
            var meshBuilder = new MeshBuilder();
            meshBuilder.AddCylinder(Debut, Fin, 2 * Rayon, 10);
            geometry.Geometry = meshBuilder.ToMesh();
            geometry.Material = Couleur;
            this.Visual3DModel = geometry;
        }
        public ADLiaison(Geometrie.Geometrie source, int indiceGraphique, double x1, double y1, double z1, double x2, double y2, double z2, double r, Color clr)
            : base(source, indiceGraphique, r, clr)
        {
            Debut = new Point3D(x1, y1, z1);
            Fin = new Point3D(x2, y2, z2);

            var geometry = new GeometryModel3D();
            var meshBuilder = new MeshBuilder();
            meshBuilder.AddCylinder(Debut, Fin, 2 * Rayon, 10);
            geometry.Geometry = meshBuilder.ToMesh();
            geometry.Material = Couleur;
            this.Visual3DModel = geometry;
        }

        /// <summary>
        /// Same as the coordinate constructor, but Couleur is built from a texture brush instead of
        /// a plain colour.
        /// </summary>
        public ADLiaison(Geometrie.Geometrie source, int indiceGraphique, double x1, double y1, double z1, double x2, double y2, double z2, double r, ImageBrush texture)
            : base(source, indiceGraphique, r, texture)
        {
            Debut = new Point3D(x1, y1, z1);
            Fin = new Point3D(x2, y2, z2);

            var geometry = new GeometryModel3D();
            var meshBuilder = new MeshBuilder();
            meshBuilder.AddCylinder(Debut, Fin, 2 * Rayon, 10);
            geometry.Geometry = meshBuilder.ToMesh();
            geometry.Material = Couleur;
            this.Visual3DModel = geometry;
        }
        /// <summary>
        /// The type test alone already rejects null, and the source is told that this bond index is
        /// now hovered.
        /// </summary>
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            if ((source != null) && (source is TelbeTra.Geometrie.Geometrie))
                ((TelbeTra.Geometrie.Geometrie)source).bondOver(indiceGraphique, true);

            (Visual3DModel as GeometryModel3D).Material = Materials.LightGray;
        }
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            if ((source != null) && (source is TelbeTra.Geometrie.Geometrie))
                ((TelbeTra.Geometrie.Geometrie)source).bondOver(indiceGraphique, false);

            (Visual3DModel as GeometryModel3D).Material = Couleur;
        }
        /// <summary>
        /// Unlike hover and right press, a left press is forwarded only when indiceGraphique is
        /// zero or more.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            if ((source != null) && (indiceGraphique >= 0))
                if (source is TelbeTra.Geometrie.Geometrie)
                    ((TelbeTra.Geometrie.Geometrie)source).bondCLicked(indiceGraphique);
        }

        /// <summary>
        /// Adds no behaviour beyond the base handler.
        /// </summary>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
        }

        /// <summary>
        /// The right press is forwarded for any index, negative ones included.
        /// </summary>
        protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseRightButtonDown(e);
            if ((source != null) && (source is TelbeTra.Geometrie.Geometrie))
                ((TelbeTra.Geometrie.Geometrie)source).bondRightClicked(indiceGraphique);
        }
    }
}
