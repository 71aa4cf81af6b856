/*
 * Counts events, gateways, subprocesses and tasks in a set of BPMN diagrams and returns the counts
 * as XML. GetCount passes each pool's process elements and each embedded subprocess to
 * countingElements, and SetItem writes each non-empty tally as an Item. A final Total item comes
 * from countingTotalElements, which adds the per-list tallies together with
 * ChangeDictionaryValues. The XML is built as text and parsed once at the end, so a malformed
 * fragment surfaces as an exception from LoadXml.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

using PrireNor.PM.BPMN;
using PrireNor.PM.Resources.CustomProperties;


namespace PrireNor.PM.CustomProperties
{
    /// <summary>
    /// The member names are the dictionary keys and the nameElement values in the XML, so renaming
    /// or adding a member changes both.
    /// </summary>
    public enum DocumentationElementType
    {
        Event,
        Gateway,
        SubProcess,
        Task
    }

    public class CountingElements
    {
        /// <summary>
        /// The output holds one Process item per pool, SubProcess items and a Model item named
        /// Total, and each is left out when its counts sum to zero; an empty diagram list gives
        /// just an empty Items root.
        /// </summary>
        public XmlDocument GetCount(List<BusinessProcessDiagram> diagrams)
        {
            StringBuilder xmlContent = new StringBuilder();

            //intializing xmlDocument        
            xmlContent.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            xmlContent.AppendFormat("<Items>");

            foreach (BusinessProcessDiagram diagram in diagrams)
            {
                // for all Pool in the Diagram
                foreach (Pool pool in diagram.Pools)
                {
                    Dictionary<string, int> dict = countingElements(pool.ProcessRef.GraphicalElements);
                    string preffixName;

                    //Main Pool
                    preffixName = pool.Name;
                    // An unnamed pool takes the localized main-pool label, so the item is still
                    // named as that label, " - " and the diagram name.
                    if (preffixName == null || preffixName == "")
                    {
                        preffixName = Messages.MainPool;
                    }


                    // if there are some countings return in dictionary
                    if (dict != null)
                    {
                        //loads in the xmlDocument the elements and countings
                        SetItem(xmlContent, dict, preffixName + " - " + diagram.Name, "Process");

                    }
                }

                //for each SubProcess with diagram parente on diagram
                foreach (SubProcess sProcess in diagram.GetSubProcesses(true))
                {
                    // Only embedded subprocesses are counted, here and in the total; other
                    // subprocess kinds produce no item.
                    if (sProcess is EmbeddedSubProcess)
                    {
                        Dictionary<string, int> dictSubProcess = countingElements(((EmbeddedSubProcess)sProcess).GraphicalElements);

                        //load in a xmlDocument the counting elements
                        if (dictSubProcess != null)
                        {
                            //loads in the xmlDocument the elements and countings
                            SetItem(xmlContent, dictSubProcess, sProcess.Name, "SubProcess");
                        }
                    }
                }

            }

            //Total Counting, help control form model
            Dictionary<string, int> dictTotal = countingTotalElements(diagrams);
            // The total is counted again from each diagram's GetElements() plus its embedded
            // subprocesses; it is not summed from the items written above.
            SetItem(xmlContent, dictTotal, "Total", "Model");

            xmlContent.AppendFormat("</Items>");
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlContent.ToString());

            return doc;

        }

        /// <summary>
        /// Writes one empty Element per entry, zeros included, so every Item lists all four kinds:
        /// {Event:1, Gateway:0, SubProcess:0, Task:2} gives four nodes with totalElements 1, 0, 0
        /// and 2.
        /// </summary>
        private void AddElements(StringBuilder xmlContent, Dictionary<string, int> dict)
        {
            if (dict != null)
            {
                foreach (KeyValuePair<string, int> entry in dict)
                {
                    xmlContent.AppendFormat("<Element nameElement=\"{0}\" totalElements=\"{1}\" >", entry.Key, entry.Value);
                    xmlContent.Append("</Element>");
                }
            }
        }

        /// <summary>
        /// Sums the counts first and writes nothing when the sum is 0; for the dictionary above it
        /// writes an Item with totalElements 3 around four Element nodes. Only the name is escaped,
        /// since type is always one of the fixed strings passed by GetCount.
        /// </summary>
        private void SetItem(StringBuilder xmlContent, Dictionary<string, int> dict, string name, string type)
        {
            int totalElements = 0;
            foreach (KeyValuePair<string, int> entry in dict)
            {
                totalElements += entry.Value;
            }

            if (totalElements > 0)
            {
                xmlContent.AppendFormat("<Item type=\"{0}\" name=\"{1}\" totalElements=\"{2}\">", type, System.Security.SecurityElement.Escape(name), totalElements);
                AddElements(xmlContent, dict);
                xmlContent.Append("</Item>");
            }
        }

        /// <summary>
        /// Puts a zero under each enum name; Add throws on a key that is already present, so the
        /// caller must pass a fresh, empty dictionary.
        /// </summary>
        private void InitializeDictionary(Dictionary<string, int> dict)
        {
            if (dict == null)
            {
                dict = new Dictionary<string, int>();
            }

            String[] names = Enum.GetNames(typeof(DocumentationElementType));
            foreach (string name in names)
            {
                dict.Add(name, 0);
            }
        }

        private Dictionary<string, int> countingTotalElements(List<BusinessProcessDiagram> diagrams)
        {
            Dictionary<string, int> dictResult = new Dictionary<string, int>();
            InitializeDictionary(dictResult);

            // for all BusinessProcesDiagram in the Model
            foreach (BusinessProcessDiagram diagram in diagrams)
            {
                dictResult = ChangeDictionaryValues(dictResult, countingElements(diagram.GetElements()));

                //for each SubProcess with diagram parente on diagram
                foreach (SubProcess sProcess in diagram.GetSubProcesses(true))
                {
                    if (sProcess is EmbeddedSubProcess)
                    {
                        dictResult = ChangeDictionaryValues(dictResult, countingElements(((EmbeddedSubProcess)sProcess).GraphicalElements));
                    }
                }
            }
            return dictResult;
        }

        /// <summary>
        /// Each flow object adds one to at most one key, tested in the order Event, Task,
        /// SubProcess, Gateway. Other elements are not counted, and the result always holds all
        /// four keys, even when they are zero.
        /// </summary>
        private Dictionary<string, int> countingElements(List<GraphicalElement> elements)
        {
            Dictionary<string, int> dictResult = new Dictionary<string, int>();
            InitializeDictionary(dictResult);
            
            // First, we are counting the number of each element of the diagram
            foreach (GraphicalElement element in elements)
            {
                if (element is FlowObject)
                {
                    if (element is Event && dictResult.ContainsKey(DocumentationElementType.Event.ToString()))
                    {
                        dictResult[DocumentationElementType.Event.ToString()] = dictResult[DocumentationElementType.Event.ToString()] + 1;
                    }
                    else if (element is Task && dictResult.ContainsKey(DocumentationElementType.Task.ToString()))
                    {
                        dictResult[DocumentationElementType.Task.ToString()] = dictResult[DocumentationElementType.Task.ToString()] + 1;
                    }
                    else if (element is SubProcess && dictResult.ContainsKey(DocumentationElementType.SubProcess.ToString()))
                    {
                        dictResult[DocumentationElementType.SubProcess.ToString()] = dictResult[DocumentationElementType.SubProcess.ToString()] + 1;
                    }
                    else if (element is Gateway && dictResult.ContainsKey(DocumentationElementType.Gateway.ToString()))
                    {
                        dictResult[DocumentationElementType.Gateway.ToString()] = dictResult[DocumentationElementType.Gateway.ToString()] + 1;
                    }
                }
            }

            return dictResult;
        }

        /// <summary>
        /// Adds dictAddValues into dictResult in place and returns the same dictionary, so Task:2
        /// plus Task:3 gives Task:5. Keys absent from either side are left as they are, and a null
        /// on either side returns dictResult unchanged.
        /// </summary>
        private Dictionary<string, int> ChangeDictionaryValues(Dictionary<string, int> dictResult, Dictionary<string,int> dictAddValues)
        {
            if (dictResult != null && dictAddValues != null)
            {
                String[] names = Enum.GetNames(typeof(DocumentationElementType));
                foreach (string name in names)
                {
                    if (dictResult.ContainsKey(name) && dictAddValues.ContainsKey(name))
                    {
                        dictResult[name] = dictResult[name] + dictAddValues[name];
                    }
                }
            }
            return dictResult;
        }
    }

}
