using System;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace IntraWebStudio
{
	/// <summary>
	/// This DesignerLoader does most of the job needed by this demo.
	/// We designer uses this DesignerLoader to host itsself and handle the serialization task.
	/// </summary>
	public class RootDesignerLoader : DesignerLoader
	{
		private IDesignerLoaderHost host;
		private FormDesignerHost designerloader;
		private bool loading = false;
		private string initcode;
		private string myOwnName;

		public override void Dispose()
		{
		}
		public bool IsDirty
		{
			get
			{
				return true;
			}
		}

		public string DocumentName
		{
			get
			{
				return myOwnName;
			}
			set
			{
				myOwnName = value;
			}
		}


		public RootDesignerLoader(FormDesignerHost form) : base()
		{
			this.designerloader = form;
		}

		/// <summary>
		/// flag indicating whether the RootDesignerLoader is reloading its component.
		/// This flag is used to prevent methods from being executed while the DesignerLoader is reloading.
		/// </summary>
		public override bool Loading
		{
			get
			{
				return loading;
			}
		}

		/// <summary>
		/// Perform any work neccesary to write back the result created by the designer.
		/// The modified FormDesignerHost has some very special task to do before we can write back.
		/// </summary>
		public override void Flush()
		{
			this.designerloader.myFlush();
		}

		/// <summary>
		/// Creates the root component of a new document, or rebuilds the saved document
		/// (a SOAP-serialized CodeNamespace, see ResultDocumentContent) in the host.
		/// </summary>
		public override void BeginLoad(IDesignerLoaderHost host)
		{
			this.host = host;
			loading = true;
			if (initcode == null || initcode == "")
			{
				host.CreateComponent(typeof(Form), myOwnName);
			}
			else
			{
				System.IO.MemoryStream stream = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(initcode));
				System.CodeDom.CodeNamespace ns = (System.CodeDom.CodeNamespace)new System.Runtime.Serialization.Formatters.Soap.SoapFormatter().Deserialize(stream);
				System.CodeDom.CodeTypeDeclaration type = ns.Types[0];
				RootComponentCodeDomSerializationManager manager = new RootComponentCodeDomSerializationManager(host);
				manager.getRootSerializer(manager.GetType(type.BaseTypes[0].BaseType)).Deserialize(manager, type);
			}
			loading = false;
			host.EndLoad(myOwnName, true, null);
		}

		public string InitalSoapCodeDom
		{
			set
			{
				this.initcode = value;
			}
		}

		/// <summary>
		/// Represents the C# code that the DesignerLoader has created as result.
		/// </summary>
		public string ResultCSCode
		{
			get
			{
				RootComponentCodeDomGenerator gen = new RootComponentCodeDomGenerator(this.host);
				return gen.GenerateCS(myOwnName);
			}
		}

		public string ResultDocumentContent
		{
			get
			{
				RootComponentCodeDomGenerator gen = new RootComponentCodeDomGenerator(this.host);
				return gen.GenerateSOAP(myOwnName);
			}
		}

		public void GenerateAssembly(string pathToResultAssembly)
		{
			RootComponentCodeDomGenerator gen = new RootComponentCodeDomGenerator(this.host);
			gen.GenerateAssembly(myOwnName, pathToResultAssembly);
		}

		internal static string GetLicenseCode(string licenseFilePath)
        {
            string content = "";
            if (System.IO.File.Exists(licenseFilePath))
            {
               System.IO.Stream stream;
               stream = System.IO.File.OpenRead(licenseFilePath);
               content = new System.IO.StreamReader(stream).ReadToEnd();
               stream.Close();
            }
            string escaped;
            escaped = content.Replace("\r", "").Replace("\n", "").Replace("\"", "\\\"");
            string prefix = "public void InitLicense(){Torrerix.Intraweb.Units.Global.SetLicenseKey(\"";
            return prefix + escaped + "\");}";

        }
        internal static void GenerateLicensedAssembly(string soapCodeDom, string licenseFilePath, string pathToResultAssembly)
        {
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(soapCodeDom);
            System.IO.MemoryStream stream = new System.IO.MemoryStream(bytes);
            System.Runtime.Serialization.Formatters.Soap.SoapFormatter formatter = new System.Runtime.Serialization.Formatters.Soap.SoapFormatter();
            System.CodeDom.CodeNamespace ns;
            ns = (System.CodeDom.CodeNamespace)formatter.Deserialize(stream);
            string source = RootComponentCodeDomGenerator.GenerateSourceFromNamespace(ns);
            source = source.Replace("this.InitializeComponent();", "this.InitLicense();\r\nthis.InitializeComponent();");
            source = source.Replace("private void InitializeComponent()", GetLicenseCode(licenseFilePath) + "private void InitializeComponent()");
            RootComponentCodeDomGenerator.GenerateAssemblyFromString(source, pathToResultAssembly);
       }
    }
}
