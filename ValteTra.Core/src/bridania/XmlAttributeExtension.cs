/*
 * Copies every attribute of an XML node into a dictionary keyed by the attribute's qualified name,
 * sized to the attribute count. Dictionary.Add throws if a name repeats.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace ValteTra.Core.bridania
{
    internal static class XmlAttributeExtension
    {
        internal static IDictionary<string, string> ToDictionary(this XmlAttributeCollection attributes)
        {
            IDictionary<string, string> returnDict = new Dictionary<string, string>(attributes.Count);
            foreach (XmlAttribute attribute in attributes)
            {
                returnDict.Add(attribute.Name, attribute.Value);
            }
            return returnDict;
        }
    }
}
