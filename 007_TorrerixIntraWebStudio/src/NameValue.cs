namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// A list entry that shows its name and carries a value.
	/// </summary>
	public class NameValue
	{
		public string Name;
		public string Value;

		public NameValue(string AName, string AValue)
		{
			Name = AName;
			Value = AValue;
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
