using System;
using System.ComponentModel;

namespace IntraWebStudio
{
	/// <summary>
	/// Summary description for NameExtenderProvider.
	/// </summary>
	[ProvidePropertyAttribute("Name", typeof(IComponent))]
	public class NameExtenderProvider : System.ComponentModel.IExtenderProvider
	{
		// =======================================================================
		#region "Name Extender for Use by the PropertyGrid"
		#region Construction
		#endregion Construction
		#region Public methods
		/// <summary>
		/// Gets the name of a <see cref="System.ComponentModel.Component"/> from a 
		/// <see cref="System.ComponentModel.IComponent"/> 
		/// </summary>
		/// <returns>The name of the <see cref="System.ComponentModel.Component"/>. represented by the given <see cref="System.Object"/></returns>
		[DesignOnlyAttribute(true), CategoryAttribute("Design")]
		public string GetName(IComponent component) 
		{
			return component.Site.Name;
		}

		/// <summary>
		/// Sets the name of a <see cref="System.ComponentModel.Component"/> from a 
		/// <see cref="System.ComponentModel.IComponent"/> 
		/// </summary>
		public void SetName(IComponent component, string name) 
		{
			component.Site.Name = name;		
		}

		#endregion Public methods
		public NameExtenderProvider()
		{
			
		}

		#region IExtenderProvider Members

		/// <summary>
		/// Indicates whether this object can provide its extender properties to the specified object.
		/// </summary>
		/// <param name="extendee">The <see cref="System.Object"/> to receive the extender properties.</param>
		public bool CanExtend(Object extendee)
		{
			return extendee is IComponent;
		}
		#endregion IExtenderProvider Members
		#endregion
	}
}
