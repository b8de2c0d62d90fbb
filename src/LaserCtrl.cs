/*
 * Repeatedly fades the laser out and sometimes back in at random intervals, switching its collider
 * along with the fade.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class LaserCtrl : MonoBehaviour
{
    SpriteRenderer sr;
    BoxCollider2D bc;

    void Awake()
    {
        sr = GetComponent<SpriteRenderer>();
        bc = GetComponent<BoxCollider2D>();
    }

    void Start()
    {
        StartCoroutine(LaserOnOff());
    }

    IEnumerator LaserOnOff()
    {
        while (true)
        {
            float ran = Random.Range(1f, 2f);

            yield return new WaitForSeconds(ran);
            sr.DOFade(0, ran);
            // The collider goes off a seventh of the way into the fade-out.
            yield return new WaitForSeconds(ran / 7);
            bc.enabled = false;

            yield return new WaitForSeconds(ran);
            ran = Random.Range(1f, 2f);

            int i = Random.Range(0,10);

            // Values 4 to 9 give a 60 percent chance to fade back in; otherwise it stays faded for
            // another cycle.
            if(i >= 4)
            { 
                sr.DOFade(1, ran);
                yield return new WaitForSeconds(ran/3);
                bc.enabled = true;
            }
        }
    }
}
