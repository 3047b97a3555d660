/*
 * Drives gui_button through the host's touch command. Each helper call runs one touch frame and
 * then polls the button once more with that frame's touches; the tests then read the pressed
 * state, the listener's clicked name and the printed draw lines.
 */
using UnityEngine;
using Xunit;

public class ButtonTests : GameTest, gui_button.ButtonClickEventListner
{
	static readonly Texture2D up = new Texture2D { name = "up" }, down = new Texture2D { name = "down" };
	// On the 1280 × 720 screen this design rect is (160, 150, 160, 75): a touch at y 550 is at GUI y 170.
	static readonly Rect rect = new Rect(100, 100, 100, 50);
	string clicked;

	/// <summary>
	/// The menu has no fire button, so only each test's own button polls the touches.
	/// </summary>
	public ButtonTests() => host.Load(Host.Menu);

	void gui_button.ButtonClickEventListner.onClick(string buttonName) => clicked = buttonName;

	bool Touch(gui_button button, string touch)
	{
		// On 1280 × 720 the rect spans x 160 to 320 and GUI y 150 to 225. Touch y 550 becomes GUI
		// y 720 − 550 = 170, which lies inside, while x 600 lies outside.
		host.Command("touch " + touch);
		button.checkInputTouches();
		return button.isPressed;
	}

	[Fact]
	public void TouchEndingInsideClicksTheFireButton()
	{
		host.Load("P1");
		Printed();
		host.Command("touch 1150 100 Began");
		Assert.Equal("GUI: fire_pressed drawn at (1088, 540, 160, 150)\n", Printed());
		host.Command("touch 1150 100 Ended");
		Assert.Equal("Fire clicked\nGUI: fire drawn at (1088, 540, 160, 150)\n", Printed());
	}

	[Fact]
	public void TouchEndingOutsideLeavesItPressed()
	{
		var button = new gui_button(up, down, rect, "B", this, true);
		Assert.True(Touch(button, "200 550 Stationary"));
		Assert.True(Touch(button, "600 550 Ended"));
		Assert.Null(clicked);
		Assert.False(Touch(button, "200 550 Ended"));
		Assert.Equal("B", clicked);
	}

	[Fact]
	public void LockedOrDisabledButtonsIgnoreTouches()
	{
		// Built without a listener argument; the test expects it to stay pressed even after an
		// Ended touch.
		var locked = new gui_button(up, down, rect, "L", true);
		Assert.True(Touch(locked, "200 550 Ended"));
		var disabled = new gui_button(up, down, rect, "D", this, true) { isDisabled = true };
		Assert.False(Touch(disabled, "200 550 Began"));
		Printed();
		locked.DrawTexture();
		disabled.DrawTexture();
		Assert.Equal("GUI: up drawn at (160, 150, 160, 75)\n", Printed());
	}

	[Fact]
	public void ReleaseWithoutAListenerOnlyClearsThePress()
	{
		var button = new gui_button(up, down, rect, "N", null, true);
		Assert.True(Touch(button, "200 550 Began"));
		Assert.False(Touch(button, "200 550 Ended"));
	}

	[Fact]
	public void LoadingPanelLoadsItsLevelWhenItStarts()
	{
		new GameObject("Loading").AddComponent<Loading>().LevelToLoad = "P5";
		// "wait 0.1" runs one frame: the new Loading starts in it and records P5, and the host
		// loads P5 at the frame's end.
		Assert.StartsWith("P5 | ", host.Command("wait 0.1"));
	}
}
