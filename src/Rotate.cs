using UnityEngine;

/// <summary>
/// Spins around world Z at speed degrees per second; clockwise negates the angle.
/// </summary>
public class Rotate : MonoBehaviour {


    public float speed;

    public bool isClockWise;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (isClockWise)
        {
            transform.Rotate(0, 0, -Time.deltaTime * speed, Space.World);
        }
        else
        {
            transform.Rotate(0, 0, Time.deltaTime * speed, Space.World);
        }
		
	}
}
