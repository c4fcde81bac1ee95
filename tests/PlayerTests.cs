using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
    [Fact]
    public void MovesByAxesTimesSpeedTimesDeltaTime_AndStaysWithoutInput()
    {
        var player = Make("Player", 1, 1);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<PlayerMovement>().speed = 5;
        Input.axes["Horizontal"] = 1;
        Input.axes["Vertical"] = -1;
        Run(10);
        Assert.Equal(2, player.transform.position.x, 3);
        Assert.Equal(0, player.transform.position.y, 3);
        Input.axes.Clear();
        Run(10);
        Assert.Equal(2, player.transform.position.x, 3);
    }
}
