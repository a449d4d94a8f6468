/*
 * Edits System.Xml.Schema object models in place. It flattens imported schemas into a root schema,
 * attaches enumeration and maxLength restrictions to simple types and adds attributes to an
 * element's complex type. It also adjusts occurrence and default settings, and detaches elements
 * from a parent sequence or choice. The element-adjusting methods return their argument so calls
 * can be chained.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;

namespace CommonLib
{
    public class XSDHelper
    {
        /// <summary>
        /// Works depth-first: an imported schema's own imports are merged first, then its items are
        /// appended to rootSchema, and each visited schema's Includes list is cleared so the root
        /// no longer points outward. Every Includes entry must be an XmlSchemaImport whose Schema
        /// is already loaded, or the cast or the recursion fails. The processed list is keyed on
        /// namespace, so each namespace is merged once, which also stops recursion on cyclic
        /// imports; a caller can pre-fill the list to skip namespaces.
        /// </summary>
        public static void ResolveExternal(XmlSchema rootSchema, XmlSchema curSchema, List<string> processed)
        {
            foreach (XmlSchemaObject externalItem in curSchema.Includes)
            {
                XmlSchemaImport external = (XmlSchemaImport)externalItem;
                if (!processed.Contains(external.Namespace))
                {
                    processed.Add(external.Namespace);

                    XmlSchema importedSchema = external.Schema;
                    ResolveExternal(rootSchema, importedSchema, processed);

                    foreach (XmlSchemaObject innerObj in importedSchema.Items)
                    {
                        rootSchema.Items.Add(innerObj);
                    }
                }
            }

            curSchema.Includes.Clear();
        }

        /// <summary>
        /// Replaces any existing content of the type with an xs:string restriction that allows only
        /// "Y" or "N"; a null type is ignored.
        /// </summary>
        public static void AddYNRestriction(XmlSchemaSimpleType aSchemaType)
        {
            if (aSchemaType != null)
            {
                XmlSchemaSimpleTypeRestriction restriction = new XmlSchemaSimpleTypeRestriction();
                aSchemaType.Content = restriction;

                restriction.BaseTypeName = new XmlQualifiedName("string", "http://www.w3.org/2001/XMLSchema");

                XmlSchemaEnumerationFacet enumeration = new XmlSchemaEnumerationFacet();
                enumeration.Value = "Y";
                restriction.Facets.Add(enumeration);

                enumeration = new XmlSchemaEnumerationFacet();
                enumeration.Value = "N";
                restriction.Facets.Add(enumeration);
            }
        }

        /// <summary>
        /// Works like AddYNRestriction but with caller-supplied values; an empty list gives a
        /// restriction with no enumeration facets, and a null list throws.
        /// </summary>
        public static void AddValueRestriction(XmlSchemaSimpleType aSchemaType, List<string> aValues)
        {
            if (aSchemaType != null)
            {
                XmlSchemaSimpleTypeRestriction restriction = new XmlSchemaSimpleTypeRestriction();
                aSchemaType.Content = restriction;

                restriction.BaseTypeName = new XmlQualifiedName("string", "http://www.w3.org/2001/XMLSchema");

                foreach (var wValue in aValues)
                {
                    XmlSchemaEnumerationFacet enumeration = new XmlSchemaEnumerationFacet();
                    enumeration.Value = wValue;
                    restriction.Facets.Add(enumeration);
                }
            }
        }

        /// <summary>
        /// The element's SchemaType must be an inline complex type; otherwise the cast yields null
        /// and adding the attribute throws. Without aOptional, Use is left at its default.
        /// </summary>
        public static XmlSchemaAttribute AddNewStringAttribute(XmlSchemaElement wNewElement, string aAttributeName, bool aOptional)
        {
            XmlSchemaComplexType wParentComplex = wNewElement.SchemaType as XmlSchemaComplexType;
            XmlSchemaAttribute wNewAttribute = new XmlSchemaAttribute();
            wNewAttribute.Name = aAttributeName;
            wNewAttribute.SchemaTypeName = new XmlQualifiedName("string", "http://www.w3.org/2001/XMLSchema");

            if (aOptional)
            {
                wNewAttribute.Use = XmlSchemaUse.Optional;
            }

            wParentComplex.Attributes.Add(wNewAttribute);
            return wNewAttribute;
        }

        /// <summary>
        /// Works like AddNewStringAttribute, but the attribute gets an empty inline simple type
        /// instead of xs:string; its content can then be set, for example through
        /// AddValueRestriction.
        /// </summary>
        public static XmlSchemaAttribute AddNewAttribute(XmlSchemaElement wNewElement, string aAttributeName, bool aOptional)
        {
            XmlSchemaComplexType wParentComplex = wNewElement.SchemaType as XmlSchemaComplexType;
            XmlSchemaAttribute wNewAttribute = new XmlSchemaAttribute();
            wNewAttribute.Name = aAttributeName;

            XmlSchemaSimpleType wSST = new XmlSchemaSimpleType();
            wNewAttribute.SchemaType = wSST;

            if (aOptional)
            {
                wNewAttribute.Use = XmlSchemaUse.Optional;
            }

            wParentComplex.Attributes.Add(wNewAttribute);
            return wNewAttribute;
        }

        public static XmlSchemaElement RemoveDefaults(XmlSchemaElement aElement)
        {
            aElement.DefaultValue = null;

            return aElement;
        }

        public static XmlSchemaElement OneAndOnly(XmlSchemaElement aElement)
        {
            aElement.MinOccurs = 1;
            aElement.MaxOccurs = 1;
            return aElement;
        }

        /// <summary>
        /// Only lowers MinOccurs; an element already at 0 is left unchanged.
        /// </summary>
        public static XmlSchemaElement RemoveMinOccurs(XmlSchemaElement aElement)
        {
            if (aElement.MinOccurs > 0)
            {
                aElement.MinOccurs = 0;
            }
            return aElement;
        }

        /// <summary>
        /// Sets maxOccurs to "unbounded" unless it already holds exactly that string.
        /// </summary>
        public static XmlSchemaElement MaxUnbounded(XmlSchemaElement aElement)
        {
            if (string.IsNullOrEmpty(aElement.MaxOccursString) || (!aElement.MaxOccursString.Equals("unbounded")))
            {
                aElement.MaxOccursString = "unbounded";
            }

            return aElement;
        }

        /// <summary>
        /// Returns the value of the first maxLength facet, or -1 when the type is null, its content
        /// isn't a restriction or it has no such facet; int.Parse throws on a non-integer facet
        /// value.
        /// </summary>
        public static int GetMaxLength(XmlSchemaSimpleType aSimpleType)
        {
            int aRetVal = -1;
            if (aSimpleType != null)
            {
                XmlSchemaSimpleTypeRestriction wRetriction = aSimpleType.Content as XmlSchemaSimpleTypeRestriction;
                if (wRetriction != null)
                {
                    foreach (var wFacet in wRetriction.Facets)
                    {
                        if (wFacet is XmlSchemaMaxLengthFacet)
                        {
                            aRetVal = int.Parse(((XmlSchemaMaxLengthFacet)wFacet).Value);
                            break;
                        }
                    }
                }
            }
            return aRetVal;
        }

        public static XmlSchemaSimpleType createStringType(string aName, int aMaxLength, string aPrefix, string aNamespace)
        {
            XmlSchemaSimpleType wNewSST = new XmlSchemaSimpleType()
            {
                Name = aName
            };
            // Registers the prefix and namespace pair on the type itself for when it is written
            // out.
            wNewSST.Namespaces.Add(aPrefix, aNamespace);

            XmlSchemaSimpleTypeRestriction wRestriction = new XmlSchemaSimpleTypeRestriction();
            wRestriction.BaseTypeName = new XmlQualifiedName("string", "http://www.w3.org/2001/XMLSchema");

            XmlSchemaMaxLengthFacet wMaxLengthFacet = new XmlSchemaMaxLengthFacet();
            wMaxLengthFacet.Value = aMaxLength.ToString();

            wRestriction.Facets.Add(wMaxLengthFacet);
            wNewSST.Content = wRestriction;

            return wNewSST;
        }

        public static XmlSchemaElement RemoveElement(XmlSchemaElement aElement)
        {
            try
            {
                // The name, or the ref name for a reference element, is used only in the failure
                // log.
                string wName = (!string.IsNullOrEmpty(aElement.Name)) ? aElement.Name : !string.IsNullOrEmpty(aElement.RefName.Name) ? aElement.RefName.Name : "";
                XmlSchemaObjectCollection wCollection = null;
                // Only sequence and choice parents are handled; any other parent type, or an
                // element missing from its parent's Items, is logged and left in place.
                if (aElement.Parent is XmlSchemaSequence)
                {
                    wCollection = ((XmlSchemaSequence)aElement.Parent).Items;
                }
                else if (aElement.Parent is XmlSchemaChoice)
                {
                    wCollection = ((XmlSchemaChoice)aElement.Parent).Items;
                }

                if (wCollection != null && wCollection.Contains(aElement))
                {
                    wCollection.Remove(aElement);
                }
                else
                {
                    Logger.WriteVerbose("Failed to remove element: " + wName + ".  Parent type was: " + aElement.Parent.GetType().Name);
                }
            }
            catch (Exception ex)
            {
                // Failures, including a null Parent, are logged verbosely and not rethrown; the
                // element is returned either way.
                Logger.WriteVerbose(ex.ToString());
            }
            return aElement;
        }
    }
}
