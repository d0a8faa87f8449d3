using UnityEngine;
using UnityEngine.UI;

public class IconPreview : MonoBehaviour {
	public Sprite[] icons;
	private GameObject icon;

	// Use this for initialization
	void Awake () {
		// One child per sprite, named icon0, icon1… in array order; an empty array creates none.
		for (int i = 0; i < icons.Length; i++)
		{
			//create a gameobject for each of the icons in the array and add a sprite component to them with a corresponding sprite
			icon = new GameObject("icon"+i);
			icon.transform.SetParent(gameObject.transform);

			icon.AddComponent<RectTransform>();
			icon.AddComponent<Image>();
			icon.GetComponent<Image>().sprite = icons[i];
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
