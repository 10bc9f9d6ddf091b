using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void StartEndsOnTheHomeStartPage()
    {
        Home home = StartToHome();

        Assert.True(Shown(View<HomeStartUI>(home)));
        Assert.False(Shown(View<LevelSelectUI>(home)));
        Assert.True(Time.time > 4f);
    }
}
