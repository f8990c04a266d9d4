/*
 * Parses C# source text into a CodeDom compile unit with the C# provider's parser.
 */
using System.IO;
using System.CodeDom;
using System.CodeDom.Compiler;

namespace IntraWebStudio
{
	/// <summary>
	/// Summary description for SourceParser.
	/// </summary>
	public class SourceParser
	{
		public SourceParser()
		{
		}

		internal CodeTypeDeclaration GetCodeDom(string source)
		{
			StringReader sr = new StringReader(source);

			Microsoft.CSharp.CSharpCodeProvider provider = new Microsoft.CSharp.CSharpCodeProvider();
			ICodeParser parser = provider.CreateParser();
			CodeCompileUnit unit = parser.Parse(sr);
			// The parsed unit is handed to Diagnostics.DumpCodeDom.
			Diagnostics.DumpCodeDom(unit);
			return null;
		}
	}
}
