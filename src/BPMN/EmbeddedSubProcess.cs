/*
 * Holds the subprocess's own elements apart from the pool's process, so a search or count must
 * look inside to reach them.
 */
using System.Collections.Generic;

namespace PrireNor.PM.BPMN
{
    /// <summary>
    /// A subprocess drawn with its own elements inside it.
    /// </summary>
    public class EmbeddedSubProcess : SubProcess
    {
        private List<GraphicalElement> graphicalElements;

        public List<GraphicalElement> GraphicalElements
        {
            get
            {
                // The list is created on first read, also after null was assigned, so the getter
                // never returns null.
                if (graphicalElements == null)
                {
                    graphicalElements = new List<GraphicalElement>();
                }
                return graphicalElements;
            }
            set { graphicalElements = value; }
        }
    }
}
