using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace IntraWebStudio
{
	/// <summary>
	/// Summary description for NameCreationService.
	/// </summary>
	public class NameCreationService : INameCreationService 
	{
		#region "NameCreationService.cs"
		#region Construction
		public NameCreationService()
		{
		}
		#endregion //Construction
		
		#region INameCreationService Members

		/// <summary>
		/// Creates a new name that is unique within the given collection of objects.
		/// </summary>
		/// <param name="container">The requested object's container.</param>
		/// <param name="dataType">The type of object that the new name will apply to.</param>
		public string CreateName(System.ComponentModel.IContainer container, Type dataType)
		{
			string name;
			int num = 1;

			do
			{
				name = ((System.Object)(Char.ToLower(dataType.Name[0])) + dataType.Name.Substring(1) + num);
				num = (num + 1);
			}
			while ((container.Components[name] != null));
			return name;
		}

		/// <summary>
		/// Gets a value indicating whether the given object name is valid.
		/// </summary>
		/// <param name="name">The name to validate.</param>
		public bool IsValidName(string name) 
		{
			return true;
        }

		/// <summary>
		/// Accepts every name.
		/// </summary>
		/// <param name="name">The <see cref="System.String"/> to validate.</param>
		public void ValidateName(string name)
		{
		}
		#endregion INameCreationService Members

		
		#endregion
	}
}
