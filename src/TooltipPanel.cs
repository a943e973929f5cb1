/*
 * Animates a tooltip. After one second it rises 100 units over half a second, then fades out over
 * the next half second and is destroyed. A timed destroy at two seconds also removes it.
 */
using DG.Tweening;
using UnityEngine;

public class TooltipPanel : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Sequence sequence = DOTween.Sequence();
        sequence.Insert(1,transform.DOMoveY(transform.position.y+100f,0.5f));
        sequence.Append(this.GetComponent<CanvasGroup>().DOFade(0, 0.5f).OnComplete(() =>
        {
            Destroy(this.gameObject);
        }));
        Destroy(this.gameObject,2);
    }
}
