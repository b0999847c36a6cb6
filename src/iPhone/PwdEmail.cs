/*
 * Shows a centered password panel while the static flag showInputPwdEmail is set, takes the typed
 * text from the iPhone keyboard and checks it when OK is pressed. A match sends PasswordEmailTrue
 * to the object tagged Manager and hides the first front and back x-ray objects. A miss shows a
 * red bar.
 */
using UnityEngine;

public class PwdEmail : MonoBehaviour {
    public string password = "1234";
    bool checkPwd;
    public static bool showInputPwdEmail;

    public GUISkin skinTexField;
    public GUISkin skinOk;
    string textFieldString = "password";
    iPhoneKeyboard keyboard;

    public GameObject xrayFront1;
    public GameObject xrayBack1;


    public virtual void Start () {
        // Stored so Xray can compare against it.
        PlayerPrefs.SetString("PwdEmail", password);
    }
    
    // Update is called once per frame
    public virtual void Update () {
        
    }
    //Show gui input pwd
    public virtual void OnGUI ()
    {
        if (showInputPwdEmail) {
            // 217.5 and 150 are half of the 435 by 300 size, which centers the group on the
            // screen.
            GUI.BeginGroup (new Rect (Screen.width / 2 - 217.5f, Screen.height / 2 - 150, 435, 300));

            GUI.skin = skinTexField;
            GUI.Box (new Rect (0, 0, 435, 300), "");

            if (GUI.Button (new Rect (117, 125, 200, 50), textFieldString)) {
                keyboard = iPhoneKeyboard.Open (textFieldString);
                checkPwd = false;
            }

            // Copied on each GUI pass, so the button label follows the typing.
            if (keyboard != null)
                textFieldString = keyboard.text;

            GUI.skin = skinOk;

            if (GUI.Button (new Rect (147, 180, 140, 50), "")) { 
                if (textFieldString == password) {
					GameObject.FindWithTag("Manager").SendMessage("PasswordEmailTrue",password,SendMessageOptions.DontRequireReceiver);
                    showInputPwdEmail = false;
                    xrayFront1.active = false;
                    xrayFront1.renderer.enabled = false;
                    xrayBack1.active = false;
                    xrayBack1.renderer.enabled = false;

                } else
                    checkPwd = true;          
            }
            // After a miss this stays set until the text button is tapped again.
            if (checkPwd) {

                GUI.color = Color.red;
                GUI.Box (new Rect (80.95f, 230, 272.1f, 40), "");
            }

            GUI.EndGroup ();
        }
    }

}
