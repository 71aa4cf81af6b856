/*
 * Pairs a process element with the graphical elements selected for it. A copy shares the process
 * and every element but owns a new list, so DocumentationSettings can clone a set and change its
 * membership without touching the original.
 */
using System;
using System.Collections.Generic;
using PrireNor.PM.Common;
using PrireNor.PM.BPMN;

namespace PrireNor.PM.CustomProperties
{
    [Serializable]
    public class ProcessDocSettings : ICopiable, ICloneable
    {
        private GraphicalElement process;
        private List<GraphicalElement> elements;

        public GraphicalElement Process 
        {
            get { return process; }
            set { process = value; }
        }

        public List<GraphicalElement> Elements 
        {
            get 
            {
                if (elements == null)
                {
                    elements = new List<GraphicalElement>();
                }
                return elements; 
            }
            set { elements = value; }
        }

        public ProcessDocSettings()
        { 
        }

        public ProcessDocSettings(ProcessDocSettings prototype)
        {
            CopyFrom(prototype);
        }

        public void CopyFrom(object obj)
        {
            ProcessDocSettings prototype = obj as ProcessDocSettings;
            if (prototype != null)
            {
                // Reading prototype.Elements creates the prototype's list when it was null, so the
                // copy always gets a list of its own.
                this.elements = new List<GraphicalElement>(prototype.Elements); // the elements themselves stay references
                this.process = prototype.process; // it should be a reference
            }
        }

        public object Clone()
        {
            return new ProcessDocSettings(this);
        }
    }
}
