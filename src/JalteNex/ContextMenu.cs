/*
 * Builds WPF context-menu items that each carry, in their Tag, a command from a fixed list, the
 * object meant to handle it and an optional parameter. The enum names every command, grouped by
 * what the command acts on: graphs, molecules, pages, classifications, drawn annotations, atoms,
 * selections and planes. ContextMenuItem packs these three values into a ContextMenuTag. Code that
 * receives a clicked item can cast its Tag back to ContextMenuTag to recover them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Ink;

namespace JalteNex
{
    //L'entrée de chaque commande doit être différente, sinon on a des conflits
    public enum CONTEXT_MENU_COMMAND 
    {
        /// <summary>
        /// Members have no explicit values, so each takes its position counting from 0. Inserting a
        /// member shifts the number of every member after it, which matters wherever these numbers
        /// are stored or compared.
        /// </summary>
        copier_graphe,
        enregistrer_graphe,
        imprimer_graphe,
        ajouterDoc_graphe,
        dlog_graphe,
        graphe_NB,

        copier_mol,
        enregistrer_mol,
        imprimer_mol,
        ajouterDoc_molecule,
        optimiser,
        transferer,
        centrer,
        effacerSelections,
        newman,
        
        copier_page,
        enregistrer_page,
        imprimer_page,
        ajouterDoc_page,

        copier_classification,
        enregistrer_classification,
        imprimer_classification,

        supprimer_rappel,
        supprimer_rappels,

        supprimer_rappelVert,
        supprimer_rappelsVert,

        supprimer_rappelHoriz,
        supprimer_rappelsHoriz,

        supprimer_tangente,
        supprimer_tangentes,

        supprimer_droite,
        supprimer_droites,

        supprimer_pente,
        supprimer_pentes,

        supprimer_droiteHoriz,
        supprimer_droitesHoriz,

        supprimer_droiteVert,
        supprimer_droitesVert,

        supprimer_regle,
        supprimer_regles,

        modifier_label,
        supprimer_label,
        supprimer_labels,

        supprimer_massif,
        supprimer_massifs,
        modifier_massif,

        supprimer_courbe,
        supprimer_courbes,
        supprimer_point_courbe,
        ajouter_point_courbe,

        supprimer_segments,
        supprimer_segmentss,
        supprimer_point_segments,
        ajouter_point_segments,

        supprimer_moment,
        supprimer_moments,

        supprimer_analyseThermique,
        supprimer_analysesThermiques,

        supprimer_equationDroite,
        supprimer_equationDroites,

        supprimer_couplage,
        supprimer_couplages,

        supprimer_ciseau,
        supprimer_ciseaus,
       
        reset,

        colorier_atome_rouge,
        colorier_atome_bleu,
        colorier_atome_vert,
        colorier_atome_gris,
        colorier_atome_last,
        colorier_atome,
        effacer_atome,

        colorier_selection_rouge,
        colorier_selection_bleu,
        colorier_selection_vert,
        colorier_selection_gris,
        colorier_selection_last,
        colorier_selection,
        effacer_selection,

        supprimer_selections,

        colorier_plan_rouge,
        colorier_plan_bleu,
        colorier_plan_vert,
        colorier_plan_gris,
        colorier_plan_last,
        colorier_plan,
        effacer_plan,
        isoler_plan,
        scalper_plan,
        materialiser_plan,

        // Commandes que PageBase traite (dialogues DLG_*) sans qu'aucun menu ne les crée encore
        PARAMETRES_GRAPHE_SEL_COURBES,
        ROTATE_GAUCHE,
        PARAMETRES_MOL,
        PARAMETRE_DESSIN,
        PARAMETRES_MOL_MIN,
        DELETE_MOL,
        CREE_SEL_MOL_ACIDEBASE,
        CREE_SEL_MOL_FROM_NIST

    }

    /// <summary>
    /// As a struct, this value is boxed when assigned to Tag. Reading it back needs an unboxing
    /// cast to ContextMenuTag, and changing fields on that copy leaves the item's Tag unchanged.
    /// </summary>
    public struct ContextMenuTag
    {
        /// <summary>
        /// Selects the action the handler performs.
        /// </summary>
        public CONTEXT_MENU_COMMAND command;
        /// <summary>
        /// Object the command applies to; the helper stores it as given, so it may be null.
        /// </summary>
        public object owner;
        /// <summary>
        /// Extra value for the command, with no fixed type.
        /// </summary>
        public object param;
    }

    public static class ContextMenuHelp
    {
        /// <summary>Item de menu contextuel : son Tag porte la commande, l'objet qui la traite et son paramètre</summary>
        public static System.Windows.Controls.MenuItem ContextMenuItem(string header, CONTEXT_MENU_COMMAND command, object owner, object param)
        {
            // The string is stored as Header, which WPF accepts as any object and shows as the
            // item's text.
            return new System.Windows.Controls.MenuItem
            {
                Header = header,
                Tag = new ContextMenuTag { command = command, owner = owner, param = param }
            };
        }
    }
}
