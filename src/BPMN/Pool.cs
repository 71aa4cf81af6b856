/*
 * A pool has a name and one Process holding its elements; ProcessRef creates that process on first
 * read, so elements can be added straight away.
 */
namespace PrireNor.PM.BPMN
{
    public class Pool : GraphicalElement
    {
        private string name;
        private Process processRef;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public Process ProcessRef
        {
            get
            {
                if (processRef == null)
                {
                    processRef = new Process();
                }
                return processRef;
            }
            set { processRef = value; }
        }
    }
}
