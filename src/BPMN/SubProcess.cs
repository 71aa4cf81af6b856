/*
 * A flow object with a Name; base of EmbeddedSubProcess.
 */
namespace PrireNor.PM.BPMN
{
    public class SubProcess : FlowObject
    {
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}
