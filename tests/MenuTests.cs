using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void StartSceneValidatesResourcesAndOpensTheMainMenu()
	{
		using (TestSession session = new TestSession())
		{
			session.StartToMainMenu();
			Assert.Equal(Scenes.MainMenu, EngineHost.CurrentScene);
			Assert.Contains("Resources Validated: True", session.Output.ToString());
			Assert.Contains("ButtonPlay", session.Show());
		}
	}
}
