/*
 * Moves a projectile in a straight line from a start point to an end point over a fixed duration,
 * showing one of six child images chosen by an appearance name. Start caches the children by
 * index. move_from_to sets the path and activates the image, and Update interpolates the position
 * each frame until the time runs out, then hides every image.
 */
using UnityEngine;

public class FightProjectileBehaviour : MonoBehaviour
{
    GameObject MagicMissileImage;
    GameObject LightningImage;
    GameObject ArrowImage;
    GameObject FireImage;
    GameObject ColdImage;
    GameObject PoisonDartImage;
    bool is_active;
    float lerpTime;
    float currentLerpTime;
    Vector3 startPos;
    Vector3 endPos;

    /// <summary>
    /// Repositions the projectile locally while keeping its current depth.
    /// </summary>
    public void force_specific_Unitylocalpos(float x, float y)
    {
        transform.localPosition = new Vector3(x, y, transform.localPosition.z);
    }


    /// <summary>
    /// speed is the flight duration in seconds, not a rate: 0.2 means arrival after 0.2 seconds,
    /// and larger values fly slower.
    /// </summary>
    public void move_from_to(Vector3 startV, Vector3 endV, string appearance, float speed, bool rotate)
    {
        startPos = new Vector3(startV.x, startV.y, transform.position.z);
        endPos = new Vector3(endV.x, endV.y, transform.position.z);
        currentLerpTime = 0F;
        lerpTime = speed;

        GameObject whatimage;
        // Any unrecognised appearance, including "magicmissile", falls back to the magic missile
        // image.
        if (appearance.Equals("arrow"))
        {
            whatimage = ArrowImage;
        }
        else if (appearance.Equals("lightning"))
        {
            whatimage = LightningImage;
        }
        else if (appearance.Equals("fire"))
        {
            whatimage = FireImage;
        }
        else if (appearance.Equals("cold"))
        {
            whatimage = ColdImage;
        }
        else if (appearance.Equals("poisondart"))
        {
            whatimage = PoisonDartImage;
        }
        else
        {
            whatimage = MagicMissileImage;
        }
        whatimage.SetActive(true);
        transform.localPosition = startPos;

        if (rotate == true)
        {
            // Turns the image to face along the path: Atan2 gives radians, which are converted to
            // degrees, so a path straight up yields 90.
            float fangle = Mathf.Atan2(endV.y - startV.y, endV.x - startV.x);
            float deg = 180F / 3.1415926F * fangle;
            whatimage.transform.rotation = Quaternion.Euler(0, 0, deg);
        }
        is_active = true;
    }

    private void hide_all()
    {
        MagicMissileImage.SetActive(false);
        LightningImage.SetActive(false);
        ArrowImage.SetActive(false);
        FireImage.SetActive(false);
        ColdImage.SetActive(false);
        PoisonDartImage.SetActive(false);
    }

    void Start()
    {
        // The order of children 0 to 5 must match these image fields.
        MagicMissileImage = transform.GetChild(0).gameObject;
        LightningImage = transform.GetChild(1).gameObject;
        ArrowImage = transform.GetChild(2).gameObject;
        FireImage = transform.GetChild(3).gameObject;
        ColdImage = transform.GetChild(4).gameObject;
        PoisonDartImage = transform.GetChild(5).gameObject;
        is_active = false;
    }

    void Update()
    {
        if (is_active == true)
        {
            // Lerp over time
            currentLerpTime += Time.deltaTime;
            // Clamping makes the last frame land exactly on endPos (t = 1); it then hides all
            // images and stops the updates.
            if (currentLerpTime > lerpTime)
            {
                currentLerpTime = lerpTime;
                is_active = false;
                hide_all();
            }
            float t = currentLerpTime / lerpTime;

            transform.localPosition = Vector3.Lerp(startPos, endPos, t);
        }
    }
}
