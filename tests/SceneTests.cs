/*
 * Checks the password dialogs, X-ray images, rotating box and scanner of the scene that
 * Program.Build makes, by playing frames of 0.1 s through Program.Play. The constructor resets
 * static state and builds a fresh scene, so no test sees another test's objects, flags, keyboard
 * or clock.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class SceneTests {
    Program scene;

    public SceneTests() {
        // Statics outlive a scene, as in Unity.
        PwdEmail.showInputPwdEmail = false;
        PwdPhoneNumber.showInputPwdPhoneNumber = false;
        // Build's objects add themselves to this list, which Raycast, FindWithTag and the player
        // loop all walk.
        GameObject.scene.Clear();
        iPhoneKeyboard.last = null;
        // Starting from zero, one frame leaves Time.time at 0.1, which ScanSlidesBothTextures
        // relies on.
        Time.time = 0;
        scene = Program.Build();
        Player.Start();
    }

    void Enter(string password) {
        // Typing only takes effect once some keyboard is open. This tap hits neither image, whose
        // boxes cover x 25 to 175 and 785 to 935.
        scene.Play("tap 480 320");
        scene.Play("type " + password);
        scene.Play("tap 480 265");
    }

    bool RedBar() {
        return GUI.drawn.Exists(control => control.EndsWith(" red"));
    }

    string Images() {
        Xray x = scene.xray;
        // Reads the first pair and then the second, for example "onon offoff" once the second pair
        // is hidden.
        return Program.On(x.xrayFront1) + Program.On(x.xrayBack1) + " " + Program.On(x.xrayFront2) + Program.On(x.xrayBack2);
    }

    [Fact]
    public void EmailPasswordHidesTheFirstPair() {
        scene.Play("tap 100 320");
        Assert.True(PwdEmail.showInputPwdEmail);
        Assert.False(PwdPhoneNumber.showInputPwdPhoneNumber);
        scene.Play("tap 480 265");
        Assert.True(RedBar());
        Assert.Equal("onon onon", Images());
        Enter("1234");
        Assert.False(PwdEmail.showInputPwdEmail);
        Assert.Equal("offoff onon", Images());
        scene.Play("tap 100 320");
        Assert.False(PwdEmail.showInputPwdEmail);
    }

    [Fact]
    public void PhoneNumberPasswordAndTheManager() {
        TextWriter output = Console.Out;
        StringWriter log = new StringWriter();
        // Debug.Log writes to the console, so the log collects what the components logged during
        // these frames.
        Console.SetOut(log);
        scene.Play("tap 860 320");
        Assert.True(PwdPhoneNumber.showInputPwdPhoneNumber);
        Enter("1234");
        Assert.True(RedBar());
        Assert.Equal("onon onon", Images());
        scene.Play("tap 480 320");
        Assert.False(RedBar());
        Enter("4567");
        Assert.False(PwdPhoneNumber.showInputPwdPhoneNumber);
        Assert.Equal("onon offoff", Images());
        Assert.Equal("1", log.ToString().Trim());
        scene.Play("tap 100 320");
        Enter("1234");
        Assert.Equal("1" + Environment.NewLine + "2", log.ToString().Trim());
        Console.SetOut(output);
        Assert.Equal("offoff offoff", Images());
    }

    [Fact]
    public void TapsSwitchDialogsOnlyOnAnImage() {
        scene.Play("tap 100 320");
        scene.Play("tap 860 320");
        Assert.False(PwdEmail.showInputPwdEmail);
        Assert.True(PwdPhoneNumber.showInputPwdPhoneNumber);
        // Screen y 50 lies below both image boxes, which span y 170 to 470, so no image is hit and
        // neither flag changes.
        scene.Play("tap 480 50");
        Assert.False(PwdEmail.showInputPwdEmail);
        Assert.True(PwdPhoneNumber.showInputPwdPhoneNumber);
        Assert.Equal("onon onon", Images());
    }

    [Fact]
    public void BoxTurnsAboutY() {
        scene.Play("");
        Assert.Equal(scene.box.speedRotate * Time.deltaTime, scene.box.transform.eulerAngles.y, 4);
        scene.box.rotateLR = RotateLeftRight.rotateRight;
        scene.Play("");
        // With rotateRight set, the next 0.1 s frame turns y back by the same amount, to 0 within
        // four places.
        Assert.Equal(0, scene.box.transform.eulerAngles.y, 4);
    }

    [Fact]
    public void ScanSlidesBothTextures() {
        scene.Play("");
        float offsetY = Mathf.Sin(Time.time * scene.scan.speed) * scene.scan.limitSin;
        Assert.Equal(offsetY, scene.scan.scanF.renderer.material.mainTextureOffset.y);
        Assert.Equal(offsetY, scene.scan.scanB.renderer.material.mainTextureOffset.y);
    }
}
