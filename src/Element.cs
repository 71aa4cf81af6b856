using System;
using System.Collections.Generic;
using PrireNor.PM.BPMN;

namespace PrireNor.PM.CustomProperties
{
    /// <summary>
    /// Groups the custom property definitions that apply to one diagram element type; the manager
    /// keeps at most one Element per type.
    /// </summary>
    [Serializable]
    public class Element
    {
        private ElementType elementType;
        private List<CustomProperty> customProperties;

        public ElementType ElementType
        {
            get { return elementType; }
            set { elementType = value; }
        }

        /// <summary>
        /// Never returns null: a missing list is created on first read, so callers can add without
        /// checking.
        /// </summary>
        public List<CustomProperty> CustomProperties
        {
            get
            {
                if (customProperties == null)
                {
                    customProperties = new List<CustomProperty>();
                }
                return customProperties;
            }
            set { customProperties = value; }
        }

        /// <summary>
        /// return true if a custom property with the same name already exists
        /// </summary>
        public bool ExistCustomPropertyByName(CustomProperty newProperty)
        {
            foreach (CustomProperty property in CustomProperties)
            {
                // Name match is ordinal and case-sensitive, so "Cost" and "cost" count as
                // different properties; a null name on either side throws.
                if (property.Name.CompareTo(newProperty.Name) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// return true if a custom property of the given type exists
        /// </summary>
        public bool ExistCustomPropertyByType(CustomPropertyType type)
        {
            foreach (CustomProperty property in CustomProperties)
            {
                if (property.CustomPropertyType == type)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// return the id of the custom property with the same name, or Guid.Empty
        /// </summary>
        public Guid GetIdCustomProperty(CustomProperty newProperty)
        {
            foreach (CustomProperty property in CustomProperties)
            {
                // Returns the first match by name, the same rule ExistCustomPropertyByName uses,
                // so a true there means a real id here.
                if (property.Name.CompareTo(newProperty.Name) == 0)
                {
                    return property.Id;
                }
            }
            return Guid.Empty;
        }
    }
}
