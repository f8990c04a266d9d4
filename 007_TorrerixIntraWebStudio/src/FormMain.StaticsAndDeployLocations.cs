/*
 * Part of the main form: static state for the project, view path and single-instance handling,
 * plus menu, combo and tree handlers. The handlers act on the current selection in EXLVItems or
 * EXTVList, call into server document or wizard code, then refresh the view. Deployment-location
 * changes write the chosen id to ServerLogic.DeployId before a refresh. Handlers that can fail
 * mid-action do their refresh or busy reset in finally blocks, so the view and cursor state are
 * restored even if the action throws.
 */
using System;
using System.Windows.Forms;

using Torrerix.Base;
using Torrerix.IntraWeb.Studio.Wizards;
using Torrerix.IntraWeb.Studio.DB.Logic;

namespace Torrerix.IntraWeb.Studio
{
    public partial class FormMain : FormTemplateMain
    {

        #region Private Members

        private static string szViewPath = null;
        private static ServerLogic Logic = null;

        private static string strProjectFileName = null;
        public static string TempDir = "";

        /// <summary>
        /// Created once with the type, so all form instances share the same handler.
        /// </summary>
        private static SingleInstanceHandler singleInstance = new SingleInstanceHandler();

        private struct LVCOLUMN
        {
            public uint mask;
            public int fmt;
            public int cx;
            public string pszText;
            public int cchTextMax;
            public int iSubItem;
            public int iImage;
            public int iOrder;
        }

        #endregion

        #region Private Methods
        private void cboDeploymentLocations_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Changes made while the combo is disabled neither change DeployId nor trigger a
            // refresh.
            if (!cboDeploymentLocations.Enabled)
                return;

            // Matches by displayed name and stops at the first match; if no name matches, DeployId
            // keeps its old value but the refresh below still runs.
            foreach (ProjectTreeDS.DeploymentLocationRow location in ServerProject.FProjectTree.DeploymentLocation)
            {
                if (cboDeploymentLocations.Text == location.Name)
                {
                    ServerLogic.DeployId = location.DeploymentLocationID;
                    break;
                }
            }

            miRefresch_Click(sender, e);
        }

        private void menuMarkForDeployment_Click(object sender, System.EventArgs e)
        {
            // SetBusy pairs with SetIdle in finally, so the idle state returns even if marking a
            // document throws.
            SetBusy();
            try
            {
                for (int i = 0; i < EXLVItems.Items.Count; i++)
                {
                    if (EXLVItems.Items[i].Selected)
                    {
                        // Each list item's Tag must be a ServerDoc, or the cast throws.
                        ServerDoc doc = (ServerDoc)EXLVItems.Items[i].Tag;
                        doc.MarkForDeployment();
                    }
                }
            }
            finally
            {
                RefreshSelectedDocuments(false);
                SetIdle();
            }
        }


        private void menuTreeNewSkin_Click(object sender, System.EventArgs e)
        {
            NewSkin.ShowWizard(this.GetSelectedFolder());
            // Only the selected tree node is refilled so the new skin shows without a full
            // refresh.
            FillFolderNode(EXTVList.SelectedNode);
        }

        private void menuSkinNew_Click(object sender, System.EventArgs e)
        {
            try
            {
                NewSkin.ShowWizard(GetSelectedFolder());
            }
            finally
            {
                // Refreshes even if the wizard throws.
                miRefresch_Click(sender, e);
            }
        }

        private void menuPublicNowSkin_Click(object sender, System.EventArgs e)
        {
            GetSelectedDocItem().SetAsDefault();
            RefreshSelectedDocuments(true);
        }

        private void treeProject_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Skins folders cannot be renamed in the tree.
            if (GetSelectedFolder() != null && FolderIsASkinsFolder(GetSelectedFolder()))
                e.CancelEdit = true;
        }

        #endregion
    }

}
