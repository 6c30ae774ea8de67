/*
 * Makes an object wander randomly inside a box 0.2 units around its start position, e.g. x from
 * 0.8 to 1.2 when it starts at 1.0.
 */
using UnityEngine;

public class SmallWisp : MonoBehaviour
{
    private float velocity;
    private float xMax;
    private float yMax;
    private float xMin;
    private float yMin;

    private float x;
    private float y;
    private float timer;

	void Start ()
    {
        velocity = Random.Range(0.0005f, 0.005f);
        x = Random.Range(-velocity, velocity);
        y = Random.Range(-velocity, velocity);

        xMax = transform.localPosition.x + 0.2f;
        xMin = transform.localPosition.x - 0.2f;
        yMax = transform.localPosition.y + 0.2f;
        yMin = transform.localPosition.y - 0.2f;
    }
	
	void Update ()
    {
        timer += Time.deltaTime;


        // Leaving the box on an axis redraws that axis's step toward the inside and restarts the
        // timer. Steps apply per frame and are not scaled by deltaTime.
        if (transform.localPosition.x > xMax)
        {
            x = Random.Range(-velocity, 0.0f);
            timer = 0;
        }
        if (transform.localPosition.x < xMin )
        {
            x = Random.Range(0.0f, velocity);
            timer = 0;
        }
        if (transform.localPosition.y > yMax)
        {
            y = Random.Range(-velocity, 0.0f);
            timer = 0;
        }
        if (transform.localPosition.y < yMin)
        {
            y = Random.Range(0.0f, velocity);
            timer = 0;
        }

        // After one second with no boundary hit, the speed and both directions are redrawn.
        if(timer > 1)
        {
            velocity = Random.Range(0.0005f, 0.005f);
            x = Random.Range(-velocity, velocity);
            y = Random.Range(-velocity, velocity);
            timer = 0;
        }

        transform.localPosition = new Vector3(transform.localPosition.x + x, transform.localPosition.y + y, transform.localPosition.z);
	}
}
