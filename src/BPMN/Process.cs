/*
 * Holds the top-level elements of a pool; the list is created on first read, even after null was
 * assigned, so callers can add to it without checks.
 */
using System.Collections.Generic;

namespace PrireNor.PM.BPMN
{
    /// <summary>
    /// The elements that a pool holds.
    /// </summary>
    public class Process
    {
        private List<GraphicalElement> graphicalElements;

        public List<GraphicalElement> GraphicalElements
        {
            get
            {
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
