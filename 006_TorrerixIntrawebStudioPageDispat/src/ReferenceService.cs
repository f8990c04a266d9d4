/*
 * Resolves names to objects through the table IWDotNetApplication fills. GetReference loads the
 * assembly file registered under the name and creates the first type whose simple name matches,
 * ignoring case. Every other member returns null.
 */
using System;
using System.Collections;
using System.Reflection;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.IO;

namespace Torrerix.Intraweb.Studio.PageDispatcher
{
	public class ReferenceService : IReferenceService
	{
		string appPath;
		Hashtable formFiles;

		public ReferenceService(Hashtable tableIWForms)
		{
			formFiles = tableIWForms;
			appPath = AppDomain.CurrentDomain.BaseDirectory; 
		}

		public object GetReference(string name)
		{
			// The name is lower-cased to match how keys are stored. For an unknown name, fileName
			// is null and filePath is just appPath, a directory, so File.Exists fails and null is
			// returned.
			name = name.ToLower();
			string fileName = (string)formFiles[name];

			string filePath = appPath + fileName;
			if (File.Exists(filePath))
			{
				Assembly a = System.Reflection.Assembly.LoadFrom(filePath);
				// Any extension is stripped from the name before it is compared with type names,
				// which carry no namespace. Activator.CreateInstance throws if the matched type
				// lacks a public parameterless constructor.
				name = Path.GetFileNameWithoutExtension(name);
			
				foreach(Type t in a.GetTypes())
				{
					if (t.Name.ToLower() == name)
					{
						return Activator.CreateInstance(t);
					}
				}
			}

			return null;
		}

		public IComponent GetComponent(object reference)
		{
			return null;
		}

		public object[] GetReferences(Type baseType)
		{
			return null;
		}

		#region IReferenceService Members

		object[] IReferenceService.GetReferences()
		{
			return null;
		}

		public string GetName(object reference)
		{
			return null;
		}

		#endregion
	}
}
