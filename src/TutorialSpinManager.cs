/*
 * While the right mouse button is held, spins this object about its local Y axis by horizontal
 * mouse movement.
 */
using UnityEngine;

public class TutorialSpinManager : MonoBehaviour {
    private float rotationX;
    private int sensitivityX = 100;
	
    private void Update () {
        if (Input.GetMouseButton(1)) {
            rotationX -= Input.GetAxis("Mouse X") * sensitivityX * Time.deltaTime;
            transform.localEulerAngles = new Vector3(0, rotationX, 0);
        }
    }
}
