using UnityEngine;

public static class FindObjectRecursive
{
	/// <summary>
	/// Depth first over all descendants of parent: the first whose name matches, else null.
	/// </summary>
	public static GameObject FindChild(string name, GameObject parent)
	{
		foreach (Transform child in parent.transform)
		{
			if (child.name == name)
			{
				return child.gameObject;
			}

			GameObject found = FindChild(name, child.gameObject);
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}
}
