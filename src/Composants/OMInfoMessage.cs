/*
 * Untyped message carrier holding an identifier, a target, a text and an arbitrary Info payload,
 * all set after construction through the properties.
 */
using System;
namespace Composants
{
    public class OMInfoMessage
    {
        public OMIdentifier Identifier { get; set; }
        public OMInfoMessageCible Cible { get; set; }

        public String Message { get; set; }

        public Object Info { get; set; }

        public OMInfoMessage()
        {

        }

    }
}
