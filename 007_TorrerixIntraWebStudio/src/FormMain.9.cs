using System;
using System.Windows.Forms;

using Torrerix.Base;
using Torrerix.IntraWeb.Studio.Wizards;
using Torrerix.IntraWeb.Studio.DB.Logic;
using Torrerix.IntraWeb.Studio.DB.Logic.DataSetAdapters;

namespace Torrerix.IntraWeb.Studio
{
    public partial class FormMain : FormTemplateMain
    {

        #region Private Members

        private static string szViewPath = null;
        private static ServerLogic Logic = null;

        private static string strProjectFileName = null;
        public static string TempDir = "";

        private static SingleInstanceHandler mgr = new SingleInstanceHandler();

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
            if (!aeq.Enabled)
                return;

            foreach (ProjectTreeDS.DeploymentLocationRow location in ServerProject.FProjectTree.DeploymentLocation)
            {
                if (aeq.Text == location.Name)
                {
                    ServerLogic.DeployId = location.DeploymentLocationID;
                    break;
                }
            }

            cboDeploymentLocations_TextChanged(sender, e);
        }

        private void menuMarkForDeployment_Click(object sender, System.EventArgs e)
        {
            SetBusy();
            try
            {
                for (int i = 0; i < eb2ff4faeac3cdc5.Items.Count; i++)
                {
                    if (eb2ff4faeac3cdc5.Items[i].Selected)
                    {
                        ServerDoc doc = (ServerDoc)eb2ff4faeac3cdc5.Items[i].Tag;
                        doc.MarkForDeployment();
                    }
                }
            }
            finally
            {
                LoadDocuments(false);
                SetIdle();
            }
        }


        private void menuTreeNewSkin_Click(object sender, System.EventArgs e)
        {
            NewSkin.ShowWizard(this.SelectedNode());
            Reload(this.SelectedNode());
        }

        private void menuSkinNew_Click(object sender, System.EventArgs e)
        {
            try
            {
                NewSkin.ShowWizard(SkinsFolderOrSkinNode());
            }
            finally
            {
                cboDeploymentLocations_TextChanged(sender, e);
            }
        }

        private void menuPublicNowSkin_Click(object sender, System.EventArgs e)
        {
            SkinNode().SetAsDefault();
            LoadDocuments(true);
        }

        private void treeProject_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (SelectedNode() != null && checkForProgress(SelectedNode()))
                e.CancelEdit = true;
        }

        #endregion
    }

}
