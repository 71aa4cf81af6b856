namespace PrireNor.PM.BPMN
{
    /// <summary>
    /// Any element drawn on a diagram.
    /// </summary>
    public class GraphicalElement
    {
        private Object id;

        /// <summary>
        /// Each element gets its own new id on first read.
        /// </summary>
        public Object Id
        {
            get
            {
                if (id == null)
                {
                    id = new Object();
                }
                return id;
            }
            set { id = value; }
        }
    }
}
