/*
 * Shows a message by instantiating the Tooltip prefab from Resources under the first CanvasScaler
 * found; that transform is looked up once and then cached.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tooltip
{
    private static Transform canvas;

    public static void ShowTooltip(string content)
    {
        if (canvas==null)
        {
            canvas = Object.FindObjectOfType<CanvasScaler>().transform;
        }
        GameObject tipPrefab=Object.Instantiate(Resources.Load<GameObject>("Tooltip"), canvas);

        tipPrefab.GetComponentInChildren<Text>().text = content;
    }
}
