// Stand-in for the NGUI widgets the scripts read and set: each holds what it shows (no drawing).
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UICheckbox : MonoBehaviour
{
	public bool isChecked;
}

public class UISlider : MonoBehaviour
{
	public float sliderValue;
}

public class UISprite : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f);
}

static public class NGUITools
{
	/// <summary>
	/// A random integer with both bounds included.
	/// </summary>

	static public int RandomRange (int min, int max)
	{
		return Random.Range(min, max + 1);
	}
}
