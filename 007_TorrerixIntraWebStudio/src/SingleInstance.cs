using System;

namespace Torrerix.IntraWeb.Studio
{
	[System.Serializable ]
	public class MyEventArgs : System.EventArgs
	{
		public	string [] strArgs;
		public	bool bNewInstance;

		public MyEventArgs(string [] strNewArgs, bool NewInst)
		{
			strArgs = strNewArgs;
			bNewInstance = NewInst;
		}
	}

	public class SingleInstance
	{
	}
}
