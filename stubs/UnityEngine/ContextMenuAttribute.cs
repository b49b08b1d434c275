// Stand-in for UnityEngine.ContextMenuAttribute: names a method for the editor's context menu.
namespace UnityEngine;

public class ContextMenuAttribute : System.Attribute
{
	public ContextMenuAttribute(string itemName) { }
}
