/*
 * Static catalogue of French help texts, with one read-only property per drawing or analysis tool.
 * Each text names the tool and then gives its mouse instructions. The lines inside each text are
 * separated by '\r' characters, not newlines, so the displaying control decides how they break.
 */
using System;

namespace Composants
{
    public static class GlobalHelpMessage
    {
        public static String Message_outil_zoom
        {
            get
            {
                // Zoom: a right click zooms, a left drag pans the view, and a left double click
                // restores the initial framing.
                return "Outil : ZOOM " + 
                    "\rClick droit pour zoomer." +
                    "\rCliquer (gauche) et déplacer le curseur pour déplacer la zone d'affichage." +
                    "\rDouble click (gauche) pour rétablir l'état initial.";
            }
        }



        public static String Message_outil_tangente
        {
            get
            {
                // Two-tangent tool: the first click anchors the first tangent and moving the
                // cursor orients it, then a second click anchors the second; yellow handles move
                // the control points afterwards.
                return "Outil : TANGENTES " +
                    "\rUn premier click (gauche) sur la courbe permet de placer le point d'ancrage de la première tangente, déplacer le curseur pour orienter la tangente" +
                    "\rUn second click sur la courbe permet de placer le point d'ancrage de la seconde tangente." +
                    "\rCliquer sur les rectangles jaunes permet ensuite de déplacer les points de contrôle.";
            }
        }



        public static String Message_outil_droite
        {
            get
            {
                // Line tool: a click sets the control point and moving the cursor draws the
                // segment; yellow handles adjust it later.
                return "Outil : DROITE " +
                    "\rCliquer (gauche) pour positionner le point de contrôle de la droite puis déplacer le curseur pour tracer le segment de droite." +
                    "\rCliquer sur les rectangles jaunes permet ensuite de déplacer les points de contrôle.";
            }
        }



        public static String Message_outil_pente
        {
            get
            {
                // Single-tangent tool, using the same click-then-move gesture as the line tool;
                // its title is singular, unlike the two-tangent text.
                return "Outil : TANGENTE " +
                    "\rCliquer (gauche) pour positionner le point de contrôle de la tangente puis déplacer le curseur pour tracer la tangente." +
                    "\rCliquer sur les rectangles jaunes permet ensuite de déplacer les points de contrôle.";
            }
        }



        public static String Message_outil_rappels
        {
            get
            {
                // Guide-lines text, identical to Message_outil_rappel apart from the plural title.
                return "Outil : TRAITS DE RAPPEL" +
                    "\rCliquer (gauche) puis déplacer le curseur pour positionner le point de contrôle." +
                    "\rCliquer sur le rectangle jaune pour déplacer le point de contrôle.";
            }
        }


        public static String Message_outil_rappel
        {
            get
            {
                // Single guide line: click and move to place the one control point, then drag its
                // yellow handle to move it.
                return "Outil : TRAIT DE RAPPEL" +
                    "\rCliquer (gauche) puis déplacer le curseur pour positionner le point de contrôle." +
                    "\rCliquer sur le rectangle jaune pour déplacer le point de contrôle.";
            }
        }



        public static String Message_outil_texte
        {
            get
            {
                // Text tool: place the anchor, type the text in a dialog, then move it by its
                // handle.
                return "Outil : TEXTE" +
                    "\rCliquer (gauche) puis déplacer le curseur pour positionner le point de contrôle du texte affiché." +
                    "\rRemplir la boîte de dialogue poua afficher le texte souhaité" +
                    "\rCliquer sur le rectangle jaune pour déplacer le point de contrôle.";
            }
        }



        public static String Message_outil_regle
        {
            get
            {
                // Ruler: the top yellow handle changes its length and the middle one moves the
                // whole ruler.
                return "Outil : REGLE" +
                    "\rCliquer (gauche) puis déplacer le curseur pour positionner la règle." +
                    "\rCliquer sur le rectangle jaune du haut pour modifier la longueur de la règle" +
                    "\rCliquer sur le rectangle jaune du milieu pour déplacer la règle.";
            }
        }



        public static String Message_outil_picsrmn
        {
            get
            {
                // NMR peak tool: position the multiplet centre, describe multiplicity and
                // couplings in a dialog, then drag the handle to move it.
                return "Outil : PIC RMN" +
                    "\rCliquer (gauche) puis déplacer le curseur pour positionner le centre du massif." +
                    "\rCompléter la boite de dialogue pour décrire la multiplicité et les couplages." +
                    "\rCliquer sur le rectangle jaune pour déplacer le massif.";
            }
        }


        public static String Message_outil_courbe
        {
            get
            {
                // Curve tool: click for the first point and each intermediate point, and a double
                // click ends the curve.
                return "Outil : COURBE" +
                    "\rCliquer (gauche) pour le premier point, cliquer pour positionner les points intermédiaires, faîtes un double click pour terminer." +
                    "\rCliquer sur les rectangles jaunes pour modifier la courbe.";
            }
        }

        public static String Message_outil_segments
        {
            get
            {
                // Same gesture as the curve tool, but the handles edit the segments.
                return "Outil : SEGMENTS" +
                    "\rCliquer (gauche) pour le premier point, cliquer pour positionner les points intermédiaires, faîtes un double click pour terminer." +
                    "\rCliquer sur les rectangles jaunes pour modifier les segments de courbe.";
            }
        }

        public static String Message_outil_moments
        {
            get
            {
                // Moments tool: one click places the control point, and hovering over it shows the
                // results.
                return "Outil : MOMENTS" +
                    "\rCliquer (gauche) pour positionner le pont de contrôle." +
                    "\rPositionner le curseur sur le point de contrôle pour afficher les résultats.";
            }
        }

        public static String Message_outil_analysesThermiques
        {
            get
            {
                // Thermal analysis tool: a click places a control point that its yellow handle can
                // move.
                return "Outil : ANALYSE_THERMIQUE" +
                    "\rCliquer (gauche) pour positionner le pont de contrôle." +
                    "\rCliquer sur le rectangle jaune pour déplacer le point de contrôle";
            }
        }

        public static String Message_outil_ciseau
        {
            get
            {
                // Scissors: dragging selects a zone that stops being drawn, and the right-click
                // menu restores the initial graph.
                return "Outil : CISEAU" +
                    "\rCliquer (gauche) puis déplacer le curseur. La zone sélectionnée ne sera plus tracée." +
                    "\rLe menu contextuel (click droit) permettra de revenir au graphe initial";
            }
        }

        public static String Message_outil_couplage
        {
            get
            {
                // Coupling tool: click above one peak, then above another, and the coupling
                // constant is shown.
                return "Outil : COUPLAGE" +
                    "\rCliquer (gauche) puis déplacer le curseur à la vertical d'un pic." +
                    "\rCliquer à nouveau pour repérer l'autre pic." +
                    "\rLa constante de couplage est alors affichée";
            }
        }



    }
}
