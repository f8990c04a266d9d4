/*
 * Hosts a root designer's default view, filling this control.
 */
using System.Windows.Forms;
using System.ComponentModel.Design;

namespace IntraWebStudio
{
    public class DocumentWindow : Control
    {
        public DocumentWindow()
        {
        }

        public void SetDesigner(IRootDesigner rootDesigner)
        {
            // The view is cast to Control, so a view of another type throws InvalidCastException.
            Control c = (Control)rootDesigner.GetView(ViewTechnology.Default);
            Controls.Add(c);
            c.Dock = DockStyle.Fill;
        }
    }
}
