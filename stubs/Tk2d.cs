// Stand-in for 2D Toolkit's components: only the members the game's scripts and the example
// call. Not 2D Toolkit's code.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public int SortingOrder;
	public Color color = new Color(1, 1, 1, 1);
}

public class tk2dSpriteAnimator : MonoBehaviour { }

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
}

/// <summary>A click while the button is enabled and its object active sends messageName to targetObject.</summary>
public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName;

	public void Click()
	{
		if (enabled && gameObject.activeInHierarchy) targetObject.SendMessage(messageName);
	}
}
