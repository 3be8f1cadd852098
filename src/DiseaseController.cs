/*
 * Each frame, scales the canvas image in proportion to the shared infected count, applying the
 * scale that was computed on the frame before.
 */
using UnityEngine;

public class DiseaseController : MonoBehaviour
{
    public Vector3 scaleChange;
    public float scalefactor;
    public float grow = 1;

    void Awake()
    {
        scaleChange = new Vector3(1f, 1f, 0f);
    }

    // Update is called once per frame
    void Update()
    {
        GameObject imageobject = GameObject.Find("Canvas/Panel/Image");
        imageobject.transform.localScale = scaleChange;
        // peopleInfected is a float, so this divides as a float: 100,000,000 infected gives 1 +
        // 2,000,000,000 / 2,000,000,000 = 2, doubling the image.
        scalefactor = 1 + ((20 * NewBehaviourScript.peopleInfected) / 2000000000);
        scaleChange = new Vector3(scalefactor, scalefactor, 0f);
    }
}
