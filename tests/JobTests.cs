using UnityEngine;
using Xunit;

public class JobTests : Play {

	[Fact]
	public void LoadScreenShowsProgressThenLoadsLogo() {
		Load("Load");
		UISlider slider = Find<UISlider>();
		Host.Step();
		Assert.Equal(1f, slider.sliderValue);
		Assert.False(slider.gameObject.active);
		Assert.Equal("Enjoy the Game!", Text("Percentage"));
		Host.Run(1.9f);
		Assert.Equal("Load", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("Logo", Application.loadedLevelName);
	}
}
