/*
 * Checks small per-object behaviours inside a level started with StartLevel: pop-ups, header size,
 * flashing lights, wheel alignment, reset-point gizmos and the follow camera. Several tests add
 * components at runtime to a new GameObject and watch it across short waits. The timing asserts
 * bracket each expected switch with a little slack on either side.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PartsTests : World
{
    /// <summary>
    /// Compares vectors with a distance tolerance of 0.001, so rounding from rotations does not
    /// fail; the message shows both values.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 1e-3f, expected + " != " + actual);
    }

    [Fact]
    public void PopUpsHangOnTheChosenBusPlayTheirClipAndGoAfterASecond()
    {
        StartLevel(1);
        // Dollar, Happy and Sad are each attached by reflection to a new object named after the
        // script. Each object also gets an Animation, and the script's pref is set to 4.
        foreach ((Type script, string key) in new[] { (typeof(Dollar), "DollarAnim"), (typeof(Happy), "HappyAnim"), (typeof(Sad), "SadAnim") })
        {
            PlayerPrefs.SetInt(key, 4);
            var popUp = new GameObject(script.Name);
            Animation clip = popUp.AddComponent<Animation>();
            typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(script).Invoke(popUp, null);
            Do("wait 0.02");
            Assert.Same(Bus.transform, popUp.transform.parent);
            // Only the forward axis is compared, against the bus rotation turned by Euler(90, 180,
            // 0).
            Near(Bus.transform.rotation * Quaternion.Euler(90, 180, 0) * Vector3.forward, popUp.transform.rotation * Vector3.forward);
            // With the pref at 4, each of the three scripts is expected to play the clip Dollar4.
            Assert.True(clip.IsPlaying("Dollar4"));
            // After 0.02 + 0.94 seconds the pop-up is still alive. The next 0.06 seconds passes
            // one second and destroys it, which Unity's bool conversion reports as false.
            Do("wait 0.94");
            Assert.True(popUp);
            Do("wait 0.06");
            Assert.False(popUp);
        }
    }

    [Fact]
    public void TheHeaderTakesItsParentsWidthAndAScaledHeight()
    {
        StartLevel(1);
        Header header = Find<Header>("Header");
        header.parentsize.sizeDelta = new Vector2(516, 600);
        Do("wait 0.02");
        // A 516-wide and a 2064-wide parent both give a height of 40, while the width copies the
        // parent's width.
        Assert.Equal((516f, 40f), (header.GetComponent<RectTransform>().sizeDelta.x, header.GetComponent<RectTransform>().sizeDelta.y));
        header.parentsize.sizeDelta = new Vector2(2064, 300);
        Do("wait 0.02");
        Assert.Equal((2064f, 40f), (header.GetComponent<RectTransform>().sizeDelta.x, header.GetComponent<RectTransform>().sizeDelta.y));
    }

    [Fact]
    public void AFlashingLightTurnsOffAndOnFromItsDelay()
    {
        StartLevel(1);
        var light = new GameObject("Light");
        MeshRenderer renderer = light.AddComponent<MeshRenderer>();
        MaterialFlux flux = light.AddComponent<MaterialFlux>();
        flux.flashing = true;
        flux.flashDelay = 1;
        flux.flashEvery = 0.5f;
        // With flashDelay 1, the renderer is on at 0.98 seconds and off at 1.02 seconds, then
        // toggles every 0.5 seconds.
        Do("wait 0.98");
        Assert.True(renderer.enabled);
        Do("wait 0.04");
        Assert.False(renderer.enabled);
        Do("wait 0.5");
        Assert.True(renderer.enabled);
        Do("wait 0.5");
        Assert.False(renderer.enabled);
    }

    [Fact]
    public void AWheelFollowsItsColliderSteersAndSpins()
    {
        StartLevel(1);
        WheelAlignment wheel = Bus.transform.GetComponentsInChildren<WheelAlignment>()[0];
        wheel.correspondingCollider.steerAngle = 30;
        wheel.correspondingCollider.rpm = 100;
        Do("wait 0.02", "wait 0.02");
        // At 100 rpm over two 0.02 second frames: 100 / 60 turns × 360 degrees × 0.04 s = 24
        // degrees.
        Assert.Equal(24f, wheel.rotationValue, 3);
        // The expected pose is the collider rotation turned 12 degrees about x and by the 30
        // degree steer about y. Both forward and up are compared to pin down the full rotation.
        Quaternion expected = wheel.correspondingCollider.transform.rotation * Quaternion.Euler(12, 30, 0);
        Near(expected * Vector3.forward, wheel.transform.rotation * Vector3.forward);
        Near(expected * Vector3.up, wheel.transform.rotation * Vector3.up);
    }

    [Fact]
    public void ResetPointsDrawTheirPathInTheGizmoPass()
    {
        StartLevel(1);
        Vector3[] points = GameObject.Find("ResetPoints").transform.GetComponentsInChildren<Transform>().Skip(1).Select(t => t.position).ToArray();
        Engine.DrawGizmos();
        // Skip(1) drops the ResetPoints transform itself from GetComponentsInChildren. Each
        // segment is drawn as a line, followed by a 0.6 radius sphere at its end point; lines
        // carry 0 as their radius.
        Assert.Equal(new[] { ("line", points[0], points[1], 0f), ("sphere", points[1], points[1], 0.6f), ("line", points[1], points[2], 0f), ("sphere", points[2], points[2], 0.6f) },
            Gizmos.drawn);
    }

    [Fact]
    public void TheCameraFollowsOnlyTheChosenBusAndRisesAtTheEnd()
    {
        Do("click Play", "wait 0.1");
        PlayerPrefs.SetInt("UnlockBus_2", 1);
        // Unlocking bus 2 and moving to it makes UserBus index 1 the chosen bus before the level
        // starts.
        Do("click next", "click Lestgo", "wait 10.2", "click Level1", "click ContinueClick");
        CarCamera camera = Play.GetComponent<CarCamera>();
        Assert.Equal(new[] { false, true, false }, camera.UserBus.Select(b => b.activeSelf));
        Assert.Same(camera.UserBus[1], Bus);
        Do("wait 2");
        // After two seconds the camera sits 3 up and 3 back from the bus and faces it.
        Near(Bus.transform.position + new Vector3(0, 3, -3), camera.transform.position);
        Near((Bus.transform.position - camera.transform.position).normalized, camera.transform.rotation * Vector3.forward);
        Play.GetComponent<GameOver>().gameover();
        Do("wait 0.5");
        // Half a second after gameover the camera is higher than its follow height of 3; only a
        // range is checked.
        Assert.InRange(camera.transform.position.y, 3.5f, 7.9f);
    }
}
