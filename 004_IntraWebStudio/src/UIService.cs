/*
 * Implements IUIService by appending errors and plain messages as lines to a text box. Dialogs,
 * and messages that need a button answer, are shown modally, owned by the given form. Styles
 * offers the owner's font as DialogFont and the system highlight color.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace IntraWebStudio
{
    /// <summary>
    /// Designer UI service: errors and messages of the designers go to the host's message box area,
    /// dialogs are owned by the host form.
    /// </summary>
    public class UIService : IUIService
    {
        private TextBox messages;
        private Form owner;
        private Hashtable styles = new Hashtable();

        public UIService(TextBox messages, Form owner)
        {
            this.messages = messages;
            this.owner = owner;
            // Owner must not be null. The font is captured once, so giving the owner a new Font
            // later does not change this entry.
            styles["DialogFont"] = owner.Font;
            styles["HighlightColor"] = SystemColors.Highlight;
        }

        public IDictionary Styles
        {
            get { return styles; }
        }

        /// <summary>
        /// Component editors and tool windows are not supported; these methods only return false.
        /// </summary>
        public bool CanShowComponentEditor(object component)
        {
            return false;
        }

        public bool ShowComponentEditor(object component, IWin32Window parent)
        {
            return false;
        }

        public IWin32Window GetDialogOwnerWindow()
        {
            return owner;
        }

        public void SetUIDirty()
        {
        }

        public DialogResult ShowDialog(Form form)
        {
            return form.ShowDialog(owner);
        }

        /// <summary>
        /// Each call adds exactly one line, and errors look the same as messages.
        /// </summary>
        public void ShowError(string message)
        {
            messages.AppendText(message + Environment.NewLine);
        }

        public void ShowError(Exception ex)
        {
            ShowError(ex.Message);
        }

        public void ShowError(Exception ex, string message)
        {
            // For example, "Load failed" with an exception message "File not found" appends "Load
            // failed: File not found".
            ShowError(message + ": " + ex.Message);
        }

        public void ShowMessage(string message)
        {
            messages.AppendText(message + Environment.NewLine);
        }

        public void ShowMessage(string message, string caption)
        {
            ShowMessage(caption + ": " + message);
        }

        public DialogResult ShowMessage(string message, string caption, MessageBoxButtons buttons)
        {
            // This is the only message overload that shows a blocking box, because the caller
            // needs the button that was pressed.
            return MessageBox.Show(owner, message, caption, buttons);
        }

        public bool ShowToolWindow(Guid toolWindow)
        {
            return false;
        }
    }
}
