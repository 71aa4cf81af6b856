/*
 * Holds one value of a custom property: the id of its definition and its content as text. Copying
 * goes through the virtual CopyFrom, which the copy constructor calls, so a subclass extends
 * copying by overriding CopyFrom and Clone.
 */
using System;
using PrireNor.PM.Common;

namespace PrireNor.PM.CustomProperties
{
    [Serializable]
    public class CustomPropertyValue : ICopiable, ICloneable
    {
        protected Guid customPropertyId;
        protected string content;

        public CustomPropertyValue()
        {
        }

        public CustomPropertyValue(CustomPropertyValue prototype)
        {
            CopyFrom(prototype);
        }

        public Guid CustomPropertyId
        {
            get { return customPropertyId; }
            set { customPropertyId = value; }
        }

        public string Content
        {
            get { return content; }
            set { content = value; }
        }

        /// <summary>
        /// Anything that is not a CustomPropertyValue, null included, leaves this instance
        /// unchanged.
        /// </summary>
        virtual public void CopyFrom(object obj)
        {
            CustomPropertyValue prototype = obj as CustomPropertyValue;
            if (prototype != null)
            {
                this.content = prototype.content;
                this.customPropertyId = prototype.customPropertyId;
            }
        }

        virtual public object Clone()
        {
            return new CustomPropertyValue(this);
        }
    }
}
