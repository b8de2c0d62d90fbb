/*
 * Each frame sets the first child SpriteRenderer's sorting order to minus 100 times its y
 * position, so lower objects draw in front: y = 0.5 gives -50.
 */
using UnityEngine;

public class Sorting : MonoBehaviour
{
    SpriteRenderer[] SR;

    void Awake()
    {
        SR = GetComponentsInChildren<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        OrderZ();
    }

    void OrderZ()
    {
        float orderZ = transform.position.y * 100;

        if (orderZ <= 0)
        {
            orderZ = Mathf.Abs(orderZ);
        }
        else
        {
            orderZ = -orderZ;
        }

        SR[0].sortingOrder = (int)orderZ;

    }
}
