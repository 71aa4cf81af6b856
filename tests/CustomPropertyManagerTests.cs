/*
 * Checks CustomPropertyManager: merging definitions by element type, a file round trip, reading a
 * hand-written attribute-form file, lookup by id or kind, and reading stored values. Property
 * gives each definition a fresh Guid, so ids never collide within a test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PrireNor.PM.BPMN;
using PrireNor.PM.Resources.CustomProperties;
using Xunit;

namespace PrireNor.PM.CustomProperties.Tests
{
    public class CustomPropertyManagerTests
    {
        private static Element Define(ElementType type, params CustomProperty[] properties)
        {
            Element element = new Element();
            element.ElementType = type;
            element.CustomProperties.AddRange(properties);
            return element;
        }

        /// <summary>
        /// The description is derived from the name, e.g. "Cost description", so the round trip can
        /// check it.
        /// </summary>
        private static CustomProperty Property(string name, CustomPropertyType type, params string[] options)
        {
            CustomProperty cp = new CustomProperty();
            cp.Id = Guid.NewGuid();
            cp.Name = name;
            cp.Description = name + " description";
            cp.CustomPropertyType = type;
            cp.Options.AddRange(options);
            return cp;
        }

        [Fact]
        public void AddElementMergesByTypeAndKeepsExistingSameNamedDefinition()
        {
            CustomPropertyManager manager = new CustomPropertyManager();
            // An empty manager reports no type, and GetElement gives null rather than throwing.
            Assert.False(manager.existElementType(ElementType.UserTask));
            Assert.Null(manager.GetElement(ElementType.UserTask));

            Element first = Define(ElementType.UserTask, Property("Cost", CustomPropertyType.Number));
            manager.AddElement(first);
            // Same type again: the existing "Cost" stays Number, the Text one is dropped, and only
            // "Owner" is appended.
            manager.AddElement(Define(ElementType.UserTask, Property("Cost", CustomPropertyType.Text), Property("Owner", CustomPropertyType.Text)));

            Assert.Single(manager.Elements);
            // The first instance is kept, not replaced, so references callers hold stay valid.
            Assert.Same(first, manager.GetElement(ElementType.UserTask));
            Assert.Equal(new[] { "Cost", "Owner" }, first.CustomProperties.Select(p => p.Name));
            Assert.Equal(CustomPropertyType.Number, first.CustomProperties[0].CustomPropertyType);
            Assert.True(manager.existElementType(ElementType.UserTask));
            Assert.False(manager.existElementType(ElementType.Pool));
        }

        [Fact]
        public void ExportThenImportThroughAFileBringsBackBothElementTypes()
        {
            CustomPropertyManager manager = new CustomPropertyManager();
            manager.AddElement(Define(ElementType.UserTask, Property("Cost", CustomPropertyType.Number)));
            manager.AddElement(Define(ElementType.Milestone, Property("Owner", CustomPropertyType.Combo, "Sales", "Billing")));
            // A real temp file makes export and import go through disk; finally deletes it even
            // when an assertion fails.
            string file = Path.GetTempFileName();
            try
            {
                manager.export(file);
                CustomPropertyManager imported = new CustomPropertyManager();
                imported.import(file);

                // Order survives the file, so index i pairs each original Element with its import.
                Assert.Equal(new[] { ElementType.UserTask, ElementType.Milestone }, imported.Elements.Select(e => e.ElementType));
                for (int i = 0; i < 2; i++)
                {
                    CustomProperty expected = manager.Elements[i].CustomProperties[0];
                    CustomProperty actual = Assert.Single(imported.Elements[i].CustomProperties);
                    Assert.Equal(expected.Id, actual.Id);
                    Assert.Equal(expected.Name, actual.Name);
                    Assert.Equal(expected.Description, actual.Description);
                    Assert.Equal(expected.CustomPropertyType, actual.CustomPropertyType);
                    // Options compare in order, so Sales before Billing must survive.
                    Assert.Equal(expected.Options, actual.Options);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ImportReadsTheAttributeFormAndRejectsAnotherRoot()
        {
            Guid id = Guid.NewGuid();
            string file = Path.GetTempFileName();
            try
            {
                // Fields given as attributes must be read too; with no Options element the import
                // still succeeds.
                File.WriteAllText(file, "<CustomPropertyManager><Element type=\"Lane\"><CustomProperties>"
                    + "<CustomProperty id=\"" + id + "\" name=\"Manual\" description=\"Work instructions\" type=\"File\" />"
                    + "</CustomProperties></Element></CustomPropertyManager>");
                CustomPropertyManager manager = new CustomPropertyManager();
                manager.import(file);
                CustomProperty cp = manager.GetElement(ElementType.Lane).CustomProperties.Single();
                Assert.Equal(id, cp.Id);
                Assert.Equal("Manual", cp.Name);
                Assert.Equal("Work instructions", cp.Description);
                // The file value File maps to the FileEmbedded member.
                Assert.Equal(CustomPropertyType.FileEmbedded, cp.CustomPropertyType);

                File.WriteAllText(file, "<Definitions />");
                // Any other root is refused with an ApplicationException carrying the
                // invalid-structure message.
                ApplicationException error = Assert.Throws<ApplicationException>(() => manager.import(file));
                Assert.Equal(Messages.CustomPropertiesFileInvalidStructure, error.Message);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void GetCustomPropertyFindsByIdAndGetCustomPropertiesByTypeAcrossElements()
        {
            CustomPropertyManager manager = new CustomPropertyManager();
            CustomProperty owner = Property("Owner", CustomPropertyType.Combo, "Sales");
            CustomProperty region = Property("Region", CustomPropertyType.Combo, "North");
            manager.AddElement(Define(ElementType.Pool, Property("Cost", CustomPropertyType.Number), owner));
            manager.AddElement(Define(ElementType.Lane, region));

            // The stored instance itself is returned, found across element types.
            Assert.Same(region, manager.getCustomProperty(region.Id));
            Assert.Null(manager.getCustomProperty(Guid.NewGuid()));
            // Results follow the order elements were added, Pool's Owner before Lane's Region; the
            // Number property Cost is left out.
            Assert.Equal(new[] { owner, region }, manager.getCustomProperties(CustomPropertyType.Combo));
            Assert.Empty(manager.getCustomProperties(CustomPropertyType.Date));
        }

        [Fact]
        public void GetCustomPropertyValueReturnsStoredContentOrEmpty()
        {
            CustomPropertyManager manager = new CustomPropertyManager();
            // With nothing stored the result is the empty string, not null.
            Assert.Equal(string.Empty, manager.GetCustomPropertyValue(Guid.NewGuid()));

            CustomPropertyValue value = new CustomPropertyValue();
            value.CustomPropertyId = Guid.NewGuid();
            value.Content = "42";
            // The value map is keyed by object; this entry holds an ArrayList instead of a value
            // list and must be skipped without failing the lookup.
            manager.ElementCustomProperties["not a list"] = new ArrayList();
            manager.ElementCustomProperties[new Task().Id] = new List<CustomPropertyValue> { value };

            // Content is found by property id alone, whatever element it is stored under.
            Assert.Equal("42", manager.GetCustomPropertyValue(value.CustomPropertyId));
            Assert.Equal(string.Empty, manager.GetCustomPropertyValue(Guid.NewGuid()));
        }
    }
}
