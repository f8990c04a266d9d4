/*
 * Handles the editor's change events and converts between template text and the HTML the editor
 * displays. The selection, element, mouse and key handlers fill the status labels, the property
 * grid and the toolbar from the element reported by the htmlEditor. ToDesignObject turns
 * {%ITERATOR ...%} blocks and {%name%} variables into IMG and input placeholders marked by an
 * iwstype attribute. ToSerializedObject finds those iwstype markers and turns them back into
 * template tags. Both rely on the case-insensitive Replace helper and on the It, It_begin, It_End
 * and ItStyle strings.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Torrerix.Base;
using Comzept.Genesis.NetRix.WebEditing.Elements;
using Comzept.Genesis.NetRix;
using Comzept.Genesis.NetRix.WebEditing;

using Comzept.Genesis.NetRix.Events;

namespace Torrerix.IntraWeb.Studio.HTMLEditor {
  public partial class HTMLEditorForm : FormTemplateMain
	{
    /// <summary>
    /// The label is rewritten only when something is selected, but the font comboboxes are
    /// refreshed on every selection change; with two TD elements selected, the label reads "2
    /// selected&amp;lt;TD&amp;gt;&amp;lt;TD&amp;gt;".
    /// </summary>
    private void OnSelectionChangedHandler(object sender, SelectionChangedEventArgs e)
		{
      if (e.SelectedElements.Count > 0)
      {
        object[] selElements = new object[e.SelectedElements.Count];
        e.SelectedElements.CopyTo(selElements);
        lblElement.Text = selElements.Length + " selected";
        foreach (IElement selElement in e.SelectedElements)
        {
          lblElement.Text += "&lt;" + selElement.TagName + "&gt;";
        }
      }

      UpdateStyleSheetComboboxes();
		}


    /// <summary>
    /// SelectedIndex picks an item by position, so the order of the cases must follow the order of
    /// the items in cboFontSize; any other unit type gives -1, which leaves no item selected.
    /// </summary>
    private void UpdateStyleSheetComboboxes()
    {
      cboFormat.SelectedItem = htmlEditor.TextFormatting.GetHtmlFormat();
      cboFontName.Text = htmlEditor.TextFormatting.FontName;

      FontUnit size = htmlEditor.TextFormatting.FontSize;
      int index = -1;
      FontUnit fu = size;
      switch (fu.Type)
      {
        case UnitType.Pixel:
          index = 0;
          break;
        case UnitType.Point:
          index = 1;
          break;
        case UnitType.Pica:
          index = 2;
          break;
        case UnitType.Inch:
          index = 3;
          break;
        case UnitType.Mm:
          index = 4;
          break;
        case UnitType.Cm:
          index = 5;
          break;
        case UnitType.Percentage:
          index = 6;
          break;
        default:
          index = -1;
          break;
      }

      cboFontSize.SelectedIndex = index;
    }

    /// <summary>
    /// Besides the label and the property grid, this pushes a toolbar button for each table-related
    /// tag found on the path from the element up to the root.
    /// </summary>
    private void OnHtmlElementChangedHandler(object sender, HtmlElementChangedEventArgs e)
    {
      if (!eo)
      {
        IElement elem = e.CurrentElement;
        sbpTag.Text = elem.TagName + Environment.NewLine;
        statusBar.Refresh();
        currentElement = elem;
        if (isVarVariable(elem))
        {
          lblElement.Text = "IWS Iterator";
        }
        else
        {
          lblElement.Text = elem.TagName;
        }
        SetPropertyGrid(elem);
        tbBold.Pushed = false;
        tbItalic.Pushed = false;
        tbUnderline.Pushed = false;

        // Select tagname in Path
        ElementCollection parents = htmlEditor.Selection.GetParentHierarchy(e.CurrentElement);
        // The element itself goes first so its own tag counts too; clicking text inside a table
        // cell sees TD, TR, TBODY and TABLE, which pushes all three buttons.
        parents.Insert(0, elem);
        foreach (IElement parent in parents)
        {
          switch (parent.TagName)
          {
            case ("IMG"):
            case ("TD"):
              {
                tbBold.Pushed = true;
                break;
              }
            case ("TR"):
            case ("TBODY"):
              {
                tbItalic.Pushed = true;
                break;
              }
            case ("TABLE"):
              {
                tbUnderline.Pushed = true;
                break;
              }
            default:
              break;
          }
        }
      }
      else
      {
        eo = false;
      }
    }

    private void OnShowContextMenu(object sender, ShowContextMenuEventArgs e)
    {
      bb9dcc48f8475347.Visible = (false);
      e9b6a80334ba1e3e.Visible = (false);
      Element elem = (Element)htmlEditor.Selection.Element;
      // Template placeholders get no context menu; the two items hidden above stay hidden.
      if (isVarVariable(elem))
      {
        return;
      }
      gi.Checked = elem.IsAbsolutePositioned;
      gi.Text = "Tag Lines for &lt;" + elem.ToString() + "&gt;";
      this.becfb3539118d797.Visible = gi.Checked;

      contextMenu.Show((Control)htmlEditor, e.Location);
    }

    private void OnMouseDetectedHandler(object sender, HtmlMouseEventArgs e)
    {
      if (!(e.ElementUnderPointer == null) && !(htmlEditor.Document.ActiveElement == null))
      {
        if (e.EventType == MouseEventType.MouseClick)
        {
          this.sbpTag.Text = "PathName: " + e.ElementUnderPointer.TagName + "&gt;";
        }
      }
      else
      {
        return;
      }
    }

    private void OnKeyDetectedHandler(object sender, HtmlKeyEventArgs e)
    {
      IElement elem = e.ElementUnderPointer;

      if ((elem == null) || (htmlEditor.Document.ActiveElement == null))
      {
        return;
      }
      else
      {
        switch (e.EventType)
        {
          case KeyEventType.KeyPressed:
            {
              this.sbpTag.Text = "Current Tag: " + e.ElementUnderPointer.TagName + "&gt;";
              break;
            }
          default:
            break;
        }
      }
    }

    /// <summary>
    /// A non-string iwstype value makes the cast throw; a missing or empty value means an ordinary
    /// element.
    /// </summary>
    private bool isVarVariable(IElement e)
    {

      return (e.GetAttribute("iwstype") != null && (string)e.GetAttribute("iwstype") != "");
    }

    /// <summary>
    /// Replaces every match of oldtext while ignoring case, and leaves the rest of s as it was.
    /// </summary>
    private string Replace(string s, string oldtext, string newtext)
    {
      int pos = s.ToUpper().IndexOf(oldtext.ToUpper());

      while (pos >= 0)
      {
        string starttext = s;

        s = starttext.Substring(0, pos) + newtext + s.Substring(pos + oldtext.Length);

        if (pos >= s.Length)
        {
          pos = -1;
          continue;
        }

        string uppercasestring = s.ToUpper();
        string uppercaseoldtext = oldtext.ToUpper();
        int curpos = pos;
        int newlen = newtext.Length;

        // Searching resumes after the inserted text, so a newtext that contains oldtext is not
        // matched again; Replace("aXb", "x", "yx") gives "ayxb" and stops.
        pos = uppercasestring.IndexOf(uppercaseoldtext, curpos + newlen);
      }

      return s;
    }

    /// <summary>
    /// 10 is the length of "{%ITERATOR", 13 the length of "{%/ITERATOR%}" and 2 the length of "%}".
    /// </summary>
    private string ToDesignObject(string s)
    {
      int pos = s.ToUpper().IndexOf("{%ITERATOR");
      while (pos >= 0)
      {
        int iStartofIterator = pos + 1;
        int tagpos = s.IndexOf("%}", iStartofIterator);
        int nestedpos = s.IndexOf("{%", iStartofIterator);
        // A "{%" found before the "%}" opens a nested tag, so that "%}" closes the nested tag and
        // the search moves on to the next "%}".
        while (nestedpos < tagpos && nestedpos != -1)
        {
          iStartofIterator = tagpos + 1;
          tagpos = s.IndexOf("%}", iStartofIterator);
          nestedpos = s.IndexOf("{%", iStartofIterator + 1);
        }

        // Only the text between {%ITERATOR and its closing "%}" is searched for DISPLAY=.
        bool nodisplay = s.ToUpper().IndexOf("DISPLAY=", pos, tagpos - pos) == -1;
        s = s.Substring(0, tagpos) + "\">" + s.Substring(tagpos + 2);

        if (nodisplay)
        {
          // The text between "{%ITERATOR" and the closing "%}" stays inside the new IMG tag,
          // because "%}" has already become the quote and ">" that end it.
          s = s.Substring(0, pos) + "<IMG iwstype=\"it_begin\" src=\"" + It_begin + "\"" + s.Substring(pos + 10);
        }
        else
        {
          // With DISPLAY=, one "it" image stands for the whole block, so the first {%/ITERATOR%}
          // after it is removed, leaving no it_end image for it.
          s = s.Substring(0, pos) + "<IMG iwstype=\"it\" src=\"" + It + "\" " + ItStyle + " " + s.Substring(pos + 10);
          pos = s.ToUpper().IndexOf("{%/ITERATOR%}", pos);
          if (pos >= 0)
          {
            s = s.Substring(0, pos) + s.Substring(pos + 13);
          }
        }

        pos = s.ToUpper().IndexOf("{%ITERATOR");
      }

      s = Replace(s, "{%/ITERATOR%}", "<IMG iwstype=\"it_end\" src=\"" + It_End + "\">");

      int bodypos = s.ToUpper().IndexOf("<BODY");
      if (bodypos == -1)
      {
        bodypos = 0;
      }

      // Variables are converted only from the body onward, or from the start when there is no
      // <BODY.
      pos = s.IndexOf("{%", bodypos);
      while (pos >= 0)
      {
        int startpos = pos + 1;
        int endpos = s.IndexOf("%}", startpos);
        bool outsidetag = true;

        // Scanning back, a '>' found first means the {% is in text and a '<' found first means it
        // is inside a tag, where it is left unchanged.
        for (int i = pos; i > 0; i--)
        {
          if (s[i] == '>')
          {
            break;
          }
          if (s[i] == '<')
          {
            outsidetag = false;
            break;
          }
        }

        if (outsidetag)
        {
          int nestedpos = s.IndexOf("{%", startpos);
          while (nestedpos < endpos && nestedpos != -1)
          {
            startpos = endpos + 1;
            endpos = s.IndexOf("%}", startpos);
            nestedpos = s.IndexOf("{%", startpos + 1);
          }

          s = s.Substring(0, endpos) + "\">" + s.Substring(endpos + 2);
          // {%Name%} becomes an input element with iwstype="var" and value="Name", so the variable
          // shows as an editable box.
          s = s.Substring(0, pos) + "<input type=\"text\" iwstype=\"var\" style=\"background-color:ivory;font-weight:bold\" value=\"" + s.Substring(pos + 2);
        }

        pos = s.IndexOf("{%", startpos);
      }

      return s;
    }

    /// <summary>
    /// Works in the order it_begin, it_end, it, var; each loop searches again from the start of the
    /// string after each edit, because every edit moves the text that follows.
    /// </summary>
    private string ToSerializedObject(string s)
    {
      int iElPos = s.IndexOf("iwstype=\"it_begin\"");
      while (iElPos >= 0)
      {
        // Start of Iterator
        int endpos = s.IndexOf(">", iElPos);
        s = s.Substring(0, endpos) + "%}" + s.Substring(endpos + 1);
        // The -1 also removes the space before iwstype="it_begin" (18 characters); the "<" found
        // next begins the IMG tag, whose 4 characters "<IMG" become "{%ITERATOR".
        s = s.Substring(0, iElPos - 1) + s.Substring(iElPos + 18);

        int curpos = s.LastIndexOf("<", iElPos);
        s = s.Substring(0, curpos) + "{%ITERATOR" + s.Substring(curpos + 4);

        iElPos = s.IndexOf("iwstype=\"it_begin\"");

      } // end while

      // Each it_end image, from "<" to ">", becomes {%/ITERATOR%}.
      iElPos = s.IndexOf("iwstype=\"it_end\"");
      while (iElPos >= 0)
      {
        int correctpos2 = s.IndexOf(">", iElPos);
        int correctpos1 = s.LastIndexOf("<", iElPos);
        string strbeforeiteratoreol = s.Substring(0, correctpos1);
        string strafteriteratoreol = s.Substring(correctpos2 + 1);

        s = strbeforeiteratoreol + "{%/ITERATOR%}" + strafteriteratoreol;

        iElPos = s.IndexOf("iwstype=\"it_end\"");
      }

      iElPos = s.IndexOf("iwstype=\"it\"");
      while (iElPos >= 0)
      {
        // Start of Iterator
        int endpos = s.IndexOf(">", iElPos);
        // An "it" image comes from a DISPLAY= iterator whose end tag was dropped, so both "%}" and
        // {%/ITERATOR%} are written back here.
        s = s.Substring(0, endpos) + "%}{%/ITERATOR%}" + s.Substring(endpos + 1);
        s = s.Substring(0, iElPos - 1) + s.Substring(iElPos + 12);

        int curpos = s.LastIndexOf("<", iElPos);
        s = s.Substring(0, curpos) + "{%ITERATOR" + s.Substring(curpos + 4);

        iElPos = s.IndexOf("iwstype=\"it\"");
      }

      iElPos = s.ToLower().IndexOf("iwstype=\"var\"");
      while (iElPos >= 0)
      {
        // Start of Variable
        int pos1 = s.IndexOf(">", iElPos);
        int pos2 = s.LastIndexOf("<", iElPos);
        string ln = s.Substring(pos2, pos1 - pos2);

        int j = ln.ToLower().IndexOf("value=\"");

        // A quoted value ends at the next quote; an unquoted one ends at the first space, line
        // break or tab.
        if (j > -1)
        {
          ln = ln.Substring(j + 7);
          j = ln.IndexOf("\"");
          ln = ln.Substring(0, j);
        }
        else
        {
          j = ln.ToLower().IndexOf("value=");
          ln = ln.Substring(j + 6);

          string sep = " \r\n\t";
          char[] chars = sep.ToCharArray();

          j = ln.IndexOfAny(chars);
          if (j >= 0)
          {
            ln = ln.Substring(0, j);
          }
        }

        // The whole input tag is replaced, so value="Name" comes back as {%Name%}.
        s = s.Substring(0, pos2) + "{%" + ln + "%}" + s.Substring(pos1 + 1);

        iElPos = s.IndexOf("iwstype=\"var\"");

      } // end while

      // The src values and ItStyle that ToDesignObject added to the iterator tags are removed
      // last, once those tags are template text again.
      s = Replace(s, "src=\"" + It_begin + "\"", "");
      s = Replace(s, "src=\"" + It_End + "\"", "");
      s = Replace(s, "src=\"" + It + "\"", "");
      s = Replace(s, ItStyle, "");

      return s;
    }
	}
}
