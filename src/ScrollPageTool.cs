using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 翻页: the pages sit side by side in the LayoutGroup under it, and a page change moves that
/// content by one page width (this object's width) a page.
/// </summary>
public class ScrollPageTool : MonoBehaviour
{
    /// <summary>
    /// ShopPanel has already made the pages; this shows startPage.
    /// </summary>
    public void InitManager(int pageCount, int showCount, int startPage)
    {
        ChangePage(startPage, false);
    }

    /// <summary>
    /// isTween true eases the content to the page; false puts it there at once.
    /// </summary>
    public void ChangePage(int page, bool isTween)
    {
        Transform content = GetComponentInChildren<LayoutGroup>().transform;
        float x = -page * GetComponent<RectTransform>().sizeDelta.x;
        if (isTween)
        {
            content.DOLocalMoveX(x, 0.3f);
        }
        else
        {
            content.localPosition = new Vector3(x, content.localPosition.y, content.localPosition.z);
        }
    }
}
