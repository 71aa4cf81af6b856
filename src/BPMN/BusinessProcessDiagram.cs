using System.Collections.Generic;

namespace PrireNor.PM.BPMN
{
    /// <summary>
    /// A diagram: its pools, each with the process it holds.
    /// </summary>
    public class BusinessProcessDiagram
    {
        private string name;
        private List<Pool> pools;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public List<Pool> Pools
        {
            get
            {
                if (pools == null)
                {
                    pools = new List<Pool>();
                }
                return pools;
            }
            set { pools = value; }
        }

        /// <summary>
        /// The top-level elements of all pools' processes, in a new list.
        /// </summary>
        public List<GraphicalElement> GetElements()
        {
            List<GraphicalElement> list = new List<GraphicalElement>();
            foreach (Pool pool in Pools)
            {
                list.AddRange(pool.ProcessRef.GraphicalElements);
            }
            return list;
        }

        /// <summary>
        /// The subprocesses among the top-level elements and, when nested is true, also those
        /// inside embedded subprocesses at any depth.
        /// </summary>
        public List<SubProcess> GetSubProcesses(bool nested)
        {
            List<SubProcess> list = new List<SubProcess>();
            AddSubProcesses(list, GetElements(), nested);
            return list;
        }

        private void AddSubProcesses(List<SubProcess> list, List<GraphicalElement> elements, bool nested)
        {
            foreach (GraphicalElement element in elements)
            {
                SubProcess subProcess = element as SubProcess;
                if (subProcess != null)
                {
                    list.Add(subProcess);
                    if (nested && subProcess is EmbeddedSubProcess)
                    {
                        AddSubProcesses(list, ((EmbeddedSubProcess)subProcess).GraphicalElements, true);
                    }
                }
            }
        }
    }
}
