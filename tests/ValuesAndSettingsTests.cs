/*
 * Checks copying of property values and documentation settings. Clone keeps the runtime type and
 * every field, and CopyFrom from a plain value leaves an attachment's own DisplayName. A settings
 * clone shares the elements but not the lists that hold them.
 */
using System;
using PrireNor.PM.BPMN;
using Xunit;

namespace PrireNor.PM.CustomProperties.Tests
{
    public class ValuesAndSettingsTests
    {
        [Fact]
        public void CloneKeepsTypeContentIdAndDisplayName()
        {
            CustomPropertyValue value = new CustomPropertyValue();
            value.CustomPropertyId = Guid.NewGuid();
            value.Content = "text";
            // Clone returns the same runtime type, so a plain value stays a CustomPropertyValue.
            CustomPropertyValue copy = Assert.IsType<CustomPropertyValue>(value.Clone());
            Assert.Equal(value.CustomPropertyId, copy.CustomPropertyId);
            Assert.Equal("text", copy.Content);

            AttachmentPropertyValue attachment = new AttachmentPropertyValue();
            attachment.CustomPropertyId = Guid.NewGuid();
            attachment.Content = "c:/docs/manual.pdf";
            attachment.DisplayName = "Manual";
            // For the subclass, Clone must return an AttachmentPropertyValue that keeps
            // DisplayName as well as the base fields.
            AttachmentPropertyValue attachmentCopy = Assert.IsType<AttachmentPropertyValue>(attachment.Clone());
            Assert.Equal(attachment.CustomPropertyId, attachmentCopy.CustomPropertyId);
            Assert.Equal("c:/docs/manual.pdf", attachmentCopy.Content);
            Assert.Equal("Manual", attachmentCopy.DisplayName);
        }

        [Fact]
        public void AttachmentCopyFromAPlainValueCopiesContentAndIdAndKeepsDisplayName()
        {
            CustomPropertyValue value = new CustomPropertyValue();
            value.CustomPropertyId = Guid.NewGuid();
            value.Content = "new";
            AttachmentPropertyValue attachment = new AttachmentPropertyValue();
            attachment.DisplayName = "Manual";

            // The source has no DisplayName, so only the base fields are taken and "Manual" stays.
            attachment.CopyFrom(value);

            Assert.Equal(value.CustomPropertyId, attachment.CustomPropertyId);
            Assert.Equal("new", attachment.Content);
            Assert.Equal("Manual", attachment.DisplayName);
        }

        [Fact]
        public void DocumentationSettingsFindsProcessesAndCloneCopiesElementLists()
        {
            Pool pool = new Pool();
            ProcessDocSettings process = new ProcessDocSettings();
            process.Process = pool;
            DocumentationSettings settings = new DocumentationSettings();
            settings.Element = pool;
            settings.Settings.Add(process);

            // Ids compare by reference; pool.Id is created on first read and is the same object
            // after that, so it matches, while a new Object matches nothing.
            Assert.True(settings.ExistSetting(pool.Id));
            Assert.False(settings.ExistSetting(new PrireNor.PM.BPMN.Object()));
            // A setting whose Elements list is empty does not count as having elements.
            Assert.False(settings.HaveElements());
            process.Elements.Add(new Task());
            Assert.True(settings.HaveElements());

            // The clone keeps the same pool, makes new ProcessDocSettings with their own Elements
            // lists, and shares the elements inside, so adding to the copy leaves the original
            // with one.
            DocumentationSettings copy = (DocumentationSettings)settings.Clone();
            Assert.Same(pool, copy.Element);
            Assert.NotSame(process, copy.Settings[0]);
            Assert.Same(process.Elements[0], copy.Settings[0].Elements[0]);
            copy.Settings[0].Elements.Add(new Task());
            Assert.Equal(2, copy.Settings[0].Elements.Count);
            Assert.Single(process.Elements);
            Assert.True(copy.ExistSetting(pool.Id));
        }
    }
}
