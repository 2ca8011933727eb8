/*
 * Each frame, destroys its object once it lies 125 or more units behind OBGmanager[0] on the z
 * axis.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class Border : MonoBehaviour
{
    private void Start()
    {
    }

    void Update()
    {
        if (transform.position.z <= Vecter3Position.Instance.OBGmanager[0].position.z - 125)
        {
            Destroy(gameObject);
        }
    }
}
