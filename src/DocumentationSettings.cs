/*
 * Groups documentation settings for one element as a list of per-process settings. A copy shares
 * the element object, each process and each graphical element, but gets its own lists, because
 * CopyFrom clones every ProcessDocSettings. Adding or removing entries on a copy therefore does
 * not affect the original.
 */
using System;
using System.Collections.Generic;
using PrireNor.PM.Common;
using PrireNor.PM.BPMN;

namespace PrireNor.PM.CustomProperties
{
    [Serializable]
    public class DocumentationSettings : ICopiable, ICloneable
    {
        /*
         * Class constructors
         */
        public DocumentationSettings()
        {
        }

        public DocumentationSettings(DocumentationSettings prototype)
        {
            CopyFrom(prototype);
        }

        /*
         *  Class atributes
         */
        private object element;
        private List<ProcessDocSettings> settings;

        /*
         * Class properties
         */
        public object Element
        {
            get { return element; }
            set { element = value; }
        }

        /// <summary>
        /// Created on read, so callers can add to it without a null check; ExistSetting and
        /// HaveElements read the field and treat a list that was never created as empty.
        /// </summary>
        public List<ProcessDocSettings> Settings
        {
            get 
            {
                if (settings == null)
                {
                    settings = new List<ProcessDocSettings>();
                }
                return settings; 
            }
            set { settings = value; }
        }

        /// <summary>
        /// return true if this BPMN's diagram settings exist
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool ExistSetting(PrireNor.PM.BPMN.Object id)
        {
            // Compares each setting's Process.Id with id using ==, returning on the first match;
            // every setting is expected to have a Process, since a null one would throw here.
            if (settings != null)
            {
                foreach (ProcessDocSettings processDocSetting in settings)
                {
                    if (processDocSetting.Process.Id == id)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// True when at least one process setting lists an element; false when there are no
        /// settings or all of them are empty.
        /// </summary>
        public bool HaveElements()
        {
            if (settings != null)
            {
                foreach (ProcessDocSettings p in settings)
                {
                    if (p.Elements.Count > 0)
                        return true;
                }
            }
            return false;
        }

        public void CopyFrom(object obj)
        {
            DocumentationSettings prototype = obj as DocumentationSettings;
            if (prototype != null)
            {
                this.element = prototype.element; // it should be a reference.
                List<ProcessDocSettings> list = new List<ProcessDocSettings>();
                // Reading prototype.Settings creates an empty list on the prototype when it had
                // none, so copying never fails on a fresh instance.
                foreach (ProcessDocSettings elem in prototype.Settings)
                {
                    // Each item is cloned with its own element list.
                    list.Add((ProcessDocSettings)elem.Clone());
                }
                this.settings = list;
            }
        }

        public object Clone()
        {
            return new DocumentationSettings(this);
        }
    }
}
