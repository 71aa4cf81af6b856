/*
 * A task in a process; it adds nothing to FlowObject.
 */
namespace PrireNor.PM.BPMN
{
    public class Task : FlowObject
    {
    }
}
