/*
 * Runs the custom-property library end to end from the command line. It builds two element-type
 * definitions, writes them to the file named by the single argument, reads that file into a second
 * manager, and prints what came back. It then builds a two-pool diagram and prints its XML element
 * count report. The printed definitions come only from the imported manager, so a field lost on
 * the way through the file shows up in the output. The exit code is 2 for a wrong argument count
 * and 0 after a full run.
 */
using System;
using System.Collections.Generic;

using PrireNor.PM.BPMN;
using PrireNor.PM.CustomProperties;

namespace PrireNor.PM.CustomProperties.Example
{
    /// <summary>
    /// Uses the library as the modelling program does: defines properties, exports and imports
    /// them, then prints the element count report of a small diagram.
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- <file>");
                return 2;
            }

            // Each definition is an Element that pairs an ElementType with the properties defined
            // for it; the manager's tests expect a second Element of the same type to be merged
            // into the first.
            CustomPropertyManager manager = new CustomPropertyManager();
            Element task = new Element();
            task.ElementType = ElementType.UserTask;
            CustomProperty cost = new CustomProperty();
            cost.Id = Guid.NewGuid();
            cost.Name = "Cost";
            cost.Description = "Cost of one run";
            cost.CustomPropertyType = CustomPropertyType.Number;
            task.CustomProperties.Add(cost);
            manager.AddElement(task);

            Element pool = new Element();
            pool.ElementType = ElementType.Pool;
            CustomProperty owner = new CustomProperty();
            owner.Id = Guid.NewGuid();
            owner.Name = "Owner";
            owner.Description = "Department that owns the process";
            // Combo is the kind that carries Options; Cost above has none, so its printed option
            // list is empty.
            owner.CustomPropertyType = CustomPropertyType.Combo;
            owner.Options.Add("Sales");
            owner.Options.Add("Billing");
            pool.CustomProperties.Add(owner);
            manager.AddElement(pool);

            // export and import share args[0], so the lines printed below show the definitions
            // after the round trip, not the objects built above.
            manager.export(args[0]);
            CustomPropertyManager imported = new CustomPropertyManager();
            imported.import(args[0]);

            Console.WriteLine("Definitions read back from " + args[0] + ":");
            foreach (Element element in imported.Elements)
            {
                foreach (CustomProperty cp in element.CustomProperties)
                {
                    // getCustomProperty searches all imported elements and gives null for an
                    // unknown id, but every id here comes from the same imported manager.
                    CustomProperty found = imported.getCustomProperty(cp.Id);
                    Console.WriteLine("  {0}: {1} ({2}) \"{3}\" options [{4}]", element.ElementType, found.Name,
                        found.CustomPropertyType, found.Description, string.Join(", ", found.Options));
                }
            }
            // This gathers one kind across every element type; only Owner is a Combo here.
            Console.WriteLine("Combo properties: " + imported.getCustomProperties(CustomPropertyType.Combo).Count);

            BusinessProcessDiagram diagram = new BusinessProcessDiagram();
            diagram.Name = "Diagram1";
            Pool sales = new Pool();
            sales.Name = "Sales";
            sales.ProcessRef.GraphicalElements.Add(new Event());
            sales.ProcessRef.GraphicalElements.Add(new Task());
            // Review's elements sit inside the subprocess, not in the pool's process, so only a
            // search that looks into embedded subprocesses reaches them.
            EmbeddedSubProcess review = new EmbeddedSubProcess();
            review.Name = "Review";
            review.GraphicalElements.Add(new Task());
            review.GraphicalElements.Add(new Task());
            review.GraphicalElements.Add(new Gateway());
            sales.ProcessRef.GraphicalElements.Add(review);
            sales.ProcessRef.GraphicalElements.Add(new Event());
            // main gets no Name; the counting tests expect such a pool to be reported under the
            // Messages.MainPool label.
            Pool main = new Pool();
            main.ProcessRef.GraphicalElements.Add(new Event());
            main.ProcessRef.GraphicalElements.Add(new Task());
            diagram.Pools.Add(sales);
            diagram.Pools.Add(main);

            List<BusinessProcessDiagram> diagrams = new List<BusinessProcessDiagram>();
            diagrams.Add(diagram);
            Console.WriteLine("Element count report:");
            // GetCount takes a list of diagrams and returns an XmlDocument; OuterXml prints the
            // whole report as one string.
            Console.WriteLine(new CountingElements().GetCount(diagrams).OuterXml);
            return 0;
        }
    }
}
