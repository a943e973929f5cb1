/*
 * Root canvas with three layer transforms under which UIManager places panels; Start sets the
 * CanvasScaler match from the screen's aspect ratio.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRoot : MonoBehaviour
{
    public Transform Default;
    //最上层
    public Transform Top;
    //中间
    public Transform Middle;

    void Start()
    {
        // Height over width: 1080/1920 gives 0.56, below 1.4, so it matches height (1); 2340/1080
        // gives 2.17, so it matches width (0).
        if ((float)Screen.height / Screen.width < 1.4f)
        {
            GetComponent<CanvasScaler>().matchWidthOrHeight = 1f;
        }
        else
        {
            GetComponent<CanvasScaler>().matchWidthOrHeight = 0f;
        }
    }

    public GameObject AddUI(GameObject ui, UILevel uILevel = UILevel.Default)
    {
        GameObject obj = null;
        // A level not handled here leaves obj null and returns null.
        switch (uILevel)
        {
            case UILevel.Default:
                obj = Instantiate(ui, Default);
                break;
            case UILevel.Top:
                obj = Instantiate(ui, Top);
                break;
            case UILevel.Middle:
                obj = Instantiate(ui, Middle);
                break;
        }
        return obj; 
    }
}
