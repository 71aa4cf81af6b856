namespace PrireNor.PM.Common
{
    /// <summary>
    /// An object whose fields can be copied from another instance.
    /// </summary>
    public interface ICopiable
    {
        void CopyFrom(object obj);
    }
}
