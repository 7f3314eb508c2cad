// Replacements for the 2D Toolkit sprite and UI button and the FingerGestures drag recognizer: the host
// clicks a button with SimulateClick and drags with Drag.
using System;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public int spriteId;

	public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }
}

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnClick;

	public void SimulateClick()
	{
		if (OnClick != null)
			OnClick();
	}
}

public class FingerGestures
{
	public enum SwipeDirection { Right, Left, Up, Down }
}

public class DragGesture
{
	public Vector2 DeltaMove;
}

public class DragRecognizer : MonoBehaviour
{
	public event Action<DragGesture> OnGesture;

	public void Drag(Vector2 deltaMove)
	{
		if (OnGesture != null)
			OnGesture(new DragGesture { DeltaMove = deltaMove });
	}
}
