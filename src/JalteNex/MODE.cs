/*
 * Defines three MODE values; ADMIN is 0, so an unassigned MODE reads as ADMIN.
 */
namespace JalteNex
{
    public enum MODE
    {
        ADMIN,
        PROF,
        ELEVE
    }
}
