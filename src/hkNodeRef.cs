namespace LanroRen
{
    /// <summary>
    /// Reference to the selected node(s)
    /// </summary>
    public class hkNodeRef
    {
        private object[] m_nodes;

        public hkNodeRef(params object[] nodes)
        {
            m_nodes = nodes;
        }

        /// <summary>
        /// Returns the node at the index without checks
        /// </summary>
        public object QuickDeref(int index)
        {
            return m_nodes[index];
        }
    }
}
