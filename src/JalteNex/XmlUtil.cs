/*
 * Builds an XmlSerializer for a type and sets its root element name through attribute overrides,
 * without changing the type's own attributes.
 */
using System;

using System.Xml.Serialization;


namespace JalteNex
{
    public static class XmlUtil
    {
        public static XmlSerializer getSerializer(string rootAttribute, Type typ)
        {
            XmlAttributeOverrides xOver = new XmlAttributeOverrides();
            XmlAttributes attrs = new XmlAttributes();
            attrs.XmlRoot = new XmlRootAttribute(rootAttribute);
            xOver.Add(typ, attrs);

            return new XmlSerializer(typ, xOver);
        }

    }
}
