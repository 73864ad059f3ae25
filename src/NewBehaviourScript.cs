/*
 * Keeps this object on the Player's position every frame, and holds a coroutine that turns it
 * about its Z axis in small even steps over a set time. The isRotating flag is set for the whole
 * turn, so a key press cannot start a second turn while one is running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/* It follows the player left and right rotating the map around the player
 */
public class NewBehaviourScript : MonoBehaviour
{
    private Transform player;
    public float rotationTime = 0.2f;
    private bool isRotating = false;
    private void Start()
    {
        // Caches the Player's transform once, because Update reads it every frame and needs it set
        // before the first frame.
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        this.transform.position = player.transform.position;
    }
    private void Rotate()// unused. For future use
    {
        if(Input.GetKeyDown(KeyCode.Q) && isRotating == false){
            StartCoroutine(RotateAround(-45f, rotationTime));
        }
        if(Input.GetKeyDown(KeyCode.E)&& isRotating == false){
            StartCoroutine(RotateAround(45f, rotationTime));
        }
    }
    private IEnumerator RotateAround(float angel, float time)
    {
        // The turn is split into 100 steps per second. For example, time 0.2 gives 20 steps, and
        // 45 degrees over 20 steps is 2.25 degrees per step, with 0.01 seconds between steps.
        float number = 100 * time;
        float nextAngel = angel / number;
        isRotating = true;
        for (int i = 0; i < number; i++)
        {
            this.transform.Rotate(new Vector3(0f, 0f, nextAngel));
            yield return new WaitForSeconds(1f / 100);
        }
        isRotating = false;
    }
}
