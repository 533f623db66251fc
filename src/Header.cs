/*
 * Each frame, sets this header to the parent's full width and to realheight times the smaller of
 * width/1032 and height/600. For example, a 2064 by 900 parent gives realheight times 1.5.
 */
using UnityEngine;

public class Header : MonoBehaviour
{
    public RectTransform parentsize;
    public float realwidth;
    public float realheight;
    void Update()
    {
        float widthratio = parentsize.rect.width / 1032f;
        float heightratio = parentsize.rect.height / 600f;
        float ratio = 0;
        if (widthratio < heightratio)
        {
            ratio = widthratio;
        }
        else
        {
            ratio = heightratio;
        }
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(parentsize.rect.width, realheight * ratio);
    }
}
