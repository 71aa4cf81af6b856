/*
 * An event in a process; it adds nothing to FlowObject.
 */
namespace PrireNor.PM.BPMN
{
    public class Event : FlowObject
    {
    }
}
