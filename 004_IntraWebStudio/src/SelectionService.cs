using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Collections;

namespace IntraWebStudio
{
	/// <summary>
	/// Summary description for SelectionService.
	/// </summary>
	public class SelectionService : ISelectionService
	{
		#region Member data
		private PropertyGrid myPropertyGrid;
		private Control focusableControl;
		private ArrayList myComponents = new ArrayList();
		private EventHandler selectionChanging;
		private EventHandler selectionChanged;
		#endregion //Member data

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="SelectionService"/> class.
		/// </summary>
		/// <param name="propertyGrid">The <see cref="System.Windows.Forms.PropertyGrid"/> to set the selected object.</param>
		public SelectionService(PropertyGrid propertyGrid, Control focusableCotnrol)
		{
			this.myPropertyGrid = propertyGrid;
			this.focusableControl = focusableCotnrol;
		}
		#endregion //Construction

		#region Public methods
		#endregion //Public methods
		#region ISelectionService Members

		/// <summary>
		/// The first of the selected components.
		/// </summary>
		public object PrimarySelection
		{
			get
			{
				return myComponents.Count > 0 ? myComponents[0] : null;
			}
		}

		/// <summary>
		/// We provide our own event for <see cref="SelectionChanging"/> because .NET
		/// currently does not provide the system for us.
		/// </summary>
		public event System.EventHandler SelectionChanging
		{
			add 
			{ 
				// Add the value to our own handler
				this.selectionChanging += value;
			}
			remove 
			{
				// Removed the value from our own event.
				this.selectionChanging -= value;
			}
		}

		/// <summary>
		/// Determines if the given component is selected.
		/// </summary>
		/// <param name="component">The <see cref="System.Object"/> to test.</param>
		public bool GetComponentSelected(object component)
		{
			return (myComponents.IndexOf(component) !=-1);
		}

		/// <summary>
		/// Replaces the currently selected set of components.
		/// </summary>
		/// <param name="components">The set of <see cref="System.ComponentModel.IComponent"/> to select.</param>
		public void SetSelectedComponents(System.Collections.ICollection components, System.ComponentModel.Design.SelectionTypes selectionType)
		{
			if (selectionType == System.ComponentModel.Design.SelectionTypes.Replace)
			{
				myComponents.Clear();
				myComponents.AddRange(components);
			}
			else
			{
				throw new NotSupportedException();
			}
			if (this.selectionChanged != null)
			{
				this.selectionChanged(this, new System.EventArgs());
			}
			myPropertyGrid.SelectedObjects = myComponents.ToArray();
			focusableControl.Focus();
		}

		/// <summary>
		/// Gets a collection of all of the selected components.
		/// </summary>
		public System.Collections.ICollection GetSelectedComponents()
		{
			return myComponents;
		}

		void ISelectionService.SetSelectedComponents( ICollection components)
		{
			SetSelectedComponents(components, System.ComponentModel.Design.SelectionTypes.Replace);
		}

		/// <summary>
		/// Gets the number of selected components.
		/// </summary>
		public int SelectionCount
		{
			get
			{
				return this.myComponents.Count;
			}
		}

		public event System.EventHandler SelectionChanged
		{
			add
			{
				// Add the value to our own Handler
				this.selectionChanged += value;
			}

			remove
			{
				// Remove the event from our own Handler
				this.selectionChanged -= value;
			}
		}

		#endregion //ISelectionService Members
		#region Event Handler and Delegate Declarations
		#endregion  //Event Handler and Delegate Declarations
	}
}
