namespace Torrerix.IntraWeb.Studio.HTMLEditor
{
	public delegate void EntityChangedHandler(object sender, EntityEventArgs e);

	/// <summary>
	/// The HTML entity picked in the entity table, e.g. "&amp;copy;".
	/// </summary>
	public class EntityEventArgs : System.EventArgs
	{
		public EntityEventArgs(string AEntity)
		{
			Entity = AEntity;
		}

		public string Entity { get; private set; }
	}
}
