// Small replacement of 2D Toolkit's sprite: only its colour, which BlinkEffect fades in and out.
using UnityEngine;

public class tk2dSprite : Component
{
	public Color color = new Color(1f, 1f, 1f, 1f);
}
