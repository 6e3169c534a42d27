/*
 * Data for the touch buttons that NButtonContainer tests. X and Y offset a button from the
 * container, and Width is a Circle's radius or a Rect's full width, with Height used only by Rect.
 * Each NClickEvent names a coroutine started on its behaviour with its string parameter.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public enum ButtonType {
	Circle,
	Rect
}

[System.Serializable]
public class NClickEvent {
	public MonoBehaviour Behavior;
	public string Function;
	public string Parameter;
}

[System.Serializable]
public class NButton {
	public ButtonType Type;

	public float X;
	public float Y;
	public float Width;
	public float Height;
	
	public NClickEvent[] ClickEvents;

	public float LastClick;
}


public abstract class NButtonClickEvent : MonoBehaviour {
	public abstract void Clicked();
}
