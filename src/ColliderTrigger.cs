/*
 * Destroys any object whose collider enters this trigger.
 */
using System;
using UnityEngine;

public class ColliderTrigger : MonoBehaviour
{

    void OnTriggerEnter(Collider col)
    {
        Destroy(col.gameObject);

    }


    public GameObject Object;
}
