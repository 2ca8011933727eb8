/*
 * Bobs the object up and down along world y between its starting height and ten units above it, at
 * 4 units per second.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class AddSpeed : MonoBehaviour
{
    private Vector3 thisposition;
    private bool moveToUp = true;
    private float speed = 4;

    private void Start()
    {
        thisposition = transform.position;
    }

    private void Update()
    {
        Move();
    }
    private void Move()
    {
        // The direction flips only at a bound: starting at y=0 the object rises until y reaches
        // 10, then falls until y is back to 0.
        if (transform.position.y >= thisposition.y + 10 && moveToUp == true)
            moveToUp = false;
        else if (transform.position.y <= thisposition.y && moveToUp == false)
            moveToUp = true;
        transform.position += (moveToUp ? Vector3.up : Vector3.down) * Time.deltaTime * speed;
    }
}
