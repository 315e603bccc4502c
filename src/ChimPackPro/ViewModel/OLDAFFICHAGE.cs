/*
 * Internal three-value enum: SEPARER = 0, SUPERPOSER = 1, FUSIONNER = 2.
 */
namespace ChimPackPro.ViewModel
{
    enum OLDAFFICHAGE
    {
        SEPARER,
        SUPERPOSER,
        FUSIONNER
    }
}
