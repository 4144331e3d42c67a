using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class JailTests : SceneTest {
	[Fact]
	public void TitleScreen() {
		Play("");
		Assert.True(Active("Logo"));
		Assert.False(Active("MainUi"));
		Assert.True(Get<BlurOptimized>("Camera").enabled);
		Play("0.Jump", "");
		Assert.False(Active("Logo"));
		Assert.True(Active("MainUi"));
		Assert.False(Get<BlurOptimized>("Camera").enabled);
		Assert.True(Active("TutorialWindow"));
		Assert.True(Get<Jailgame>("Jailgame").gameruns);
		Play("wait 5.4");
		Assert.True(Active("TutorialWindow"));
		Play("wait 0.2");
		Assert.False(Active("TutorialWindow"));
	}
}
