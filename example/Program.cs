// The player's part: builds the scene that the Unity editor would have saved, then plays a frame of 0.1 s
// for each line of standard input ("tap X Y", "type TEXT" or an empty line) and prints what it shows.
using System;
using UnityEngine;

public class Program {
    public Xray xray;
    public RotateBox box;
    public ScanXray scan;

    public static void Main() {
        // Build must run before Player.Start, because Start is called only on the objects that the
        // scene list holds at that moment.
        Program scene = Build();
        Player.Start();
        string line;
        while ((line = Console.ReadLine()) != null) {
            Console.WriteLine("> " + line);
            scene.Play(line);
            Xray x = scene.xray;
            Console.WriteLine($"xrayFront1 {On(x.xrayFront1)}, xrayBack1 {On(x.xrayBack1)}, xrayFront2 {On(x.xrayFront2)}, xrayBack2 {On(x.xrayBack2)}, "
                + $"box y {scene.box.transform.eulerAngles.y}, scan y {scene.scan.scanF.renderer.material.mainTextureOffset.y}");
            // Each frame clears GUI.drawn first, so this lists only the controls drawn for this
            // line.
            foreach (string control in GUI.drawn)
                Console.WriteLine("  " + control);
        }
    }

    public static Program Build() {
        // A touch's y is flipped against this height, so a tap at y 265 meets a GUI rect at y 375.
        Screen.width = 960;
        Screen.height = 640;
        Program scene = new Program();
        GameObject manager = new GameObject();
        manager.tag = "Manager";
        Xray xray = scene.xray = manager.AddComponent<Xray>();
        PwdEmail email = manager.AddComponent<PwdEmail>();
        PwdPhoneNumber phone = manager.AddComponent<PwdPhoneNumber>();
        // The Xray component and one password component share each image object. The front image
        // of each pair sits at depth 0, so a ray hits it before the back image at depth 1.
        xray.xrayFront1 = email.xrayFront1 = Image("X1", 100, 0);
        xray.xrayBack1 = email.xrayBack1 = Image("Untagged", 100, 1);
        xray.xrayFront2 = phone.xrayFront2 = Image("X2", 860, 0);
        xray.xrayBack2 = phone.xrayBack2 = Image("Untagged", 860, 1);
        scene.box = new GameObject().AddComponent<RotateBox>();
        scene.scan = new GameObject().AddComponent<ScanXray>();
        scene.scan.scanF = new GameObject();
        scene.scan.scanB = new GameObject();
        return scene;
    }

    // An X-ray image of 150 x 300 pixels centred on screen point (x, 320), at depth z.
    static GameObject Image(string tag, float x, float z) {
        GameObject image = new GameObject();
        image.tag = tag;
        BoxCollider collider = image.AddComponent<BoxCollider>();
        // The box covers x - 75 to x + 75 and y 170 to 470. Its zero depth still gets hit, since
        // Raycast only needs the centre's z to be at or beyond 0.
        collider.center = new Vector3(x, 320, z);
        collider.size = new Vector3(150, 300, 0);
        return image;
    }

    public void Play(string line) {
        string[] words = line.Split(' ');
        iPhoneTouch[] touches = new iPhoneTouch[0];
        // An empty line splits into one empty word, so it only advances a frame. A tap needs two
        // numbers and ends a touch at that point.
        if (words[0] == "tap")
            touches = new[] { new iPhoneTouch { position = new Vector2(float.Parse(words[1]), float.Parse(words[2])), phase = iPhoneTouchPhase.Ended } };
        else if (line.StartsWith("type ") && iPhoneKeyboard.last != null)
            iPhoneKeyboard.last.text = line.Substring(5);
        Player.Frame(0.1f, touches);
    }

    public static string On(GameObject image) {
        // Reads "off" if the object is inactive or its renderer is disabled.
        return image.active && image.renderer.enabled ? "on" : "off";
    }
}
