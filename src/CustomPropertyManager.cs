/*
 * Holds custom property definitions grouped by BPMN element type, together with the values
 * assigned to them. import reads the definitions from an XML file into Elements, export writes
 * them back in the shape import accepts, and AddElement merges further definitions into an
 * existing type. Lookups scan Elements for definitions by id, property type or element type, while
 * GetCustomPropertyValue searches the value lists kept in ElementCustomProperties. Both
 * collections are created lazily by their properties, but several methods read the fields directly
 * and treat a collection that was never created as empty, without creating it.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using PrireNor.PM.BPMN;
using PrireNor.PM.Resources.CustomProperties;

namespace PrireNor.PM.CustomProperties
{
    [Serializable]
    public class CustomPropertyManager
    {
        /// <summary>
        /// Atributes
        /// </summary>
        private List<Element> elements;
        /// <summary>
        /// Values are read back as List&lt;CustomPropertyValue&gt;; an entry of any other type is
        /// skipped by GetCustomPropertyValue.
        /// </summary>
        private Hashtable elementCustomProperties;  // contains a list a customPropertiesValues by each element

        /// <summary>
        /// Properties
        /// </summary>
        public List<Element> Elements
        {
            // Creates the list on first read, so Elements never yields null; existElementType and
            // GetElement read the field instead and do not create it.
            get 
            {
                if (elements == null)
                {
                    elements = new List<Element>();
                }
                return elements; 
            }
            set { elements = value;}
        }

        public Hashtable ElementCustomProperties
        {
            // Created on first read; GetCustomPropertyValue reads the field directly, so a lookup
            // never creates the table.
            get 
            {
                if (elementCustomProperties == null)
                {
                    elementCustomProperties = new Hashtable();
                }
                return elementCustomProperties; 
            }
            set { elementCustomProperties = value; }
        }

        /// <summary>
        /// import cutomProperties definitions from a XML file in fileName, suppose that file schema it's corret ( it's validating other way)
        /// </summary>
        /// <param name="fileName"></param>
        public void import(string fileName)
        {
            // The catch only rethrows, so exceptions from loading, Guid parsing or a missing
            // attribute reach the caller unchanged, with their stack.
            try
            {
                List<Element> list = new List<Element>();
                if (File.Exists(fileName))
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver set, DTDs or external entities referenced by the file are
                    // not fetched while it loads.
                    doc.XmlResolver = null;
                    doc.Load(fileName);
                    // The root element must be CustomPropertyManager; any other root throws with
                    // the localized invalid-structure message.
                    XmlNode root = doc.SelectSingleNode("/CustomPropertyManager");

                    if (root == null)
                    {
                        throw new ApplicationException(Messages.CustomPropertiesFileInvalidStructure);
                    }
                    XmlNodeList xmlNodes = root.ChildNodes;
                    foreach (XmlNode currentNode in xmlNodes)
                    {
                        Element element = new Element();
                        // Each child is one element type. A missing type attribute throws here,
                        // and an unrecognized value maps to Diagram.
                        element.ElementType = processElementType(currentNode.Attributes["type"].Value);

                        //contains the Custom Properties Definitions
                        XmlNodeList customPropertyDefinitions = currentNode.ChildNodes[0].ChildNodes;
                        // The first child of each element node is taken as its CustomProperties
                        // container, by position rather than by name.
                        foreach (XmlNode customPropertyDefinition in customPropertyDefinitions)
                        {
                            CustomProperty cp = new CustomProperty();
                            // The id must be a Guid string; a malformed one throws FormatException
                            // and aborts the whole import, which leaves the existing definitions
                            // in place.
                            cp.Id = new Guid(customPropertyDefinition.Attributes["id"].Value);
                            // export writes name and description as child elements, not as
                            // attributes, so the files it saves take this branch. XmlDocument
                            // drops the whitespace that export puts between nodes
                            // (PreserveWhitespace defaults to false), so positions 0 and 1 are the
                            // name and the description, and FirstChild is their CDATA text.
                            if (customPropertyDefinition.Attributes["name"] == null)
                            {
                                //old version
                                cp.Name = customPropertyDefinition.ChildNodes[0].FirstChild.Value;
                            }
                            else
                            {
                                cp.Name = customPropertyDefinition.Attributes["name"].Value;
                            }

                            if (customPropertyDefinition.Attributes["description"] == null)
                            {
                                //old version
                                cp.Description = customPropertyDefinition.ChildNodes[1].FirstChild.Value;
                            }
                            else
                            {
                                cp.Description = customPropertyDefinition.Attributes["description"].Value;
                            }

                            // The text "File" reads as FileEmbedded and any unknown name reads as
                            // LongText; a missing type attribute throws.
                            cp.CustomPropertyType = processPropertyType(customPropertyDefinition.Attributes["type"].Value);
                            // some options
                            XmlNode options = customPropertyDefinition.SelectSingleNode("Options");
                            // Options may be absent. Each child's InnerText becomes one option, so
                            // the Option/value nesting written by export reads back as the plain
                            // value text.
                            if (options != null)
                            {
                                foreach (XmlNode o in options.ChildNodes)
                                {
                                    cp.Options.Add(o.InnerText);
                                }
                            }
                            element.CustomProperties.Add(cp);
                        }
                        list.Add(element);
                    }
                }

                // Definitions are replaced only when at least one element node was read, so a
                // missing file or an empty root leaves the previous Elements in place; otherwise
                // the old list is discarded, not merged.
                if (list.Count > 0)
                {
                    elements = list;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// export the actual CustomProperties Manager in xmlDocument with his presentation
        /// </summary>
        public XmlDocument export()
        {
            // Builds the document as text and parses it at the end, so LoadXml checks the result
            // for well-formedness; the catch only rethrows.
            try
            {
                StringBuilder xmlContent = new StringBuilder();

                //intializing xmlDocument        
                xmlContent.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");

                //for each element with custom properties loads one node !!

                xmlContent.Append("<CustomPropertyManager>");
                // Goes through the property, so a manager that was never filled still exports, as
                // an empty CustomPropertyManager root.
                foreach (Element element in Elements)
                {
                    // The type is the enum name, which processElementType maps back on import.
                    xmlContent.AppendFormat("<Element type=\"{0}\">", element.ElementType.ToString());
                    xmlContent.Append("<CustomProperties>");

                    foreach (CustomProperty customProperty in element.CustomProperties)
                    {
                        // Name, description and options go inside CDATA, so markup characters in
                        // them need no escaping; format indexes 0 to 3 are the id, name,
                        // description and type. The tabs and line breaks are for layout only and
                        // are dropped when LoadXml parses the text.
                        xmlContent.AppendFormat("\r\n" +
                            "\t\t\t\t\t\t\t<CustomProperty id=\"{0}\" type=\"{3}\">" + "\r\n" +
                            "\t\t\t\t\t\t\t\t<name><![CDATA[{1}]]></name>" + "\r\n" +
                            "\t\t\t\t\t\t\t\t<description><![CDATA[{2}]]></description>",
                            customProperty.Id.ToString(), customProperty.Name, customProperty.Description, customProperty.CustomPropertyType.ToString());
                        // An Options element is always written, empty when the property has no
                        // options; import then adds nothing.
                        xmlContent.Append("<Options>");
                        foreach (string option in customProperty.Options)
                        {
                            xmlContent.AppendFormat(
                                "\r\n" +
                                "\t\t\t\t\t\t\t\t<Option>" + "\r\n" +
                                "\t\t\t\t\t\t\t\t\t<value><![CDATA[{0}]]></value>" + "\r\n" +
                                "\t\t\t\t\t\t\t\t</Option>", option);
                        }
                        xmlContent.Append("</Options>");
                        // close CustomProperty childern
                        xmlContent.Append("</CustomProperty>");
                    }
                    xmlContent.Append("</CustomProperties>");
                    xmlContent.Append("</Element>");
                }

                xmlContent.Append("</CustomPropertyManager>");
                
                //inserts the document
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xmlContent.ToString());

                return doc;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// export the actual CustomProperties Manager in fileName, if it's exist overwritting
        /// </summary>
        /// <param name="fileName"></param>
        public void export(string fileName)
        {
            // Any exception from building the document or from saving the file propagates to the
            // caller.
            XmlDocument doc = export();
            doc.Save(fileName);
        }

        /// <summary>
        /// Return the CustomProperty 
        /// </summary>
        /// <param name="customPropertyId">CustomProperty Unique Id</param>
        /// <returns></returns>

        public CustomProperty getCustomProperty(Guid customPropertyId)
        {
            CustomProperty ret = null;
            // The break leaves only the inner loop, so later elements are still scanned and a
            // later property with the same id replaces an earlier match; the result is null when
            // no id matches.
            foreach (Element element in Elements)
            {
                foreach (CustomProperty customProperty in element.CustomProperties)
                {
                    if (customProperty.Id == customPropertyId)
                    {
                        ret = customProperty;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns a new list, empty when nothing matches, ordered by element and then by each
        /// element's properties; the definitions themselves are shared, not copied.
        /// </summary>
        public List<CustomProperty> getCustomProperties(CustomPropertyType type)
        {
            List<CustomProperty> list = new List<CustomProperty>();
            foreach (Element element in Elements)
            {
                foreach (CustomProperty customProperty in element.CustomProperties)
                {
                    if (customProperty.CustomPropertyType == type)
                    {
                        list.Add(customProperty);
                    }
                }
            }
            return list;
        }

        public Boolean existElementType(ElementType type) 
        {
            // Reads the field, so a query does not create the list; the first element with that
            // type is enough to return true.
            if (elements != null)
            {
                foreach (Element e in elements)
                {
                    if (e.ElementType == type)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public Element GetElement(ElementType type)
        {
            // Returns the first element of that type, or null when there is none or the list was
            // never created.
            if (elements != null)
            {
                foreach (Element e in elements)
                {
                    if (e.ElementType == type)
                    {
                        return e;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Merges by element type: for an existing type, each new property is added only when no
        /// property with that name exists yet. For example, an existing Task with Cost, merged with
        /// a new Task holding Cost and Owner, leaves Task with Cost and Owner, keeping the first
        /// Cost. A type not yet present is appended as the given instance, and its list is not
        /// copied.
        /// </summary>
        public void AddElement(Element newElement)
        {
            bool exist = false;
            foreach (Element element in Elements)
            {
                if (element.ElementType == newElement.ElementType)
                {
                    exist = true;
                    foreach (CustomProperty cp in newElement.CustomProperties)
                    {
                        // verify if already exist a customProperty with this name
                        if (!element.ExistCustomPropertyByName(cp))
                        {
                            element.CustomProperties.Add(cp);
                        }
                    }
                }
            }
            if (!exist)
            {
                Elements.Add(newElement);
            }
        }

        /// <summary>
        /// Returns the Content of the first value with that id across all value lists, and that
        /// content may itself be null. It returns string.Empty when the id is absent or the table
        /// was never created. Hashtable enumeration order is not specified, so if the same id is
        /// stored under several keys, which content is returned is not fixed.
        /// </summary>
        public String GetCustomPropertyValue(Guid id)
        {
            if (this.elementCustomProperties != null)
            {
                foreach (DictionaryEntry entry in this.elementCustomProperties)
                {
                    // Entries that are not a List<CustomPropertyValue> yield null here and are
                    // skipped.
                    List<CustomPropertyValue> list = entry.Value as List<CustomPropertyValue>;
                    if (list != null)
                    {
                        foreach (CustomPropertyValue cpv in list)
                        {
                            if (cpv.CustomPropertyId == id)
                            {
                                return cpv.Content;
                            }
                        }
                    }
                }
            }
            return string.Empty;
            
        }

        /// <summary>
        /// Maps the text written by export back to the enum. The matching is case-sensitive, and
        /// any other text, an empty string included, falls back to LongText rather than failing.
        /// </summary>
        private CustomPropertyType processPropertyType(string typeAsString)
        {
            switch (typeAsString)
            {
                case "LongText":
                    {
                        return CustomPropertyType.LongText;
                    }
                case "Text":
                    {
                        return CustomPropertyType.Text;
                    }
                case "Image":
                    {
                        return CustomPropertyType.Image;
                    }
                case "Date":
                    {
                        return CustomPropertyType.Date;
                    }
                case "Number":
                    {
                        return CustomPropertyType.Number;
                    }
                case "Check":
                    {
                        return CustomPropertyType.Check;
                    }
                case "Combo":
                    {
                        return CustomPropertyType.Combo;
                    }
                case "Radio":
                    {
                        return CustomPropertyType.Radio;
                    }
                case "FileLinked":
                    {
                        return CustomPropertyType.FileLinked;
                    }
                case "FileEmbedded":
                    {
                        return CustomPropertyType.FileEmbedded;
                    }
                // "File" is accepted as a second spelling of FileEmbedded.
                case "File":
                    {
                        return CustomPropertyType.FileEmbedded;
                    }
                case "Link":
                    {
                        return CustomPropertyType.Link;
                    }
            }
            return CustomPropertyType.LongText;
        }

        /// <summary>
        /// Maps each ElementType name written by export back to its member, with case-sensitive
        /// matching. Any unlisted text falls back to Diagram, so a new ElementType member needs a
        /// case here or it imports as a Diagram element.
        /// </summary>
        private ElementType processElementType(string elementTypeInString)
        {
            switch (elementTypeInString)
            {
                case "Diagram":
                    {
                        return ElementType.Diagram;
                    }
                case "Pool":
                    {
                        return ElementType.Pool;
                    }
                case "Lane":
                    {
                        return ElementType.Lane;
                    }
                case "NoneTask":
                    {
                        return ElementType.NoneTask;
                    }
                case "UserTask":
                    {
                        return ElementType.UserTask;
                    }
                case "ServiceTask":
                    {
                        return ElementType.ServiceTask;
                    }
                case "ReceiveTask":
                    {
                        return ElementType.ReceiveTask;
                    }
                case "SendTask":
                    {
                        return ElementType.SendTask;
                    }
                case "ScriptTask":
                    {
                        return ElementType.ScriptTask;
                    }
                case "ManualTask":
                    {
                        return ElementType.ManualTask;
                    }
                case "ReferenceTask":
                    {
                        return ElementType.ReferenceTask;
                    }
                case "EmbeddedSubProcess":
                    {
                        return ElementType.EmbeddedSubProcess;
                    }
                case "ReusableSubProcess":
                    {
                        return ElementType.ReusableSubProcess;
                    }
                case "ReferenceSubProcess":
                    {
                        return ElementType.ReferenceSubProcess;
                    }
                case "DataBasedGateway":
                    {
                        return ElementType.DataBasedGateway;
                    }
                case "EventBasedGateway":
                    {
                        return ElementType.EventBasedGateway;
                    }
                case "InclusiveGateway":
                    {
                        return ElementType.InclusiveGateway;
                    }
                case "ComplexGateway":
                    {
                        return ElementType.ComplexGateway;
                    }
                case "ParallelGateway":
                    {
                        return ElementType.ParallelGateway;
                    }
                case "NoneStart":
                    {
                        return ElementType.NoneStart;
                    }
                case "MessageStart":
                    {
                        return ElementType.MessageStart;
                    }
                case "TimerStart":
                    {
                        return ElementType.TimerStart;
                    }
                case "ConditionalStart":
                    {
                        return ElementType.ConditionalStart;
                    }
                case "SignalStart":
                    {
                        return ElementType.SignalStart;
                    }
                case "MultipleStart":
                    {
                        return ElementType.MultipleStart;
                    }
                case "NoneEnd":
                    {
                        return ElementType.NoneEnd;
                    }
                case "MessageEnd":
                    {
                        return ElementType.MessageEnd;
                    }
                case "ErrorEnd":
                    {
                        return ElementType.ErrorEnd;
                    }
                case "CancelEnd":
                    {
                        return ElementType.CancelEnd;
                    }
                case "CompensateEnd":
                    {
                        return ElementType.CompensateEnd;
                    }
                case "SignalEnd":
                    {
                        return ElementType.SignalEnd;
                    }
                case "TerminateEnd":
                    {
                        return ElementType.TerminateEnd;
                    }
                case "MultipleEnd":
                    {
                        return ElementType.MultipleEnd;
                    }
                case "NoneIntermediate":
                    {
                        return ElementType.NoneIntermediate;
                    }
                case "MessageIntermediate":
                    {
                        return ElementType.MessageIntermediate;
                    }
                case "TimerIntermediate":
                    {
                        return ElementType.TimerIntermediate;
                    }
                case "CompensateIntermediate":
                    {
                        return ElementType.CompensateIntermediate;
                    }
                case "ConditionalIntermediate":
                    {
                        return ElementType.ConditionalIntermediate;
                    }
                case "LinkIntermediate":
                    {
                        return ElementType.LinkIntermediate;
                    }
                case "SignalIntermediate":
                    {
                        return ElementType.SignalIntermediate;
                    }
                case "ErrorIntermediate":
                    {
                        return ElementType.ErrorIntermediate;
                    }
                case "CancelIntermediate":
                    {
                        return ElementType.CancelIntermediate;
                    }
                case "MultipleIntermediate":
                    {
                        return ElementType.MultipleIntermediate;
                    }
                case "DataObject":
                    {
                        return ElementType.DataObject;
                    }
                case "SequenceFlow":
                    {
                        return ElementType.SequenceFlow;
                    }
                case "MessageFlow":
                    {
                        return ElementType.MessageFlow;
                    }
                case "Association":
                    {
                        return ElementType.Association;
                    }
                case "Milestone":
                    {
                        return ElementType.Milestone;
                    }
            }
            return ElementType.Diagram;
        }
    }
}
