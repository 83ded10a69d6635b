/*
 * Moves this object back and forth in a ping-pong iTween toward local (700, 373). It mirrors the
 * horizontal scale at each leg so the object faces where it is heading. Start picks a leg time
 * between 8.5 and 9.5 seconds, and MoveCh2 uses it for both the tween and the flip interval.
 */
using System;
using System.Collections;
using UnityEngine;

public class GPMoveCh2 : MonoBehaviour
{
    private float RandomTime;
    private bool isFlipCh;

    private void Start()
    {
        RandomTime = UnityEngine.Random.Range(8.5f, 9.5f);
        StartCoroutine("MoveCh2");
    }

    private void Update()
    {
    }

    private void Ch2Function()
    {
        if (!isFlipCh)
        {
            // The new RandomTime affects neither the running tween nor the InvokeRepeating
            // interval, which were both fixed when MoveCh2 ran.
            RandomTime = UnityEngine.Random.Range(8.5f, 9.5f);
            transform.localScale = new Vector3(-1f, 1f, 1f);
            isFlipCh = true;
        }
        else
        {
            RandomTime = UnityEngine.Random.Range(8.5f, 9.5f);
            transform.localScale = new Vector3(1f, 1f, 1f);
            isFlipCh = false;
        }
    }

    private IEnumerator MoveCh2()
    {
        yield return new WaitForSeconds(0f);
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(700f, 373f), "time", RandomTime, "easeType", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.pingPong));
        // With RandomTime at 9, the flips fire at 9, 18, 27 seconds and so on, as each ping-pong
        // leg ends.
        InvokeRepeating("Ch2Function", RandomTime, RandomTime);
    }
}
