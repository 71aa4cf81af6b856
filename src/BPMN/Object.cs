namespace PrireNor.PM.BPMN
{
    /// <summary>
    /// Identity of a model element; ids are compared by reference.
    /// </summary>
    public class Object
    {
    }
}
