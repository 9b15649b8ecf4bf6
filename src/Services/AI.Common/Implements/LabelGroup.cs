/*
 * Maps score indices to label names; RegistLabel stores only the index and name, and a repeated
 * index throws.
 */
using System.Collections.Generic;

namespace AI.Common.Implements
{
    public class LabelGroup : Dictionary<int, string>
    {
        public LabelGroup(string groupName, List<System.Type> networkTypes)
        {
        }

        public void RegistLabel(int index, string labelName, LabelGroup subGroup)
        {
            Add(index, labelName);
        }
    }
}
