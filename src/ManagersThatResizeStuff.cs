using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class ManagersThatResizeStuff:MonoBehaviour{

    public void makeRectfit32(GameObject thetarget,int makesmallerthreshold)
    {
        // this makes a gameobject (rect) fit in exact multiples of 32 (visually easiest to work with cause 32x32 art) and not make things oddly mismatched in size 

        float left = 0;
        float right = 0;
        float top = 0;
        float bottom = 0;

        float width = thetarget.transform.GetComponent<RectTransform>().rect.width; //whole width
        // Remainder is 0 to 31 for a positive width; a whole multiple of 32 gives 0 and leaves the
        // width unchanged.
        float modwidth = width - (((int)(width / 32))*32); //left over

        // Under the threshold it shrinks, otherwise it grows: width 100 with threshold 16 trims 2
        // per side to 96.
        if (modwidth < makesmallerthreshold)
        {
            left = (modwidth) / 2;
            right = (modwidth) / 2;
        }
        else
        {
            // Negative offsets push outward: width 120 gets 4 per side, reaching 128.
            left = (-32 + modwidth) / 2;
            right = (-32 + modwidth) / 2;
        }

        float height = thetarget.transform.GetComponent<RectTransform>().rect.height;//whole height
        float modheight = height - (((int)(height / 32)) * 32); //left over

        if (modheight < makesmallerthreshold)
        {
            bottom = (modheight) / 2;
            top = (modheight) / 2;
        }
        else
        {
            bottom = (-32 + modheight)/2;
            top = (-32 + modheight)/2;
        }


        RectTransform rt;
        rt = thetarget.transform.GetComponent<RectTransform>(); //store the rect transform

        // Offsets replace rather than add, so the result only fits when the rect starts with zero
        // offsets.
        rt.offsetMin = new Vector2(left, top);
        rt.offsetMax = new Vector2(-right, -bottom);

    }



    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
