/*
 * Swaps the mouse cursor among three textures by colour name. SetCursor picks gold, or red when
 * Globals.swapColours is set.
 */
using UnityEngine;

public class CursorManager : MonoBehaviour
{
	public static CursorManager instance;

	public Texture2D goldCursorHD;
	public Texture2D redCursorHD;
	public Texture2D silverCursorHD;

	void Awake()
	{
		instance = this;
	}

	public void ChangeCursor(string colour)
	{
		Texture2D cursorToUse = null;

		switch(colour)
		{
			case "gold":
				{
					cursorToUse = goldCursorHD;
					break;
				}

			case "red":
				{
					cursorToUse = redCursorHD;
					break;
				}

			case "silver":
				{
					cursorToUse = silverCursorHD;
					break;
				}

			default:
				{
					Debug.Log("CursorManager.ChangeCursor failed! No '" + colour + "' cursor exists");
					break;
				}
		}
		// The hotspot at Vector2.zero is the texture's top-left corner. The cursor is made visible
		// even when the name is unknown and the old texture stays.
		if(cursorToUse != null)
			Cursor.SetCursor(cursorToUse, Vector2.zero, CursorMode.Auto);

		Cursor.visible = true;
	}

	public void SetCursor()
	{
		string cursorToUse = "gold";
		if(Globals.instance.swapColours)
			cursorToUse = "red";

		ChangeCursor(cursorToUse);
	}
}
