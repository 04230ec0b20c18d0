using System;
using System.Collections.Generic;

namespace LanroRen
{
    /// <summary>
    /// Records the edits made between BeginGroup and EndGroup as one named undo step
    /// </summary>
    public static class hkUndoSystem
    {
        private static string m_openGroup;

        /// <summary>
        /// Names of the recorded undo steps, oldest first
        /// </summary>
        public static readonly List<string> Steps = new List<string>();

        public static void BeginGroup(string name)
        {
            m_openGroup = name;
        }

        public static void EndGroup(string name)
        {
            if (name != m_openGroup)
            {
                throw new InvalidOperationException("EndGroup \"" + name + "\" does not close the open group");
            }
            Steps.Add(name);
            m_openGroup = null;
        }
    }
}
