using UnityEngine;

public class HitPointer : AlveVioSingle<HitPointer>
{
    private void Start()
    {
    }
}
