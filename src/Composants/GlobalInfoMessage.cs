/*
 * Fixed French status strings that report the success or failure of opening and saving a file,
 * prefixed "Validation :" or "Erreur :".
 */
using System;

namespace Composants
{
    public static class GlobalInfoMessage
    {

        public static String Message_open_good
        {
            get
            {
                return "Validation : ouverture du fichier";
            }
        }

        /// <summary>
        /// The failure texts use the same action wording as the success texts and differ only by
        /// the prefix.
        /// </summary>
        public static String Message_open_bad
        {
            get
            {
                return "Erreur : ouverture du fichier";
            }
        }

        public static String Message_save_good
        {
            get
            {
                return "Validation : enregistrement du fichier";
            }
        }

        public static String Message_save_bad
        {
            get
            {
                return "Erreur : enregistrement du fichier";
            }
        }

    }
}
