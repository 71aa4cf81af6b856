/*
 * Checks the XML report that CountingElements builds for a list of diagrams. The report has one
 * item per pool, named "pool - diagram", then one per embedded subprocess at any depth, then a
 * Total item. Each item carries totalElements and Element children keyed by nameElement with
 * per-kind counts.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using PrireNor.PM.BPMN;
using PrireNor.PM.Resources.CustomProperties;
using Xunit;

namespace PrireNor.PM.CustomProperties.Tests
{
    public class CountingElementsTests
    {
        /// <summary>
        /// Picks the per-kind child by its nameElement attribute and returns its count as text;
        /// when that kind is absent, SelectSingleNode yields null and reading Value throws.
        /// </summary>
        private static string Count(XmlElement item, string name)
        {
            return item.SelectSingleNode("Element[@nameElement='" + name + "']/@totalElements").Value;
        }

        [Fact]
        public void GetCountReportsEachPoolSubProcessAndTotal()
        {
            EmbeddedSubProcess inner = new EmbeddedSubProcess();
            inner.Name = "Inner";
            inner.GraphicalElements.Add(new Gateway());
            EmbeddedSubProcess review = new EmbeddedSubProcess();
            review.Name = "Review";
            review.GraphicalElements.Add(new Task());
            review.GraphicalElements.Add(inner);
            Pool sales = new Pool();
            sales.Name = "Sales";
            sales.ProcessRef.GraphicalElements.AddRange(new GraphicalElement[] { new Event(), new Task(), new Task(), review });
            Pool main = new Pool();
            main.ProcessRef.GraphicalElements.Add(new Event());
            Pool empty = new Pool();
            empty.Name = "Empty";
            // A pool whose only element is a plain GraphicalElement gets no item: the expected
            // names have no Empty entry.
            empty.ProcessRef.GraphicalElements.Add(new GraphicalElement());
            BusinessProcessDiagram diagram = new BusinessProcessDiagram();
            diagram.Name = "Diagram1";
            diagram.Pools.AddRange(new[] { sales, main, empty });

            XmlDocument report = new CountingElements().GetCount(new List<BusinessProcessDiagram> { diagram });

            List<XmlElement> items = report.DocumentElement.ChildNodes.Cast<XmlElement>().ToList();
            // Pools come in diagram order, the unnamed one under Messages.MainPool, then Review
            // and the nested Inner.
            Assert.Equal(new[] { "Sales - Diagram1", Messages.MainPool + " - Diagram1", "Review", "Inner", "Total" },
                items.Select(i => i.GetAttribute("name")));
            Assert.Equal(new[] { "Process", "Process", "SubProcess", "SubProcess", "Model" }, items.Select(i => i.GetAttribute("type")));
            // Only the four top-level elements count here; Review's Task and Inner count under
            // Review.
            Assert.Equal("4", items[0].GetAttribute("totalElements"));
            Assert.Equal("2", Count(items[0], "Task"));
            Assert.Equal("1", Count(items[0], "SubProcess"));
            Assert.Equal("1", Count(items[1], "Event"));
            Assert.Equal("1", Count(items[2], "SubProcess"));
            Assert.Equal("1", Count(items[3], "Gateway"));
            // 8 = Sales 4 + main 1 + Review 2 + Inner 1; the plain element in Empty adds nothing.
            Assert.Equal("8", items[4].GetAttribute("totalElements"));
            // Two tasks in Sales plus one inside Review.
            Assert.Equal("3", Count(items[4], "Task"));
        }

        [Fact]
        public void GetCountKeepsAmpersandAndQuoteInNames()
        {
            Pool pool = new Pool();
            pool.Name = "Sales & \"Billing\"";
            pool.ProcessRef.GraphicalElements.Add(new Task());
            BusinessProcessDiagram diagram = new BusinessProcessDiagram();
            diagram.Name = "Order <A>";
            diagram.Pools.Add(pool);

            XmlDocument report = new CountingElements().GetCount(new List<BusinessProcessDiagram> { diagram });

            // GetAttribute returns unescaped text, so &, quotes and angle brackets must come back
            // as written.
            Assert.Equal("Sales & \"Billing\" - Order <A>", ((XmlElement)report.DocumentElement.FirstChild).GetAttribute("name"));
        }
    }
}
