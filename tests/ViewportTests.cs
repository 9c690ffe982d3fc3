/*
 * Checks that UIViewport turns two corner transforms into its camera's viewport rect and size, and
 * disables the camera when a corner is hidden.
 */
using UnityEngine;
using Xunit;

public class ViewportTests
{
    [Fact]
    public void ViewportFollowsItsCornersOnScreen()
    {
        // Empties objects left by other tests so Camera.main finds this camera.
        Engine.Clear();
        Screen.SetResolution(1000, 500, false);
        // One world unit is one pixel, and the source camera's position is the screen's centre.
        new GameObject("Main Camera").AddComponent<Camera>().orthographicSize = 250;
        var topLeft = new GameObject("topLeft");
        topLeft.transform.position = new Vector3(-400, 150, 0);
        var bottomRight = new GameObject("bottomRight");
        bottomRight.transform.position = new Vector3(-200, -150, 0);
        var viewport = new GameObject("Viewport");
        var camera = viewport.AddComponent<Camera>();
        var script = viewport.AddComponent<UIViewport>();
        (script.topLeft, script.bottomRight, script.fullSize) = (topLeft.transform, bottomRight.transform, 2);

        Engine.Frame();
        // The corners land at pixels (100, 400) and (300, 100) on a 1000 by 500 screen, giving
        // 0.1, 0.2, 0.2 and 0.6 as fractions.
        Assert.Equal(new Rect(0.1f, 0.2f, 0.2f, 0.6f), camera.rect);
        Assert.Equal(1.2f, camera.orthographicSize, 5);
        Assert.True(camera.enabled);

        topLeft.SetActive(false);
        Engine.Frame();
        Assert.False(camera.enabled);
    }
}
