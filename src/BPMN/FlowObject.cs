/*
 * Base of events, tasks, gateways and subprocesses; adds nothing.
 */
namespace PrireNor.PM.BPMN
{
    public class FlowObject : GraphicalElement
    {
    }
}
