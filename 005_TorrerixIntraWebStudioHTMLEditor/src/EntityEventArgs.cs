namespace Torrerix.IntraWeb.Studio.HTMLEditor
{
	public delegate void EntityChangedHandler(object sender, EntityEventArgs e);
}
