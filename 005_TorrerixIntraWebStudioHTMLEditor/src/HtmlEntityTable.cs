/*
 * Shows a sizable tool window with one button per entry of a fixed entity list and reports each
 * click through the EntityChanged event. The constructor builds the layout first and then adds the
 * buttons to a flow panel that wraps them into rows. The click handler reads the entity back from
 * the button's Tag, so subscribers receive the encoded entity text, not the glyph shown on the
 * button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Torrerix.Base;

namespace Torrerix.IntraWeb.Studio.HTMLEditor
{
	/// <summary>
	/// A tool window of HTML character entities; clicking one raises EntityChanged with it.
	/// </summary>
	public class HtmlEntityTable : FormTemplate
	{
		private static readonly string[] Entities = {
			"&nbsp;", "&amp;", "&lt;", "&gt;", "&quot;", "&copy;", "&reg;", "&trade;", "&euro;", "&pound;",
			"&yen;", "&cent;", "&sect;", "&para;", "&deg;", "&plusmn;", "&times;", "&divide;", "&frac12;", "&frac14;",
			"&frac34;", "&sup2;", "&sup3;", "&micro;", "&middot;", "&laquo;", "&raquo;", "&bull;", "&hellip;", "&ndash;",
			"&mdash;", "&lsquo;", "&rsquo;", "&ldquo;", "&rdquo;", "&iexcl;", "&iquest;", "&auml;", "&ouml;", "&uuml;",
			"&Auml;", "&Ouml;", "&Uuml;", "&szlig;", "&eacute;", "&egrave;", "&agrave;", "&ccedil;", "&ntilde;", "&oslash;" };

		private System.Windows.Forms.FlowLayoutPanel pnlEntities;

		public event EntityChangedHandler EntityChanged;

		public HtmlEntityTable()
		{
			InitializeComponent();
			foreach (string entity in Entities)
			{
				Button button = new Button();
				button.Size = new Size(32, 28);
				// HtmlDecode turns "&amp;" into "&", which a button treats as a mnemonic prefix
				// and hides. Doubling it shows the character: "&amp;" becomes "&" and then "&&",
				// which displays "&".
				button.Text = System.Net.WebUtility.HtmlDecode(entity).Replace("&", "&&");
				// The Tag keeps the encoded form, so a click on the blank-looking button sends
				// "&nbsp;".
				button.Tag = entity;
				button.Click += new EventHandler(Entity_Click);
				pnlEntities.Controls.Add(button);
			}
		}

		public bool AlwaysOnTop
		{
			get { return TopMost; }
			set { TopMost = value; }
		}

		private void InitializeComponent()
		{
			this.pnlEntities = new System.Windows.Forms.FlowLayoutPanel();
			this.SuspendLayout();
			this.pnlEntities.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlEntities.Name = "pnlEntities";
			this.ClientSize = new System.Drawing.Size(364, 184);
			this.Controls.Add(this.pnlEntities);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.ShowInTaskbar = false;
			this.Text = "HTML entities";
			this.ResumeLayout(false);
		}

		private void Entity_Click(object sender, EventArgs e)
		{
			// With no subscribers a click is ignored.
			if (EntityChanged != null)
				EntityChanged(this, new EntityEventArgs((string)((Button)sender).Tag));
		}
	}
}
