/*
 * Drives the form designer window the way a user would, through its menu items, toolbox, selection
 * service and property grid, and checks the design model, the generated C# source, the saved
 * document and the compiled assembly. It reaches private fields and protected methods by
 * reflection. Start builds every window the same way. Application.DoEvents after each step lets
 * queued messages run, so the design surface and the selection exist before the next check. Each
 * window is disposed by its using block, and the tests that compile write into a new folder under
 * the temp path.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using IntraWebStudio;
using Xunit;

namespace Tests.Designer
{
    // The form designer (004) as its Main starts it: a FormDesignerHost with an empty document named
    // "IWPageTemplate", shown, the document loaded through File > Load. Run under Xvfb.
    public class DesignerTests
    {
        /// <summary>
        /// Looks the field up only on the object's own runtime type, so a field declared in a base
        /// class gives null here and the GetValue call fails.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static FormDesignerHost Start(string content)
        {
            FormDesignerHost form = new FormDesignerHost();
            form.InitialDocumentContent = content;
            form.DocumentName = "IWPageTemplate";
            form.Show();
            Field<MenuItem>(form, "miLoad").PerformClick();
            Application.DoEvents();
            return form;
        }

        private static IDesignerHost Host(FormDesignerHost form)
        {
            return Field<DesignerHost>(form, "m_primDocHost");
        }

        // double-click on a toolbox entry, as the user adds a control
        private static Control AddFromToolbox(FormDesignerHost form, string toolName)
        {
            // The toolbox shows its entries in a ListBox; the tool name must match an entry
            // exactly.
            ListBox toolbox = (ListBox)Field<Toolbox2>(form, "toolbox2").View;
            toolbox.SelectedIndex = toolbox.FindStringExact(toolName);
            // OnDoubleClick is protected, so it is called by reflection to raise DoubleClick as a
            // real double-click does.
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(toolbox, new object[] { EventArgs.Empty });
            Application.DoEvents();
            // The added control is taken from the designer's primary selection, so the tests
            // expect a new control to end up selected.
            return (Control)((ISelectionService)Host(form).GetService(typeof(ISelectionService))).PrimarySelection;
        }

        // a click on a control selects it; the property grid then edits its Text
        private static void SetTextInPropertyGrid(FormDesignerHost form, Control control, string text)
        {
            ((ISelectionService)Host(form).GetService(typeof(ISelectionService))).SetSelectedComponents(new object[] { control });
            PropertyGrid grid = Field<PropertyGrid>(form, "propertyGrid");
            Assert.Same(control, grid.SelectedObject);
            GridItem root = grid.SelectedGridItem;
            while (root.Parent != null) root = root.Parent;
            GridItem textItem = null;
            foreach (GridItem category in root.GridItems)
                foreach (GridItem item in category.GridItems)
                    if (item.Label == "Text") textItem = item;
            // Sets the value through the grid's property descriptor for the selected object, not
            // through Control.Text directly.
            textItem.PropertyDescriptor.SetValue(grid.SelectedObject, text);
            grid.Refresh();
        }

        private static string SourceTab(FormDesignerHost form)
        {
            TabControl tabs = Field<TabControl>(form, "tabControl");
            // The tab is switched before the editor's text is read; the tests expect the editor to
            // then hold source for the current design.
            tabs.SelectedTab = Field<TabPage>(form, "tabPageSource");
            return Field<TextBox>(form, "SourceEditor").Text;
        }

        [Fact]
        public void StartShowsAnEmptyFormInTheDesigner()
        {
            using (FormDesignerHost form = Start(""))
            {
                IDesignerHost host = Host(form);
                Assert.IsType<Form>(host.RootComponent);
                Assert.Equal("IWPageTemplate", host.RootComponent.Site.Name);
                Assert.Single(host.Container.Components);
                Assert.NotEmpty(Field<TabPage>(form, "tabPageDesigner").Controls[0].Controls);
                Assert.NotEmpty(Field<Toolbox2>(form, "toolbox2").ToolboxService.GetToolboxItems());
            }
        }

        [Fact]
        public void ToolboxAddsControlsToTheForm()
        {
            using (FormDesignerHost form = Start(""))
            {
                Control button = AddFromToolbox(form, "Button");
                Control label = AddFromToolbox(form, "Label");
                Form root = (Form)Host(form).RootComponent;
                Assert.IsType<Button>(button);
                Assert.IsType<Label>(label);
                Assert.Same(root, button.Parent);
                Assert.Same(root, label.Parent);
                // Names are the type name starting in lower case plus a counter, so the first
                // Button is button1.
                Assert.Equal("button1", button.Site.Name);
                Assert.Equal(3, Host(form).Container.Components.Count);
            }
        }

        [Fact]
        public void PropertyGridChangesTheSelectedControl()
        {
            using (FormDesignerHost form = Start(""))
            {
                Control button = AddFromToolbox(form, "Button");
                // Adding the TextBox moves the selection off the button, so the helper has to
                // select the button again before editing.
                AddFromToolbox(form, "TextBox");
                SetTextInPropertyGrid(form, button, "Order");
                Assert.Equal("Order", button.Text);
                // The edit shows up as an assignment in the generated initialization code.
                Assert.Contains("this.button1.Text = \"Order\";", SourceTab(form));
            }
        }

        [Fact]
        public void SourceTabShowsTheGeneratedCSharp()
        {
            using (FormDesignerHost form = Start(""))
            {
                AddFromToolbox(form, "Button");
                string source = SourceTab(form);
                Assert.Contains("namespace Torrerix.IntraWeb.Studio.RunTime", source);
                Assert.Contains("public class IWPageTemplate : System.Windows.Forms.Form", source);
                Assert.Contains("this.button1 = new System.Windows.Forms.Button();", source);
                Assert.Contains("this.Controls.Add(this.button1);", source);
                Assert.Contains("this.InitializeComponent();", source);
            }
        }

        [Fact]
        public void SavedDesignLoadsBack()
        {
            string saved = null;
            using (FormDesignerHost form = Start(""))
            {
                SetTextInPropertyGrid(form, AddFromToolbox(form, "Button"), "Order");
                // Subscribed after the edit and before Flush, so the captured content includes the
                // Order text; NotNull below shows that Flush raised DocumentChanged.
                form.DocumentChanged += (sender, e) => saved = ((FormDesignerHost)sender).ResultDocumentContent;
                Field<MenuItem>(form, "miFlush").PerformClick();
            }
            Assert.NotNull(saved);
            // A second window loads the saved text, so the button's name, parent and text must
            // survive the round trip.
            using (FormDesignerHost form = Start(saved))
            {
                IDesignerHost host = Host(form);
                Assert.Equal("IWPageTemplate", host.RootComponent.Site.Name);
                Button button = (Button)host.Container.Components["button1"];
                Assert.Equal("Order", button.Text);
                Assert.Same(host.RootComponent, button.Parent);
            }
        }

        [Fact]
        public void AssembleCompilesTheDesignToAnAssembly()
        {
            string dir = Path.Combine(Path.GetTempPath(), "designer-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Assemble writes MyPageTemplate.dll to the current directory, so the current
            // directory is pointed at the new folder and restored in finally even when the click
            // throws.
            string cwd = Environment.CurrentDirectory;
            try
            {
                using (FormDesignerHost form = Start(""))
                {
                    SetTextInPropertyGrid(form, AddFromToolbox(form, "Button"), "Order");
                    Environment.CurrentDirectory = dir;
                    Field<MenuItem>(form, "menuItemAssemble").PerformClick();
                }
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }
            // The window is disposed before the file is loaded; the generated type is then created
            // and its first control is checked for the edited text.
            Assembly page = Assembly.LoadFile(Path.Combine(dir, "MyPageTemplate.dll"));
            using (Form compiled = (Form)Activator.CreateInstance(page.GetType("Torrerix.IntraWeb.Studio.RunTime.IWPageTemplate")))
            {
                Assert.Equal("Order", compiled.Controls[0].Text);
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void LicensedAssemblyCarriesTheLicenceCall()
        {
            string saved;
            using (FormDesignerHost form = Start(""))
            {
                AddFromToolbox(form, "Button");
                saved = form.ResultDocumentContent;
            }
            string dir = Path.Combine(Path.GetTempPath(), "designer-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // GenerateAssembly takes the saved document, the licence file's path and the output
            // path, with no window involved.
            File.WriteAllText(Path.Combine(dir, "License.xml"), "<license key=\"k\"/>");
            FormDesignerHost.GenerateAssembly(saved, Path.Combine(dir, "License.xml"), Path.Combine(dir, "Page.dll"));
            Type page = Assembly.LoadFile(Path.Combine(dir, "Page.dll")).GetType("Torrerix.IntraWeb.Studio.RunTime.IWPageTemplate");
            Assert.NotNull(page.GetMethod("InitLicense"));
            Directory.Delete(dir, true);
        }
    }
}
