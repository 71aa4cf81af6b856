/*
 * Describes one custom property definition: an id, a name, a description, a value type and a list
 * of option strings. CustomPropertyManager fills these from XML and writes them back.
 */
using System;
using System.Collections.Generic;
using PrireNor.PM.Common;
using PrireNor.PM.Resources.CustomProperties;

namespace PrireNor.PM.CustomProperties
{
    public enum CustomPropertyType
    {
        /// <summary>
        /// The export writes these names as text, and processPropertyType maps them back, so any
        /// name it does not list imports as LongText.
        /// </summary>
        LongText, Text, Number, Date, Image, Combo, Radio, Check, FileEmbedded, FileLinked, Link
    };

    public class CustomProperty
    {
        protected Guid id;
        protected string name;
        protected string description;
        protected CustomPropertyType customPropertyType;
        protected List<string> options;

        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public CustomPropertyType CustomPropertyType
        {
            get { return customPropertyType; }
            set { customPropertyType = value; }
        }

        public List<String> Options
        {
            // Never returns null: a missing or null-assigned list is replaced by an empty one on
            // read, so import can Add to it directly.
            get 
            {
                if (options == null)
                {
                    options = new List<string>();    
                }
                return options; }
            set { options = value; }
        }
    }
}
