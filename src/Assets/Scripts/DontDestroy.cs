using System;
using UnityEngine;

public class DontDestroy : MonoBehaviour
{
    private void Start()
    {
        UnityEngine.Object.DontDestroyOnLoad(gameObject);
    }

    private void Update()
    {
    }
}
