/*
 * Debug helpers that render a CodeDom type, compile unit or namespace as C# source with a
 * CSharpCodeProvider and show the text in a message box.
 */
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Windows.Forms;
using Microsoft.CSharp;
using System.IO;
using System.Xml.Schema;
using System.Runtime.Serialization.Formatters.Binary;

namespace IntraWebStudio
{
    public class Diagnostics
    {
        /// <summary>
        /// The class holds no state, since all three methods are static.
        /// </summary>
        public Diagnostics()
        {
        }

        public static void DumpCodeDom(CodeTypeDeclaration ctd)
        {
            CSharpCodeProvider cp = new CSharpCodeProvider();
            // CreateGenerator yields an ICodeGenerator, and each overload calls the Generate
            // method that matches its argument, with default options.
            ICodeGenerator cg = cp.CreateGenerator();
            StringWriter sw = new StringWriter();
            cg.GenerateCodeFromType(ctd, sw, new CodeGeneratorOptions());
            string s = sw.ToString();
            // MessageBox.Show is modal, so the caller waits here until the dialog is closed.
            DialogResult r = MessageBox.Show(s);
        }

        public static void DumpCodeDom(CodeCompileUnit ccu)
        {
            CSharpCodeProvider cp = new CSharpCodeProvider();
            ICodeGenerator cg = cp.CreateGenerator();
            StringWriter sw = new StringWriter();
            cg.GenerateCodeFromCompileUnit(ccu, sw, new CodeGeneratorOptions());
            string s = sw.ToString();
            MessageBox.Show(s);
        }

        public static void DumpCodeDom(CodeNamespace cn)
        {
            CSharpCodeProvider cp = new CSharpCodeProvider();
            ICodeGenerator cg = cp.CreateGenerator();
            StringWriter sw = new StringWriter();
            cg.GenerateCodeFromNamespace(cn, sw, new CodeGeneratorOptions());
            string s = sw.ToString();
            DialogResult r = MessageBox.Show(s);
        }

    }
}
