namespace Torrerix.Core
{
	/// <summary>
	/// A fixed number of flags, one per column (null flags, modified flags).
	/// </summary>
	public class BoolArray
	{
		protected bool[] _BitArray;

		public BoolArray(int aSize)
		{
			_BitArray = new bool[aSize];
		}

		public bool this[int aIndex]
		{
			get { return _BitArray[aIndex]; }
			set { _BitArray[aIndex] = value; }
		}

		public void Reset(bool aValue)
		{
			for (int i = 0; i < _BitArray.Length; i++) _BitArray[i] = aValue;
		}

		public bool AreAll(bool aValue)
		{
			foreach (bool b in _BitArray)
				if (b != aValue) return false;
			return true;
		}
	}
}
