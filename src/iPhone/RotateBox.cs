/*
 * Spins its object about the Y axis at a steady speed in the chosen direction.
 */
using UnityEngine;

public enum RotateLeftRight {rotateLeft,rotateRight};

public class RotateBox : MonoBehaviour {
    public float speedRotate;
    public RotateLeftRight rotateLR;
    public RotateBox() {
        speedRotate = 10;
        rotateLR = RotateLeftRight.rotateLeft;
    }

    public virtual void Start () {
	
	}
	
	// Update is called once per frame
    public virtual void Update()
    {
        switch (rotateLR) {
            case RotateLeftRight.rotateLeft:
                // speedRotate is in degrees per second. At 10 and 60 frames per second, each frame
                // turns about 0.17 degrees. rotateRight negates the angle.
                transform.Rotate (0, (speedRotate * Time.deltaTime), 0);
                break;
            case RotateLeftRight.rotateRight:
                transform.Rotate (0, (-speedRotate * Time.deltaTime), 0);
                break;
        }
    }
}
