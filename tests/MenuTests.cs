using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	[Fact]
	public void OpenMenuShowsButtonsAndHidesItsOpener()
	{
		ShowMenu menu = Make<ShowMenu>("show");
		menu.buttons = new GameObject("buttons");
		menu.buttons.SetActive(false);
		menu.buttonShow = menu.gameObject;
		menu.gameObject.SendMessage("OnClick");
		Assert.True(menu.buttons.activeSelf);
		Assert.False(menu.gameObject.activeSelf);
	}
}
