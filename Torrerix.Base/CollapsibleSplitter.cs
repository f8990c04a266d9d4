using System;
using System.Windows.Forms;

namespace Torrerix.Base
{
	/// <summary>
	/// A splitter that hides and shows the control beside it when it is double-clicked.
	/// </summary>
	public class CollapsibleSplitter : Splitter
	{
		private Control FControlToHide;

		public Control ControlToHide
		{
			get { return FControlToHide; }
			set { FControlToHide = value; }
		}

		public bool IsCollapsed
		{
			get { return FControlToHide != null && !FControlToHide.Visible; }
		}

		public void ToggleState()
		{
			if (FControlToHide != null)
				FControlToHide.Visible = !FControlToHide.Visible;
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			ToggleState();
		}
	}
}
