using System;
using System.Windows.Forms;

namespace LanroRen
{
    /// <summary>
    /// Base of the scratch pads: each edits the selected node of one type
    /// </summary>
    public class hkScratchPadBase : UserControl
    {
        protected bool m_initializing;
        protected hkNodeRef m_nodeRef;
        private Type m_nodeType;
        private Action m_populate;
        private Action m_refresh;

        protected void Init(Type nodeType, hkScratchPadBar bar, Action populate, Action refresh)
        {
            m_nodeType = nodeType;
            m_populate = populate;
            m_refresh = refresh;
        }

        /// <summary>
        /// Points the pad at a node; a node of another type is not taken
        /// </summary>
        public void SetNode(object node)
        {
            if (!m_nodeType.IsInstanceOfType(node))
            {
                return;
            }
            bool same = m_nodeRef != null && m_nodeRef.QuickDeref(0) == node;
            m_nodeRef = new hkNodeRef(node);
            if (same)
            {
                m_refresh();
            }
            else
            {
                m_populate();
            }
        }
    }
}
