// Stand-in for the NGUI user-interface package: widgets that hold their values and draw nothing;
// play/ prints them. See README.md.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
}

public class UISlider : MonoBehaviour
{
	public float sliderValue;
}
