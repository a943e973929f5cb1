using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 翻页: the pages sit side by side in the LayoutGroup under it, and a page change moves that
/// content by one page width (this object's width) a page. A swipe across it turns one page.
/// </summary>
public class ScrollPageTool : MonoBehaviour, IDragHandler, IEndDragHandler
{
    private int pageCount;
    private int page;

    /// <summary>
    /// ShopPanel has already made the pages; this shows startPage.
    /// </summary>
    public void InitManager(int pageCount, int showCount, int startPage)
    {
        this.pageCount = pageCount;
        ChangePage(startPage, false);
    }

    /// <summary>
    /// isTween true eases the content to the page; false puts it there at once.
    /// </summary>
    public void ChangePage(int page, bool isTween)
    {
        this.page = page;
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

    /// <summary>
    /// Unity hands the end of a drag only to an object that handles the drag too.
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {
    }

    /// <summary>
    /// A drag that ends left of where it began shows the next page, one that ends right of it the
    /// previous, within the pages there are.
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        float dx = eventData.position.x - eventData.pressPosition.x;
        ChangePage(Mathf.Clamp(dx < 0 ? page + 1 : dx > 0 ? page - 1 : page, 0, pageCount - 1), true);
    }
}
