/*
 * Turns the designer host's root component into a CodeDom namespace and emits it as C# source, as
 * a SOAP string or as a compiled library. GenerateCodeDom is the shared first step for all three
 * outputs: it serializes the root component, renames the type and adds a public constructor. The
 * static helpers take an already built namespace or source string, so they can compile without a
 * designer host.
 */
using System;
using System.CodeDom;
using System.IO;
using System.ComponentModel.Design;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;

namespace IntraWebStudio
{
	/// <summary>
	/// Summary description for RootComponentCodeDomGenerator.
	/// </summary>
	public class RootComponentCodeDomGenerator
	{
		private IDesignerHost host;

		public RootComponentCodeDomGenerator(IDesignerHost host)
		{
			this.host = host;
		}

		internal CodeNamespace GenerateCodeDom(string className)
		{
			// A new manager is built on every call, so no serialization state carries over from
			// one generation to the next.
			RootComponentCodeDomSerializationManager manager = new RootComponentCodeDomSerializationManager(host);
			CodeNamespace ns = new CodeNamespace("Torrerix.IntraWeb.Studio.RunTime");
			CodeTypeDeclaration type = (CodeTypeDeclaration)manager.getRootSerializer(host.RootComponent.GetType()).Serialize(manager, host.RootComponent);
			manager.RemoveEventHandlers();
			// Renaming after serialization makes the emitted class always carry className,
			// whatever name the serializer gave the type.
			type.Name = className;
			CodeConstructor ctor = new CodeConstructor();
			ctor.Attributes = MemberAttributes.Public;
			type.Members.Add(ctor);
			ns.Types.Add(type);
			// The constructor only calls InitializeComponent, so the serialized type must supply
			// that method or the generated source will not compile.
			ctor.Statements.Add(new CodeExpressionStatement(new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), "InitializeComponent", new CodeExpression[] {})));
			return ns;
		}
		
        public string GenerateCS(string className)
        {
			CodeNamespace ns = GenerateCodeDom(className);
            return GenerateSourceFromNamespace(ns);
        }

        internal static string GenerateSourceFromNamespace(CodeNamespace ns)
        {
            Microsoft.CSharp.CSharpCodeProvider provider = new Microsoft.CSharp.CSharpCodeProvider();
            System.CodeDom.Compiler.ICodeGenerator generator = provider.CreateGenerator();
            System.CodeDom.Compiler.CodeGeneratorOptions options = new System.CodeDom.Compiler.CodeGeneratorOptions();
            // The "C" bracing style puts each opening brace on its own line.
            options.BracingStyle = "C";
            StringWriter writer = new StringWriter();
            generator.GenerateCodeFromNamespace(ns, writer, options);
            string code = writer.ToString();
            // A fixed comment line is put in front of the source; being a comment, it does not
            // change what compiles.
            return "//by cin.mw,jghnc\r\n" + code;
        }
		
		public string GenerateSOAP(string className)
		{
			CodeNamespace ns = GenerateCodeDom(className);
			SoapFormatter formatter = new SoapFormatter();
			MemoryStream mem = new MemoryStream();
			formatter.Serialize(mem, ns);
			// The SOAP bytes are decoded as UTF-8, matching the UTF-8 encoding the loader applies
			// before deserializing the same text.
			return System.Text.Encoding.UTF8.GetString(mem.ToArray());
		}

        public void GenerateAssembly(string className, string pathToResultAssembly)
        {
            string sourceCode = GenerateCS(className);
            GenerateAssemblyFromString(sourceCode, pathToResultAssembly);
        }

        internal static void GenerateAssemblyFromString(string sourceCode, string pathToResultAssembly)
        {
            Microsoft.CSharp.CSharpCodeProvider provider = new Microsoft.CSharp.CSharpCodeProvider();
            System.CodeDom.Compiler.ICodeCompiler compiler = provider.CreateCompiler();
            System.CodeDom.Compiler.CompilerParameters parameters = new System.CodeDom.Compiler.CompilerParameters();
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            parameters.ReferencedAssemblies.Add("System.Drawing.dll");
            parameters.ReferencedAssemblies.Add("System.Windows.Forms.dll");
            // This library is resolved under the Bin folder of the application's base directory,
            // so compiling reports an error if the file is not there.
            parameters.ReferencedAssemblies.Add(Path.Combine(baseDirectory, "Bin", "Torrerix.Intraweb.dll"));
            parameters.ReferencedAssemblies.Add("System.Design.dll");
            parameters.ReferencedAssemblies.Add("System.dll");
            parameters.GenerateExecutable = false;
            parameters.OutputAssembly = pathToResultAssembly;
            System.CodeDom.Compiler.CompilerResults results = compiler.CompileAssemblyFromSource(parameters, sourceCode);
            System.Collections.Specialized.StringCollection output = results.Output;
            // Warnings are ignored; the first real error stops the loop and becomes the message of
            // the thrown exception.
            foreach (System.CodeDom.Compiler.CompilerError error in results.Errors)
                if (!error.IsWarning) throw new InvalidOperationException(error.ToString());
        }
    }

	/// <summary>
	/// Summary description for RootComponentCodeDomSerializationManager.
	/// </summary>
	public class RootComponentCodeDomSerializationManager : DesignerSerializationManager
	{
		public RootComponentCodeDomSerializationManager(IDesignerHost host) : base(host, host.Container)
		{
		}
	}
}
