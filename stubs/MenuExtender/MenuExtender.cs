// Stand-in for the third-party MenuExtender component (menu item images). FormMain declares one
// (field EXMES) and uses none of its members, so the stand-in is an empty component.
namespace MenuExtender
{
	public class MenuExtender : System.ComponentModel.Component
	{
	}
}
