/*
 * Names the element kinds that custom properties can be defined for: diagram, pool, lane, each
 * task, subprocess, gateway and event variant, data objects, flows and milestones. Import reads
 * the type names in a file back into these members, as the type="Lane" test input shows. Renaming
 * a member therefore changes which files can be read.
 */
namespace PrireNor.PM.BPMN
{
    /// <summary>
    /// The kinds of diagram element that custom properties are defined for; export writes the
    /// names and import reads them back.
    /// </summary>
    public enum ElementType
    {
        Diagram,
        Pool,
        Lane,
        NoneTask,
        UserTask,
        ServiceTask,
        ReceiveTask,
        SendTask,
        ScriptTask,
        ManualTask,
        ReferenceTask,
        EmbeddedSubProcess,
        ReusableSubProcess,
        ReferenceSubProcess,
        DataBasedGateway,
        EventBasedGateway,
        InclusiveGateway,
        ComplexGateway,
        ParallelGateway,
        NoneStart,
        MessageStart,
        TimerStart,
        ConditionalStart,
        SignalStart,
        MultipleStart,
        NoneEnd,
        MessageEnd,
        ErrorEnd,
        CancelEnd,
        CompensateEnd,
        SignalEnd,
        TerminateEnd,
        MultipleEnd,
        NoneIntermediate,
        MessageIntermediate,
        TimerIntermediate,
        CompensateIntermediate,
        ConditionalIntermediate,
        LinkIntermediate,
        SignalIntermediate,
        ErrorIntermediate,
        CancelIntermediate,
        MultipleIntermediate,
        DataObject,
        SequenceFlow,
        MessageFlow,
        Association,
        Milestone
    }
}
