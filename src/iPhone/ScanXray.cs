/*
 * Slides the textures of two scan objects up and down in step.
 */
using UnityEngine;

public class ScanXray : MonoBehaviour {
    public GameObject scanF;
    public GameObject scanB;
    public float speed;
    public float limitSin;

    public ScanXray() {
        speed = 10;
        limitSin = 0.4f;
    }
    public virtual void Start () {
	
	}
	
	// Update is called once per frame
    public virtual void Update () {
        // offsetY stays within plus or minus limitSin. At speed 10, one cycle takes about 0.63
        // seconds.
        float offsetY = Mathf.Sin (Time.time * speed) * limitSin;
        scanF.renderer.material.mainTextureOffset = new Vector2 (0,offsetY);
		scanB.renderer.material.mainTextureOffset = new Vector2 (0,offsetY);
	}
}
