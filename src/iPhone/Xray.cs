/*
 * Shows four x-ray objects at start and hides all of them once two password-success messages have
 * arrived. Each frame it also raycasts finished touches from the main camera. By the tag of the
 * object hit, it opens either the email panel or the phone number panel and closes the other.
 */
using UnityEngine;

public class Xray : MonoBehaviour {
    public GameObject xrayFront1;
    public GameObject xrayFront2;
    public GameObject xrayBack1;
    public GameObject xrayBack2;

    public float offset;
    float moveOffset;

    public GUISkin btnUp;
    public GUISkin btnDown;

    string EnterPwdEmailTrue = string.Empty;
    string EnterPwdPhoneNumberTrue = string.Empty;
    bool showUp;
    bool showDown;
    private string _pwdEmail;
    private string _pwdPhoneNumber;
    /// <summary>
    /// Counts PasswordEmailTrue and PasswordPhoneNumberTrue messages. It does not track which panel
    /// sent them.
    /// </summary>
    private int enterPwd2Success;

    public virtual void Start () {

        xrayFront1.active = true;
        xrayFront1.renderer.enabled = true;
        xrayFront2.active = true;
        xrayFront2.renderer.enabled = true;

        xrayBack1.active = true;
        xrayBack1.renderer.enabled = true;
        xrayBack2.active = true;
        xrayBack2.renderer.enabled = true;

        enterPwd2Success = 0;

        // Update compares these with the stored passwords, and the success handlers overwrite them
        // with the accepted password.
        EnterPwdEmailTrue = "Test";
        EnterPwdPhoneNumberTrue = "Test";

        //Lay gia trị textField trong GameData
        _pwdEmail = PlayerPrefs.GetString("PwdEmail");
        // Script Start order is not fixed here. These reads rely on the password scripts having
        // saved their keys first, or on values saved in an earlier run.
        _pwdPhoneNumber = PlayerPrefs.GetString("PwdPhoneNumber");
    }
	
	// Update is called once per frame
    public virtual void Update()
    {
        if (EnterPwdEmailTrue == _pwdEmail) {
            showUp = true;
        }
        if (EnterPwdPhoneNumberTrue == _pwdPhoneNumber) {
            showDown = true;
        }

        
        // Rechecked every frame, so while the count is 2 all four objects are forced hidden.
        if(enterPwd2Success == 2){
            //ảnh xray front
            xrayFront1.active  = false;
            xrayFront1.renderer.enabled = false;
            xrayFront2.active  = false;
            xrayFront2.renderer.enabled = false;
            //ảnh xray back
            xrayBack1.active  = false;
            xrayBack1.renderer.enabled = false;
            xrayBack2.active  = false;
            xrayBack2.renderer.enabled = false;

        }
        TouchObject();
    }

    public virtual void OnGUI() {
        
    }

	public virtual void PasswordEmailTrue(string password){
		enterPwd2Success++;
        EnterPwdEmailTrue = password; 
        Debug.Log(enterPwd2Success);
    }
	public virtual void PasswordPhoneNumberTrue(string password){
		enterPwd2Success++;
        EnterPwdPhoneNumberTrue = password;
        Debug.Log(enterPwd2Success);
    }
	
    public virtual void TouchObject()
    {
        foreach(iPhoneTouch touch in iPhoneInput.touches){
            Ray ray = Camera.main.ScreenPointToRay(touch.position);
                RaycastHit hit;
                // Only touches lifting this frame count, so a tap acts once rather than on every
                // frame it is held.
                if((touch.phase == iPhoneTouchPhase.Ended) && Physics.Raycast(ray,out hit)){
                    Debug.DrawLine(ray.origin,ray.direction*10000);
                    // Tags X1 and X2 set the two static panel flags to opposite values, so this
                    // branch leaves at most one panel showing.
                    if(hit.collider.gameObject.tag=="X1"){
                        PwdEmail.showInputPwdEmail = true;
                        PwdPhoneNumber.showInputPwdPhoneNumber = false;
                    }else if(hit.collider.gameObject.tag =="X2"){
                        PwdEmail.showInputPwdEmail = false;
                        PwdPhoneNumber.showInputPwdPhoneNumber = true;

                    }
                }
        
        }
    }
}
