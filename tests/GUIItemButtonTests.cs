/*
 * Builds three textured buttons under a GUIItemsManager subclass that records the name of each
 * selected item, then clicks them through Player commands to check how disabled and non-responding
 * buttons look and react.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GUIItemButtonTests : World
{
	class Screen : GUIItemsManager
	{
		public List<string> mSelected = new List<string>();

		public override void OnSelectedEvent(GUIItem item)
		{
			mSelected.Add(item.name);
		}
	}

	[Fact]
	public void ADisabledButtonShowsItAndANonRespondingOneKeepsItsLookBothIgnoreClicks()
	{
		Screen screen = Add<Screen>("Screen");
		GUIItemButton[] buttons = new GUIItemButton[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject go = new GameObject("Button" + i);
			go.transform.parent = screen.transform;
			// Insets 100 px apart give each button its own click point, centred at x = 100 * i +
			// 25, because the object sits at the origin.
			go.AddComponent<GUITexture>().pixelInset = new Rect(100 * i, 0, 50, 50);
			buttons[i] = go.AddComponent<GUIItemButton>();
			buttons[i]._texNormalState = new Texture2D { name = "Normal" };
			buttons[i]._texDisabledState = new Texture2D { name = "Disabled" };
		}
		screen.Init();
		buttons[0].setDisabled(true);
		buttons[1].setDisabled(false);
		buttons[1].setRespondToInput(false);
		buttons[2].setDisabled(false);
		foreach (GUIItemButton button in buttons)
			Player.Command("click " + button.name);
		Assert.Equal(new[] { "Button2" }, screen.mSelected);
		Assert.Equal("Disabled", buttons[0].guiTexture.texture.name);
		Assert.Equal("Normal", buttons[1].guiTexture.texture.name);

		// Button0's own disabled flag is cleared between the two bulk calls, and the click that
		// follows is expected to select it.
		screen.DisableAllButtons();
		buttons[0].setDisabled(false);
		screen.EnableAllButtons();
		Player.Command("click Button0");
		Assert.Equal(new[] { "Button2", "Button0" }, screen.mSelected);
	}
}
