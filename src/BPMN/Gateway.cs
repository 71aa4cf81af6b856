/*
 * A gateway in a process; it adds nothing to FlowObject.
 */
namespace PrireNor.PM.BPMN
{
    public class Gateway : FlowObject
    {
    }
}
