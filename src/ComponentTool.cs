/*
 * Extension methods that sort Unity physics results by the componentEnum of the ComponentBase on
 * the object that was hit. They accept MonoBehaviours, raycast hits, hit arrays, collider arrays,
 * single colliders and collisions. Most overloads return false when the collider or the
 * ComponentBase is missing, and otherwise test componentEnum against one value or a list.
 * Overloads with an out parameter also hand back the matching ComponentBase, the list of all
 * matches, or the hit itself. The IsOrderComponentEnum pair is stricter: a match counts only if it
 * is the first hit along the array that is not an 空气墙.
 */
using UnityEngine;
using System.Collections.Generic;

public static class ComponentTool
{
    //判断物体是不是枚举
    public static bool IsComponentEnum(this MonoBehaviour obj,ComponentEnum componentEnum)
    {
        // The lookup is on the behaviour's own GameObject only, and a GameObject without
        // ComponentBase counts as no match instead of throwing.
        if (obj.GetComponent<ComponentBase>() == null)
        {
            return false;
        }

        return obj.GetComponent<ComponentBase>().componentEnum == componentEnum;       
    }    
    /// <summary>
    /// RaycastHit2D overloads read ComponentBase from the collider's own GameObject, so a
    /// ComponentBase that sits only on a parent is not found.
    /// </summary>
    public static bool IsComponentEnum(this RaycastHit2D obj, ComponentEnum componentEnum)
    {
        // A RaycastHit2D that hit nothing has a null collider, so this guard turns an empty hit
        // into false.
        if (obj.collider == null)
        {
            return false;
        }
        if (obj.collider.gameObject.GetComponent<ComponentBase>() == null)
        {
            return false;
        }

        return obj.collider.gameObject.GetComponent<ComponentBase>().componentEnum == componentEnum;
    }
    public static bool IsComponentEnum(this RaycastHit2D obj, ComponentEnum componentEnum,out ComponentBase component)
    {
        // Clearing the out value first means every false return leaves component null.
        component = null;
        if (obj.collider == null)
        {
            return false;
        }
        if (obj.collider.gameObject.GetComponent<ComponentBase>() == null)
        {
            return false;
        }
        if (obj.collider.gameObject.GetComponent<ComponentBase>().componentEnum == componentEnum)
        {
            component = obj.collider.gameObject.GetComponent<ComponentBase>();
            return true;
        }
        return false;
    }
    /// <summary>
    /// The hit matches if its componentEnum is any value in the list, so an empty list never
    /// matches.
    /// </summary>
    public static bool IsComponentEnum(this RaycastHit2D obj, List<ComponentEnum> componentEnum)
    {
        if (obj.collider == null)
        {
            return false;
        }
        if (obj.collider.gameObject.GetComponent<ComponentBase>() == null)
        {
            return false;
        }

        return componentEnum.Contains(obj.collider.gameObject.GetComponent<ComponentBase>().componentEnum);
    }
    public static bool IsComponentEnum(this RaycastHit2D obj, List<ComponentEnum> componentEnum,out ComponentBase component)
    {
        component = null;
        if (obj.collider == null)
        {
            return false;
        }
        if (obj.collider.gameObject.GetComponent<ComponentBase>() == null)
        {
            return false;
        }

        if (componentEnum.Contains(obj.collider.gameObject.GetComponent<ComponentBase>().componentEnum))
        {
            component = obj.collider.gameObject.GetComponent<ComponentBase>();
            return true;
        }

        return false;
    }
    /// <summary>
    /// Every hit whose componentEnum is listed is collected in array order. The list is always
    /// created, so callers get an empty list rather than null when nothing matches. A GameObject
    /// reached through several colliders is added once per collider.
    /// </summary>
    public static bool IsComponentEnum(this RaycastHit2D[] obj, List<ComponentEnum> componentEnum,out List<ComponentBase> hit2Ds)
    {
        hit2Ds = new List<ComponentBase>();
        for (int i = 0; i < obj.Length; i++)
        {
            if (obj[i].collider == null)
            {
                continue;
            }
            if (obj[i].collider.gameObject.GetComponent<ComponentBase>() == null)
            {
                continue;
            }
            if (componentEnum.Contains(obj[i].collider.gameObject.GetComponent<ComponentBase>().componentEnum))
            {
                hit2Ds.Add(obj[i].collider.gameObject.GetComponent<ComponentBase>());
            }
        }

        // True only if at least one match was added.
        return hit2Ds.Count>0;
    }
    /// <summary>
    /// The scan stops at the first match, so the rest of the array is not examined.
    /// </summary>
    public static bool IsComponentEnum(this RaycastHit2D[] obj, List<ComponentEnum> componentEnum)
    {
        for (int i = 0; i < obj.Length; i++)
        {
            if (obj[i].collider == null)
            {
                continue;
            }
            if (obj[i].collider.gameObject.GetComponent<ComponentBase>() == null)
            {
                continue;
            }
            if (componentEnum.Contains(obj[i].collider.gameObject.GetComponent<ComponentBase>().componentEnum))
            {
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// Returns the first match in array order. For Physics2D.LinecastAll results, that is the match
    /// nearest the start of the line.
    /// </summary>
    public static bool IsComponentEnum(this RaycastHit2D[] obj, List<ComponentEnum> componentEnum,out ComponentBase hit2Ds)
    {
        hit2Ds = null;
        for (int i = 0; i < obj.Length; i++)
        {
            if (obj[i].collider == null)
            {
                continue;
            }
            if (obj[i].collider.gameObject.GetComponent<ComponentBase>() == null)
            {
                continue;
            }
            if (componentEnum.Contains(obj[i].collider.gameObject.GetComponent<ComponentBase>().componentEnum))
            {
                hit2Ds = obj[i].collider.gameObject.GetComponent<ComponentBase>();
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// Unlike the plain array overloads, this one lets a listed object win only when no other
    /// object with a ComponentBase lies in front of it, except 空气墙.
    /// </summary>
    public static bool IsOrderComponentEnum(this RaycastHit2D[] obj, List<ComponentEnum> componentEnums, out ComponentBase raycastHit2D)
    {
        int count = 0;
        raycastHit2D = null;
        // For an empty array the method returns false and the out value stays null.
        if (obj.Length == 0)
        {
            return false;
        }
       
        for (int i = 0; i < obj.Length; i++)
        {

            // Hits without a ComponentBase are skipped and do not block the match.
            if (obj[i].collider.GetComponent<ComponentBase>() == null)
            {
                continue;
            }

            // Only objects that are not 空气墙 advance count, so air walls in front are seen through.
            if (obj[i].collider.GetComponent<ComponentBase>().componentEnum != ComponentEnum.空气墙)
            {
                count++;
            }

            // Example with componentEnums {target}. For hits [空气墙, 砖块, target], the 空气墙 leaves
            // count at 0, the 砖块 makes count 1 but is not listed, and the target makes count 2, so
            // the result is false. For hits [空气墙, target], the target makes count 1 and is
            // returned.
            if (componentEnums.Contains(obj[i].collider.gameObject.GetComponent<ComponentBase>().componentEnum)&&count==1)
            {

                raycastHit2D = obj[i].collider.GetComponent<ComponentBase>();
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Same ordering rule as the overload above, but the whole RaycastHit2D is returned, so the
    /// caller also gets the hit point and normal. On failure the out value is a default hit whose
    /// collider is null.
    /// </summary>
    public static bool IsOrderComponentEnum(this RaycastHit2D[] obj, List<ComponentEnum> componentEnums, out RaycastHit2D raycastHit2D)
    {
        int count = 0;
        raycastHit2D = new RaycastHit2D();
        if (obj.Length == 0)
        {
            return false;
        }

        for (int i = 0; i < obj.Length; i++)
        {

            if (obj[i].collider.GetComponent<ComponentBase>() == null)
            {
                continue;
            }

            if (obj[i].collider.GetComponent<ComponentBase>().componentEnum != ComponentEnum.空气墙)
            {
                count++;
            }

            if (componentEnums.Contains(obj[i].collider.gameObject.GetComponent<ComponentBase>().componentEnum) && count == 1)
            {

                raycastHit2D = obj[i];
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Returns the first match among the colliders, and null slots in the array are skipped.
    /// </summary>
    public static bool IsComponentEnum(this Collider2D[] obj, List<ComponentEnum> componentEnum, out ComponentBase hit2Ds)
    {
        hit2Ds = null;
        for (int i = 0; i < obj.Length; i++)
        {
            if (obj[i] == null)
            {
                continue;
            }
            if (obj[i].gameObject.GetComponent<ComponentBase>() == null)
            {
                continue;
            }
            if (componentEnum.Contains(obj[i].gameObject.GetComponent<ComponentBase>().componentEnum))
            {
                hit2Ds = obj[i].gameObject.GetComponent<ComponentBase>();
                return true;
            }
        }

        return false;
    }
    public static bool IsComponentEnum(this Collider2D[] obj, List<ComponentEnum> componentEnum)
    {
        for (int i = 0; i < obj.Length; i++)
        {
            if (obj[i] == null)
            {
                continue;
            }
            if (obj[i].gameObject.GetComponent<ComponentBase>() == null)
            {
                continue;
            }
            if (componentEnum.Contains(obj[i].gameObject.GetComponent<ComponentBase>().componentEnum))
            {
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// Works like the overload above but never matches a collider on componentBases itself. Only
    /// that exact GameObject is excluded, so colliders on its children can still match.
    /// </summary>
    public static bool IsComponentEnum(this Collider2D[] obj, List<ComponentEnum> componentEnum, GameObject componentBases)
    {
        for (int i = 0; i < obj.Length; i++)
        {
            if (obj[i] == null)
            {
                continue;
            }
            if (obj[i].gameObject.GetComponent<ComponentBase>() == null)
            {
                continue;
            }
            if (componentEnum.Contains(obj[i].gameObject.GetComponent<ComponentBase>().componentEnum) && componentBases != obj[i].gameObject)
            {
                return true;
            }
        }

        return false;
    }
    public static bool IsComponentEnum(this Collider2D obj, List<ComponentEnum> componentEnum)
    {
        if (obj == null)
        {
            return false;
        }
        if (obj.gameObject.GetComponent<ComponentBase>() == null)
        {
            return false;
        }

        return componentEnum.Contains(obj.gameObject.GetComponent<ComponentBase>().componentEnum);
    }
    /// <summary>
    /// Collision2D.gameObject is the other object in the contact, so this classifies what was hit,
    /// not the caller.
    /// </summary>
    public static bool IsComponentEnum(this Collision2D obj, List<ComponentEnum> componentEnum)
    {
        if (obj == null)
        {
            return false;
        }
        if (obj.gameObject.GetComponent<ComponentBase>() == null)
        {
            return false;
        }

        return componentEnum.Contains(obj.gameObject.GetComponent<ComponentBase>().componentEnum);
    }
}
