using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Torrerix.Base.Wizard
{
	public enum WizardPageStyle
	{
		Standard,
		Welcome,
		Finish
	}

	/// <summary>
	/// Tells which page the wizard leaves and which it goes to; a handler may cancel the switch or
	/// change the page it goes to.
	/// </summary>
	public class BeforeSwitchPagesEventArgs : CancelEventArgs
	{
		private int FOldIndex;
		private int FNewIndex;

		public BeforeSwitchPagesEventArgs(int AOldIndex, int ANewIndex)
		{
			FOldIndex = AOldIndex;
			FNewIndex = ANewIndex;
		}

		public int OldIndex
		{
			get { return FOldIndex; }
		}

		public int NewIndex
		{
			get { return FNewIndex; }
			set { FNewIndex = value; }
		}
	}

	/// <summary>
	/// One page of a <see cref="Wizard"/>. Welcome and Finish pages show their title and
	/// description beside the wizard's welcome image; standard pages sit below the header.
	/// </summary>
	public class WizardPage : Panel
	{
		public delegate void OnVerifyPageEventHandler(object sender, BeforeSwitchPagesEventArgs e);

		/// <summary>Raised before the wizard moves forward from this page; set Cancel to stay.</summary>
		public event OnVerifyPageEventHandler OnVerifyPage;

		private string FTitle = "";
		private string FDescription = "";
		private WizardPageStyle FStyle = WizardPageStyle.Standard;

		public string Title
		{
			get { return FTitle; }
			set { FTitle = value; Invalidate(); if (Parent is Wizard) ((Wizard) Parent).UpdateHeader(); }
		}

		public string Description
		{
			get { return FDescription; }
			set { FDescription = value; Invalidate(); if (Parent is Wizard) ((Wizard) Parent).UpdateHeader(); }
		}

		public WizardPageStyle Style
		{
			get { return FStyle; }
			set { FStyle = value; Invalidate(); }
		}

		internal void DoVerifyPage(BeforeSwitchPagesEventArgs e)
		{
			if (OnVerifyPage != null)
				OnVerifyPage(this, e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (FStyle == WizardPageStyle.Standard)
				return;

			int left = 16;
			Wizard wizard = Parent as Wizard;
			if (wizard != null && wizard.WelcomeImage != null)
			{
				e.Graphics.DrawImage(wizard.WelcomeImage, 0, 0, wizard.WelcomeImage.Width, Height);
				left = wizard.WelcomeImage.Width + 16;
			}
			using (Font titleFont = new Font(Font.FontFamily, 12, FontStyle.Bold))
			{
				e.Graphics.DrawString(FTitle, titleFont, Brushes.Black, new RectangleF(left, 16, Width - left - 16, 48));
			}
			e.Graphics.DrawString(FDescription, Font, Brushes.Black, new RectangleF(left, 72, Width - left - 16, Height - 88));
		}
	}
}
