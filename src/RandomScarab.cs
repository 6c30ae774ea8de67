/*
 * Animates a decorative sprite that appears on a random side, flies to a target, bursts particles
 * and removes itself. Start picks one of seven "SPR_fish" sprites, a side at x 7 or -7 with a
 * facing flip, and a particle start frame. SetDestination starts the flight, which Update runs for
 * about one second. It then plays the particles and destroys the object once they stop.
 */
using System.Collections;
using UnityEngine;

public class RandomScarab : MonoBehaviour 
{

    public tk2dSprite sprite;
    public ParticleSystem particles;

    Vector3 startPos;
    Vector3 desPos;
    float lerpTimer;
    bool lerping;

	// Use this for initialization
	void Start () 
    {
        int rand = Random.Range(0, 7);
        sprite.SetSprite("SPR_fish/" + rand);

        if (Random.value > 0.5)
        {
            transform.localPosition = new Vector3(7, 0, 0);
            sprite.transform.eulerAngles = new Vector3(0, 180, 0);
            sprite.transform.localPosition = new Vector3(0.75f, 0, -4.5f);
        }
        else
        {
            transform.localPosition = new Vector3(-7, 0, 0);
            sprite.transform.eulerAngles = new Vector3(0, 0, 0);
            sprite.transform.localPosition = new Vector3(-0.75f, 0, -4.5f);
        }

        startPos = transform.localPosition;

        int rand2 = Random.Range(0, 5);

        var sheet = particles.textureSheetAnimation;
        sheet.frameOverTimeMultiplier = 0;
        sheet.startFrameMultiplier = 0;
        // rand2 of 0 to 4 selects a start frame of 0, 0.2, 0.4, 0.6 or 0.8 of the texture sheet,
        // and the zeroed frame-over-time keeps that frame fixed.
        sheet.startFrame = new ParticleSystem.MinMaxCurve(rand2 / 5f);
	}
	
	// Update is called once per frame
	void Update () 
    {
	    if(lerping)
        {
            if (lerpTimer < 1)
            {
                lerpTimer += Time.deltaTime;
                transform.localPosition = Vector3.Slerp(startPos, new Vector3(desPos.x, desPos.y, transform.localPosition.z), lerpTimer);
                transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -4.5f);

                // Heading tracks the target until lerpTimer reaches 0.9; the -90 offset aims the
                // sprite's up axis along the direction.
                if(lerpTimer < 0.9f)
                {
                    Vector3 dir = desPos - transform.localPosition;
                    dir.Normalize();
                    float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;

                    transform.rotation = Quaternion.Euler(0, 0, angle - 90);
                }
            }
            else
            {
                lerping = false;
                particles.Play();
                StartCoroutine(DestroyAfter());
            }
        }
	}

    public void SetDestination(Vector3 des)
    {
        desPos = des;
        lerpTimer = 0;
        lerping = true;
    }

    IEnumerator DestroyAfter()
    {
        yield return new WaitWhile(() => particles.isPlaying);
        Destroy(gameObject);
    }
}
