// One test class, since the engine's state is static; each test builds the camera as the example does.
using UnityEngine;
using Xunit;

public class CameraTests {
    /// <summary>
    /// Each token is phase:x,y,dx,dy,tapCount, so the earlier finger positions are position minus
    /// delta: Spread brings two fingers 198 px apart to 200, and Pinch brings them from 202 to 200.
    /// </summary>
    const string Spread = "moved:300,300,-1,0,1 moved:500,300,1,0,1", Pinch = "moved:300,300,1,0,1 moved:500,300,-1,0,1";
    /// <summary>
    /// WideSpread moves the fingers from 0 px apart to 200, and WidePinch from 600 to 400, large
    /// enough to push the size or field of view to its limit.
    /// </summary>
    const string WideSpread = "moved:300,300,-100,0,1 moved:500,300,100,0,1", WidePinch = "moved:200,300,100,0,1 moved:600,300,-100,0,1";

    [Fact]
    public void PinchChangesOrthographicSizeWithin8And15 (){
        Scene scene = new Scene(new string[0]);
        scene.Frame(Spread);
        Assert.Equal(14, scene.camera.orthographicSize, 3);
        scene.Frame(WideSpread);
        Assert.Equal(8, scene.camera.orthographicSize);
        scene.Frame(Pinch);
        Assert.Equal(9, scene.camera.orthographicSize, 3);
        scene.Frame(WidePinch);
        Assert.Equal(15, scene.camera.orthographicSize);
    }

    [Fact]
    public void PinchOnPerspectiveCameraChangesFieldOfViewWithin20And67_5 (){
        Scene scene = new Scene(new[] { "perspective" });
        scene.Frame(Spread);
        Assert.Equal(59, scene.camera.fieldOfView, 3);
        Assert.Equal(15, scene.camera.orthographicSize);
        scene.Frame(WideSpread);
        Assert.Equal(20, scene.camera.fieldOfView);
        scene.Frame(WidePinch);
        Assert.Equal(67.5f, scene.camera.fieldOfView);
    }

    [Fact]
    public void MiddleClickZoomsInTowardThePointerAndDoubleTapZoomsBackOut (){
        Scene scene = new Scene(new string[0]);
        // On the 800×600 screen with size 15 the half-height is 15 and the half-width is 20, so
        // pixel (600, 450) maps to world (0.5·20, 0.5·15) = (10, 7.5), the position asserted
        // below.
        scene.Frame("click:600,450");
        scene.Frame("");
        Assert.InRange(scene.camera.orthographicSize, 8.1f, 14.9f);
        for (int i = 0; i < 3; i++) scene.Frame("");
        Assert.Equal(8, scene.camera.orthographicSize);
        Vector3 p = scene.camera.transform.position;
        Assert.Equal((10f, 7.5f, -10f), (p.x, p.y, p.z));

        scene.Frame("began:200,150,0,0,2");
        for (int i = 0; i < 4; i++) scene.Frame("");
        Assert.Equal(15, scene.camera.orthographicSize);

        // The camera is already at 15, so a second double tap must leave it there.
        scene.Frame("stationary:400,300,0,0,2");
        for (int i = 0; i < 4; i++) scene.Frame("");
        Assert.Equal(15, scene.camera.orthographicSize);
    }

    [Fact]
    public void PanSpeedFollowsOrthographicSizeAround22 (){
        // PanCamera.speed is static, so each assert reads the value from the scene built just
        // before it.
        new Scene(new[] { "30" }).Frame("");
        Assert.Equal(1.5f, PanCamera.speed);
        new Scene(new[] { "20" }).Frame("");
        Assert.Equal(0.8f, PanCamera.speed);
    }

    [Fact]
    public void MovedFingerPansTheOtherWayWithinBounds (){
        Scene scene = new Scene(new string[0]);
        scene.Frame("moved:400,300,3,-6,1");
        Vector3 p = scene.camera.transform.position;
        // A delta of (3, −6) moved the camera by (−2.4, 4.8), which is −0.8 times the delta.
        Assert.Equal(-2.4, p.x, 3);
        Assert.Equal(4.8, p.y, 3);
        scene.Frame("stationary:400,300,3,-6,1");
        Assert.Equal(p, scene.camera.transform.position);
        // This delta is far past the bounds that Scene sets, so x stops at widthMin −20 and y at
        // heightMax 10.
        scene.Frame("moved:400,300,3000,-3000,1");
        p = scene.camera.transform.position;
        Assert.Equal((-20f, 10f, -10f), (p.x, p.y, p.z));
    }
}
