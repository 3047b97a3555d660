using UnityEngine;

public class CommonMethods
{
	// The resolution the OnGUI rects are laid out for.
	public const float DESIGN_WIDTH = 800;
	public const float DESIGN_HEIGHT = 480;

	public static void scaleRect(ref Rect rect)
	{
		float scaleX = Screen.width / DESIGN_WIDTH;
		float scaleY = Screen.height / DESIGN_HEIGHT;

		rect.x *= scaleX;
		rect.y *= scaleY;
		rect.width *= scaleX;
		rect.height *= scaleY;
	}

	/// <summary>
	/// Touch positions count y from the bottom of the screen, GUI rects from the top.
	/// </summary>
	public static Vector3 ConvertToMousePoints(Vector2 position)
	{
		return new Vector3(position.x, Screen.height - position.y, 0);
	}
}
