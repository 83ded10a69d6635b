/*
 * Keeps this GameObject alive across scene loads by marking it in Start.
 */
using System;
using UnityEngine;

public class DontDestroy : MonoBehaviour
{
    private void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    private void Update()
    {
    }
}
