/*
 * One-shot switch: Awake turns every linked OnOrOffComponentBase off, and the first influence
 * turns them all on and slides the polySurface7 child down to local y -0.095 over half a second.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class SwitchComponent : ComponentBase
{
    public List<OnOrOffComponentBase> OffComponentBases;

    bool OnOrOff = false;
    public override void InfluenceEnter(ComponentBase collision)
    {
        // Every later influence returns here, so the switch cannot be reset.
        if (OnOrOff)
        {
            return;
        }
        base.InfluenceEnter(collision);
        OnOrOff = true;
        foreach (var item in OffComponentBases)
        {
            item.OnOrOff = true;
        }

        transform.Find("polySurface7").DOLocalMoveY(-0.095f, 0.5f);
    }

    void Awake()
   {
        foreach (var item in OffComponentBases)
        {
            item.OnOrOff = false;
        }
    }
}
