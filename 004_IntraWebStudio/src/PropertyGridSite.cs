using System;
using System.ComponentModel;

namespace IntraWebStudio
{
	/// <summary>
	/// Summary description for PropertyGridSite.
	/// </summary>
	public class PropertyGridSite : ISite
	{
		#region Private member data
		private IComponent component;
		private IContainer container;
		private DesignerHost designerHost;
		private string mySiteName;
		#endregion
		#region Construction
		#endregion
		#region Public methods

		/// <summary>
		/// Retrieves the component associated with the site.
		/// </summary>
		public IComponent Component
		{
			get
			{
				return this.component;
			}
		}

		/// <summary>Gets the container associated with the site.</summary>
		/// <returns>The container associated with the site.</returns>
		public System.ComponentModel.IContainer Container
		{
			get
			{
				return this.container;
			}
		}

		/// <summary>Gets a value indicating whether the component is in design mode.</summary>
		/// <returns>true if the component is in design mode; otherwise, false.</returns>
		public bool DesignMode
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets or sets the name of the component associated with this site.
		/// </summary>
		public string Name
		{
			get
			{
				return this.mySiteName;
			}

			set
			{
				this.mySiteName = value;
			}
		}

		/// <summary>Gets the requested service.</summary>
		/// <param name="serviceType">A service to retrieve.</param>
		/// <returns>An <see cref="System.Object"></see> representing the requested service.- or -null if the service cannot be resolved.</returns>
		public object GetService(System.Type serviceType)
		{
			return this.designerHost.GetService(serviceType);
		}
		#endregion //Public methods

		public PropertyGridSite(System.ComponentModel.IContainer container, System.ComponentModel.IComponent component, DesignerHost designerHost)
		{
			this.component = component;
			this.container = container;
			this.designerHost = designerHost;
		}

		#region ISite Members
		#endregion ISite Members
	}
}
