using UnityEngine;
using Xunit;

public class BuildTests : Play
{
	[Fact]
	public void InitStartsThePersistentSystemsAndLoadsMenu()
	{
		Start();
		Assert.True(SystemTrabi.init);
		Assert.Contains("System Trabi inicializovan", Said());
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.NotNull(GameObject.FindWithTag("SystemTrabi"));
		Assert.NotNull(GameObject.Find("ACHIEVMENTY"));
		Assert.NotNull(GameObject.FindWithTag("System"));
	}
}
