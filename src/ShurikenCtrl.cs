using UnityEngine;

public class ShurikenCtrl : MonoBehaviour 
{

    /// <summary>
    /// Shared by every instance, so one touch flag covers all shurikens being dragged.
    /// </summary>
    public static bool bMouseButtonDown = false;

    public Collider2D touchUp;
    Camera cm;
    Vector3 wp;


	// Use this for initialization
	void Awake () 
    {
        cm = Camera.main;
	}
	
	// Update is called once per frame
	void Update () 
    {
        // 터치를 눌렀을때한번.
        if (Input.GetMouseButtonDown(0))
        {
            wp = cm.ScreenToWorldPoint(Input.mousePosition);
            Vector2 touchPos = new Vector2(wp.x, wp.y);
            // Only a collider under the touch point starts a drag; touching empty space leaves the
            // flag false.
            touchUp = Physics2D.OverlapPoint(touchPos);
            if (touchUp != null)
            {
                bMouseButtonDown = true;
            }

        }
        // 터치를 해제했을 때
        else if (bMouseButtonDown && Input.GetMouseButtonUp(0))
        {
            bMouseButtonDown = false;
        }
        // 터치를 누르고 있는동안
        else if (bMouseButtonDown && touchUp != null)
        {
            // 손가락을 따라 이동시킴

            wp = cm.ScreenToWorldPoint(Input.mousePosition);
            // Moves whichever object owns the touched collider, not necessarily this one.
            touchUp.transform.position = new Vector2(wp.x, wp.y);
        }
	}

}
