/*
 * Equip attaches this item to another object. It parents the item at that object's origin, makes
 * its collider solid and removes its Rigidbody2D, so it moves only with the parent.
 */
using UnityEngine;

public class FlyComponent : ComponentBase
{
    public void Equip(GameObject go)
    {
        transform.SetParent(go.transform);
        transform.localPosition = Vector3.zero;
        GetComponent<Collider2D>().isTrigger = false;
        try
        {
            Destroy(GetComponent<Rigidbody2D>());
        }
        catch (System.Exception)
        {

        }
    }
}
