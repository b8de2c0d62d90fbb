/*
 * Every two seconds while hdm.gameOver is false, pops the dino or the egg up from a random grass
 * spot and hides it again. Each pop shows the sprite with a random flip, raises it 0.37 units over
 * a second and enables its collider, then ObjHide sinks it and switches both off.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class HideDinoStageManager : MonoBehaviour
{
    public HideDinoMonster hdm;
    public Transform dino;
    public BoxCollider2D dinoColl;
    public SpriteRenderer dinoSr;
    public Transform egg;
    public BoxCollider2D eggColl;
    public Transform[] grassTr;
    public SpriteRenderer eggSr;

    int count;

    void Start()
    {
        dinoSr.enabled = false;
        eggSr.enabled = false;

        StartCoroutine(ObjCreate());
    }

    IEnumerator ObjCreate()
    {
        while (true)
        {
            yield return new WaitForSeconds(2);

            if (!hdm.gameOver)
            {
                count++;
                // The counter alternates the two, so tick 1 shows the egg, tick 2 the dino, and so
                // on.
                if (count % 2 == 0)
                {
                    dinoSr.enabled = true;

                    if (Random.Range(0, 2) == 0)
                        dinoSr.flipX = true;
                    else
                        dinoSr.flipX = false;

                    // The int overload excludes 9, so the index is 0 to 8 and grassTr needs at
                    // least nine spots.
                    int rand = Random.Range(0, 9);
                    dino.position = grassTr[rand].position;
                    dino.DOMoveY(grassTr[rand].position.y + 0.37f, 1);

                    StartCoroutine(ObjHide(dino, grassTr[rand].position, dinoColl, dinoSr));

                    dinoColl.enabled = true;
                }
                else
                {
                    eggSr.enabled = true;

                    if (Random.Range(0, 2) == 0)
                        eggSr.flipX = true;
                    else
                        eggSr.flipX = false;

                    int rand = Random.Range(0, 9);
                    egg.position = grassTr[rand].position;
                    egg.DOMoveY(grassTr[rand].position.y + 0.37f, 1);

                    StartCoroutine(ObjHide(egg, grassTr[rand].position, eggColl, eggSr));

                    eggColl.enabled = true;
                }
            }
        }
    }

    IEnumerator ObjHide(Transform tr, Vector2 onePos, BoxCollider2D coll, SpriteRenderer sr)
    {
        // The collider goes off at 1.3 s and the sprite at 1.5 s, both before the next pop at 2 s.
        yield return new WaitForSeconds(1);
        tr.DOMoveY(onePos.y - 0.1f, 0.5f);
        yield return new WaitForSeconds(0.3f);
        coll.enabled = false;
        yield return new WaitForSeconds(0.2f);
        sr.enabled = false;
    }
}
