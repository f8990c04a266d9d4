/*
 * A user control with five radio buttons for the output kind, and a check box that enables a text
 * box for a file extension. SetOutput loads a location's kind and extension into the controls, and
 * GetOutputType reads the kind back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Torrerix.IntraWeb.Studio.WebService;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// The output kind of a deployment location (static HTML or one of the dynamic targets)
	/// and an optional file extension; the deploy setup forms read its controls.
	/// </summary>
	public class DeploymentMode : UserControl
	{
		private GroupBox gbMode;
		public RadioButton rbStatic;
		public RadioButton rbDynamicDotNetIWP;
		public RadioButton rbDynamicDotNetASPX;
		public RadioButton radioButton1;
		public RadioButton radioButton2;
		public CheckBox checkBox1;
		public TextBox textBox1;

		public DeploymentMode()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.gbMode = new GroupBox();
			this.rbStatic = new RadioButton();
			this.rbDynamicDotNetIWP = new RadioButton();
			this.rbDynamicDotNetASPX = new RadioButton();
			this.radioButton1 = new RadioButton();
			this.radioButton2 = new RadioButton();
			this.checkBox1 = new CheckBox();
			this.textBox1 = new TextBox();
			this.gbMode.SuspendLayout();
			this.SuspendLayout();
			this.gbMode.Location = new Point(0, 0);
			this.gbMode.Size = new Size(272, 144);
			this.gbMode.Text = "Deployment mode";
			this.gbMode.Controls.AddRange(new Control[] { rbStatic, rbDynamicDotNetIWP, rbDynamicDotNetASPX, radioButton1, radioButton2 });
			this.rbStatic.Location = new Point(8, 16);
			this.rbStatic.Size = new Size(256, 24);
			this.rbStatic.Text = "Static HTML";
			this.rbStatic.Checked = true;
			this.rbDynamicDotNetIWP.Location = new Point(8, 40);
			this.rbDynamicDotNetIWP.Size = new Size(256, 24);
			this.rbDynamicDotNetIWP.Text = "Dynamic .NET (IWP)";
			this.rbDynamicDotNetASPX.Location = new Point(8, 64);
			this.rbDynamicDotNetASPX.Size = new Size(256, 24);
			this.rbDynamicDotNetASPX.Text = "Dynamic .NET (ASPX)";
			this.radioButton1.Location = new Point(8, 88);
			this.radioButton1.Size = new Size(256, 24);
			this.radioButton1.Text = "Dynamic PHP";
			this.radioButton2.Location = new Point(8, 112);
			this.radioButton2.Size = new Size(256, 24);
			this.radioButton2.Text = "Dynamic ASP";
			this.checkBox1.Location = new Point(8, 152);
			this.checkBox1.Size = new Size(256, 24);
			this.checkBox1.Text = "Use this file extension:";
			this.checkBox1.CheckedChanged += new EventHandler(checkBox1_CheckedChanged);
			this.textBox1.Location = new Point(8, 180);
			this.textBox1.Size = new Size(256, 20);
			this.textBox1.Enabled = false;
			this.Controls.Add(this.gbMode);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.textBox1);
			this.Size = new Size(272, 208);
			this.gbMode.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>The output kind the radio buttons select.</summary>
		public DeployOutputType GetOutputType()
		{
			// The dynamic buttons are checked first; when none of them is checked, the result
			// falls back to Static.
			if (rbDynamicDotNetIWP.Checked)
				return DeployOutputType.DynamicDotNetIWP;
			if (rbDynamicDotNetASPX.Checked)
				return DeployOutputType.DynamicDotNetASPX;
			if (radioButton1.Checked)
				return DeployOutputType.DynamicPHP;
			if (radioButton2.Checked)
				return DeployOutputType.DynamicASP;
			return DeployOutputType.Static;
		}

		/// <summary>Shows a location's output kind and extension.</summary>
		public void SetOutput(DeployOutputType AType, string AExtension)
		{
			rbDynamicDotNetIWP.Checked = AType == DeployOutputType.DynamicDotNetIWP;
			rbDynamicDotNetASPX.Checked = AType == DeployOutputType.DynamicDotNetASPX;
			radioButton1.Checked = AType == DeployOutputType.DynamicPHP;
			radioButton2.Checked = AType == DeployOutputType.DynamicASP;
			// Deploy also shows as Static HTML. For a type none of these lines matches, every
			// button ends up unchecked, and GetOutputType still reports Static.
			rbStatic.Checked = AType == DeployOutputType.Static || AType == DeployOutputType.Deploy;
			// A null or empty extension leaves the box unchecked and the text empty, so the text
			// box stays disabled.
			checkBox1.Checked = !string.IsNullOrEmpty(AExtension);
			textBox1.Text = AExtension ?? "";
		}

		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			textBox1.Enabled = checkBox1.Checked;
		}
	}
}
