using Infragistics.Win.UltraWinTree;

namespace UI_API
{
    /// <summary>
    /// Tree Select Event 잠금 
    /// Tree에서 Node가 Expand가 되었을 경우, Parent를 Focus주는 현상 삭제
    /// </summary>
    class TreeEventLock
    {
        /// <summary>
        /// Parent노드를 Focus 못하게 막기
        /// </summary>
        /// <param name="sender">Treeview</param>
        public static void LockParentSelect(UltraTree sender)
        {
            try
            {
                // Both select events are switched off so that moving the selection to the parent
                // does not run the tree's select handlers.
                sender.EventManager.SetEnabled(TreeEventIds.AfterSelect, false);
                sender.EventManager.SetEnabled(TreeEventIds.BeforeSelect, false);

                // Only the first selected node is considered; with no selection nothing changes.
                if (sender.SelectedNodes.Count > 0)
                {
                    UltraTreeNode parentNode = sender.SelectedNodes[0];
                    if (parentNode.Parent != null)
                    {
                        parentNode.Parent.Selected = true;
                    }
                }
            }
            finally
            {
                // Re-enabled in finally so an exception while selecting cannot leave the tree's
                // select events permanently disabled.
                sender.EventManager.SetEnabled(TreeEventIds.AfterSelect, true);
                sender.EventManager.SetEnabled(TreeEventIds.BeforeSelect, true);
            }
        }
    }
}
