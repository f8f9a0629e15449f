// NGUI replacement, not the library: the widgets this project's scripts use, each keeping what it
// is given. Nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100;

	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UISprite : UIWidget { }

public class UILabel : UIWidget
{
	public string text = "";
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1;
}

public class UISlider : MonoBehaviour
{
	public float value;
	public float alpha = 1;
}

public class UIToggle : MonoBehaviour
{
	public bool value;
}

public class UIScrollView : MonoBehaviour { }

public class UIGrid : MonoBehaviour
{
	/// <summary>Makes the transform a child of the grid.</summary>
	public void AddChild(Transform trans) { trans.parent = transform; }
}
