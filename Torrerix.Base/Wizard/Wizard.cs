/*
 * Implements a paged wizard control. WizardPageCollection reports every inserted page to its
 * owner's PageAdded, which parents and hides the page and shows the first one. Wizard keeps the
 * shown page in FSelectedIndex and routes every change through ShowPage, which sets visibility,
 * lays out and refreshes header and buttons. Forward moves first let the current page's
 * OnVerifyPage cancel, then BeforeSwitchPages may cancel or redirect; backward moves skip the page
 * check.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Torrerix.Base.Wizard
{
	/// <summary>
	/// The pages of a <see cref="Wizard"/>, in the order it walks them.
	/// </summary>
	public class WizardPageCollection : CollectionBase
	{
		private Wizard FOwner;

		internal WizardPageCollection(Wizard AOwner)
		{
			FOwner = AOwner;
		}

		public WizardPage this[int AIndex]
		{
			get { return (WizardPage) List[AIndex]; }
		}

		public int Add(WizardPage APage)
		{
			return List.Add(APage);
		}

		public void AddRange(WizardPage[] APages)
		{
			foreach (WizardPage page in APages)
				Add(page);
		}

		public int IndexOf(WizardPage APage)
		{
			return List.IndexOf(APage);
		}

		/// <summary>
		/// Runs after every List.Add, so both Add and AddRange reach PageAdded.
		/// </summary>
		protected override void OnInsertComplete(int AIndex, object AValue)
		{
			FOwner.PageAdded((WizardPage) AValue);
		}
	}

	/// <summary>
	/// A wizard control: a header with the page's title and description, the pages, and the
	/// Back, Next, Finish and Cancel buttons. It shows one page at a time.
	/// </summary>
	public class Wizard : UserControl
	{
		public delegate void BeforeSwitchPagesEventHandler(object sender, BeforeSwitchPagesEventArgs e);

		/// <summary>Raised before every page switch; set Cancel to stay, or change NewIndex.</summary>
		public event BeforeSwitchPagesEventHandler BeforeSwitchPages;
		/// <summary>Raised after the wizard has shown another page.</summary>
		public event EventHandler AfterSwitchPages;
		/// <summary>Raised when Finish is pressed and the current page verifies.</summary>
		public event EventHandler Finish;
		/// <summary>Raised when Cancel is pressed.</summary>
		public event EventHandler Cancel;

		private const int HeaderHeight = 64;
		private const int ButtonBarHeight = 48;

		private WizardPageCollection FPages;
		/// <summary>
		/// -1 means no page is shown; the first added page sets it to 0.
		/// </summary>
		private int FSelectedIndex = -1;
		private Image FHeaderImage;
		private Image FWelcomeImage;
		private Panel FHeader;
		private Label FHeaderTitle;
		private Label FHeaderDescription;
		private PictureBox FHeaderPicture;
		private Panel FButtonBar;
		private Button FBtnBack;
		private Button FBtnNext;
		private Button FBtnFinish;
		private Button FBtnCancel;

		public Wizard()
		{
			FPages = new WizardPageCollection(this);

			FHeader = new Panel();
			FHeader.BackColor = Color.White;
			FHeader.Height = HeaderHeight;
			FHeaderTitle = new Label();
			FHeaderTitle.Font = new Font(Font, FontStyle.Bold);
			FHeaderTitle.SetBounds(16, 8, 360, 20);
			FHeaderDescription = new Label();
			FHeaderDescription.SetBounds(32, 30, 344, 30);
			FHeaderPicture = new PictureBox();
			FHeaderPicture.SizeMode = PictureBoxSizeMode.CenterImage;
			FHeader.Controls.AddRange(new Control[] { FHeaderTitle, FHeaderDescription, FHeaderPicture });

			FButtonBar = new Panel();
			FButtonBar.Height = ButtonBarHeight;
			FBtnBack = NewButton("< &Back", new EventHandler(BackClick));
			FBtnNext = NewButton("&Next >", new EventHandler(NextClick));
			FBtnFinish = NewButton("&Finish", new EventHandler(FinishClick));
			FBtnCancel = NewButton("Cancel", new EventHandler(CancelClick));

			Controls.Add(FHeader);
			Controls.Add(FButtonBar);
		}

		private Button NewButton(string AText, EventHandler AClick)
		{
			Button button = new Button();
			button.Text = AText;
			button.Size = new Size(75, 23);
			button.Click += AClick;
			FButtonBar.Controls.Add(button);
			return button;
		}

		public WizardPageCollection Pages
		{
			get { return FPages; }
		}

		public Image HeaderImage
		{
			get { return FHeaderImage; }
			set { FHeaderImage = value; FHeaderPicture.Image = value; }
		}

		public Image WelcomeImage
		{
			get { return FWelcomeImage; }
			// Only Welcome and Finish pages paint this image, so just the shown page is redrawn.
			set { FWelcomeImage = value; if (SelectedPage != null) SelectedPage.Invalidate(); }
		}

		public int SelectedIndex
		{
			get { return FSelectedIndex; }
			// Setting the index jumps directly: no verification, no BeforeSwitchPages, and an
			// out-of-range value is ignored.
			set { ShowPage(value); }
		}

		public WizardPage SelectedPage
		{
			get { return (FSelectedIndex >= 0 && FSelectedIndex < FPages.Count) ? FPages[FSelectedIndex] : null; }
		}

		public Button BackButton { get { return FBtnBack; } }
		public Button NextButton { get { return FBtnNext; } }
		public Button FinishButton { get { return FBtnFinish; } }
		public Button CancelButton { get { return FBtnCancel; } }

		internal void PageAdded(WizardPage APage)
		{
			// A page already in Controls, as NewSkin's designer code puts it there, is not added
			// twice.
			if (APage.Parent != this)
				Controls.Add(APage);
			APage.Visible = false;
			// Later pages only refresh the buttons, because the last index has moved and Next or
			// Finish may change.
			if (FSelectedIndex < 0)
				ShowPage(0);
			else
				UpdateButtons();
		}

		/// <summary>Moves to the next page, if the current page verifies and no handler cancels.</summary>
		public void Next()
		{
			if (FSelectedIndex < FPages.Count - 1)
				SwitchTo(FSelectedIndex + 1, true);
		}

		/// <summary>Moves to the previous page, unless a handler cancels.</summary>
		public void Back()
		{
			if (FSelectedIndex > 0)
				SwitchTo(FSelectedIndex - 1, false);
		}

		/// <summary>
		/// The page handler gets its own event arguments, so a NewIndex it sets is not used by
		/// SwitchTo; only Cancel counts.
		/// </summary>
		private bool Verify(int ANewIndex)
		{
			BeforeSwitchPagesEventArgs e = new BeforeSwitchPagesEventArgs(FSelectedIndex, ANewIndex);
			if (SelectedPage != null)
				SelectedPage.DoVerifyPage(e);
			return !e.Cancel;
		}

		private void SwitchTo(int ANewIndex, bool AVerify)
		{
			if (AVerify && !Verify(ANewIndex))
				return;
			BeforeSwitchPagesEventArgs e = new BeforeSwitchPagesEventArgs(FSelectedIndex, ANewIndex);
			if (BeforeSwitchPages != null)
				BeforeSwitchPages(this, e);
			// A handler may redirect, e.g. Next from page 1 with NewIndex set to 3 shows page 3;
			// setting it to the current index stops the switch without raising AfterSwitchPages.
			if (e.Cancel || e.NewIndex == FSelectedIndex)
				return;
			ShowPage(e.NewIndex);
			if (AfterSwitchPages != null)
				AfterSwitchPages(this, EventArgs.Empty);
		}

		private void ShowPage(int AIndex)
		{
			if (AIndex < 0 || AIndex >= FPages.Count)
				return;
			// Exactly one page stays visible; the index is stored before PerformLayout so
			// LayoutPages sizes the new page.
			for (int i = 0; i < FPages.Count; i++)
				FPages[i].Visible = (i == AIndex);
			FSelectedIndex = AIndex;
			PerformLayout();
			UpdateHeader();
			UpdateButtons();
		}

		internal void UpdateHeader()
		{
			WizardPage page = SelectedPage;
			// Welcome and Finish pages hide the header; they take its space and paint their own
			// title.
			FHeader.Visible = page != null && page.Style == WizardPageStyle.Standard;
			if (page != null)
			{
				FHeaderTitle.Text = page.Title;
				FHeaderDescription.Text = page.Description;
			}
		}

		private void UpdateButtons()
		{
			WizardPage page = SelectedPage;
			// With five pages at index 4, Back and Finish are on and Next off; a Finish-style page
			// earlier on enables both Next and Finish. With no pages the index is -1 and equals
			// Count - 1, so Finish is on.
			bool last = FSelectedIndex == FPages.Count - 1;
			FBtnBack.Enabled = FSelectedIndex > 0;
			FBtnNext.Enabled = !last;
			FBtnFinish.Enabled = last || (page != null && page.Style == WizardPageStyle.Finish);
		}

		private void LayoutPages()
		{
			FHeader.SetBounds(0, 0, Width, HeaderHeight);
			FHeaderPicture.SetBounds(Width - HeaderHeight, 0, HeaderHeight, HeaderHeight);
			FButtonBar.SetBounds(0, Height - ButtonBarHeight, Width, ButtonBarHeight);
			// Buttons go right to left from 8 pixels inside the edge, each step taking its width
			// plus 4 except Back; at width 496 Cancel lands at 409, Finish 330, Next 251, Back
			// 176, so Back touches Next. Each is centred vertically at (48 - 23) / 2 = 12.
			int x = Width - 8;
			foreach (Button button in new Button[] { FBtnCancel, FBtnFinish, FBtnNext, FBtnBack })
			{
				x -= button.Width + (button == FBtnBack ? 0 : 4);
				button.Location = new Point(x, (ButtonBarHeight - button.Height) / 2);
			}
			WizardPage page = SelectedPage;
			if (page == null)
				return;
			// Standard pages fill the band between header and button bar, e.g. height 323 gives y
			// 64 and height 211; other pages start at the top with height 275.
			if (page.Style == WizardPageStyle.Standard)
				page.SetBounds(0, HeaderHeight, Width, Height - HeaderHeight - ButtonBarHeight);
			else
				page.SetBounds(0, 0, Width, Height - ButtonBarHeight);
		}

		/// <summary>
		/// Guards OnLayout against re-entry while LayoutPages sets child bounds.
		/// </summary>
		private bool FInLayout;

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			if (FInLayout)
				return;
			FInLayout = true;
			try
			{
				LayoutPages();
			}
			finally
			{
				FInLayout = false;
			}
		}

		private void BackClick(object sender, EventArgs e)
		{
			Back();
		}

		private void NextClick(object sender, EventArgs e)
		{
			Next();
		}

		private void FinishClick(object sender, EventArgs e)
		{
			// Finish checks the current page with old and new index equal and does not raise
			// BeforeSwitchPages.
			if (!Verify(FSelectedIndex))
				return;
			if (Finish != null)
				Finish(this, EventArgs.Empty);
		}

		private void CancelClick(object sender, EventArgs e)
		{
			if (Cancel != null)
				Cancel(this, EventArgs.Empty);
		}
	}
}
