/*
 * Adds a display name to a custom property value and keeps it through copying and cloning.
 */
using System;
using PrireNor.PM.Common;

namespace PrireNor.PM.CustomProperties
{
    [Serializable]
    public class AttachmentPropertyValue : CustomPropertyValue
    {
        protected string displayName;

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        public AttachmentPropertyValue() : base()
        {}

        /// <summary>
        /// The body can stay empty because the base copy constructor calls the virtual CopyFrom,
        /// which dispatches to the override below, so displayName is copied along with content and
        /// id.
        /// </summary>
        public AttachmentPropertyValue(AttachmentPropertyValue prototype)
            : base(prototype)
        { }

        override public void CopyFrom(object obj)
        {
            base.CopyFrom(obj);
            AttachmentPropertyValue prototype = obj as AttachmentPropertyValue;
            if (prototype != null)
            {
                this.displayName = prototype.displayName;
            }
        }

        override public object Clone()
        {
            return new AttachmentPropertyValue(this);
        }
    }
}
